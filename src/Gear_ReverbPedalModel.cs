/*
 * Stores the reverb's room size, damping and wet/dry mix, all starting at 50, plus the id and
 * enabled flag from DPBaseProcessor. loadPreset copies these from a dictionary and createPreset
 * writes them back under the same keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_ReverbPedalModel : DPBaseProcessor
{
    /// <summary>
    /// Starting value shared by all three settings.
    /// </summary>
    private const float defaultKnobValue = 50.0f;
    public float roomSize { get; set; } = defaultKnobValue;
    public float damp { get; set; } = defaultKnobValue;
    public float wetDry { get; set; } = defaultKnobValue;

    public Gear_ReverbPedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_REVERB;
    }

    /// <summary>
    /// Each key is looked up separately, and a missing key leaves that field unchanged. Numeric
    /// values of any boxed type are converted to float; for example, a double 0.5 for wetDry
    /// becomes 0.5f as is, with no scaling.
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

        if (dict.ContainsKey ("roomSize"))
        {
            roomSize = System.Convert.ToSingle (dict ["roomSize"]);
        }

        if (dict.ContainsKey ("damp"))
        {
            damp = System.Convert.ToSingle (dict ["damp"]);
        }

        if (dict.ContainsKey ("wetDry"))
        {
            wetDry = System.Convert.ToSingle (dict ["wetDry"]);
        }
    }

    /// <summary>
    /// The id goes out as an int so loadPreset can restore it with Convert.ToInt32.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        return new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
             { "roomSize", roomSize },
            { "damp", damp },
            { "wetDry", wetDry }
        };
    }
}
