/*
 * Keeps the level, tone and distortion settings of the Full Blast gear, which start at 200, 3100
 * and 90. loadPreset fills them, and the id and enabled flag, from a dictionary, and createPreset
 * writes the same keys back out.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_FullblastPedalModel : DPBaseProcessor
{
    public float level { get; set; } = 200.0f;
    public float tone { get; set; } = 3100.0f;
    public float distortion { get; set; } = 90.0f;

    public Gear_FullblastPedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_FULL_BLAST;
    }
    /// <summary>
    /// Absent keys are skipped, so earlier values stay. Each present value is converted from
    /// whatever boxed numeric type the dictionary holds; for example, a long 3000 becomes 3000f for
    /// tone.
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
    /// The enum id is stored as an int, so it reads back through Convert.ToInt32.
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
