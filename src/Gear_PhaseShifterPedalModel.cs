/*
 * Holds the phase shifter's rate, depth and level, which start at 36, 100 and 10, plus the
 * inherited id and enabled flag. loadPreset fills these from a dictionary and createPreset writes
 * the same keys, so a saved preset reloads to the same values.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_PhaseShifterPedalModel : DPBaseProcessor
{
    public float rate { get; set; } = 36.0f;
    public float depth { get; set; } = 100.0f;
    public float level { get; set; } = 10.0f;

    public Gear_PhaseShifterPedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_PHASE_SHIFTER;
    }

    /// <summary>
    /// Keys are optional and checked one by one; a missing key keeps the field as it was. A null
    /// value becomes 0 through Convert.ToSingle.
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

        if (dict.ContainsKey ("rate"))
        {
            rate = System.Convert.ToSingle (dict ["rate"]);
        }

        if (dict.ContainsKey ("depth"))
        {
            depth = System.Convert.ToSingle (dict ["depth"]);
        }

        if (dict.ContainsKey ("level"))
        {
            level = System.Convert.ToSingle (dict ["level"]);
        }
    }

    /// <summary>
    /// The id is written as an int, matching the Convert.ToInt32 read on load.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        return new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "rate", rate },
            { "depth", depth },
            { "level", level }
        };
    }
}
