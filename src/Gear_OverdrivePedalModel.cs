/*
 * Stores the overdrive gear's level, tone and distortion, which start at -10, 200 and 4, along
 * with the id and enabled flag from DPBaseProcessor. loadPreset and createPreset exchange these
 * fields with a dictionary that uses the same key names.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_OverdrivePedalModel : DPBaseProcessor
{
    /// <summary>
    /// Negative start value; the other two settings start positive.
    /// </summary>
    public float level { get; set; } = -10.0f;
    public float tone { get; set; } = 200.0f;
    public float distortion { get; set; } = 4.0f;

    public Gear_OverdrivePedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_OVERDRIVE;
    }

    /// <summary>
    /// Any missing key keeps the current value, and any present value is converted to float from
    /// its boxed numeric type, such as an int 5 becoming 5f for distortion.
    /// </summary>
    public override void loadPreset (Dictionary<string, object> dict)
    {
        if (dict.ContainsKey ("id"))
        {
            id = (ProcessorIDs)System.Convert.ToInt32 (dict ["id"]);
        }

        if (dict.ContainsKey ("isEnabled"))
        {
            isEnabled = System.Convert.ToBoolean (dict ["isEnabled"]);
        }

        if (dict.ContainsKey ("level"))
        {
            level = System.Convert.ToSingle (dict ["level"]);
        }

        if (dict.ContainsKey ("tone"))
        {
            tone = System.Convert.ToSingle (dict ["tone"]);
        }

        if (dict.ContainsKey ("distortion"))
        {
            distortion = System.Convert.ToSingle (dict ["distortion"]);
        }
    }

    /// <summary>
    /// The id is stored as an int to round-trip through Convert.ToInt32.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        return new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "level", level },
            { "tone", tone },
            { "distortion", distortion }
        };
    }
}
