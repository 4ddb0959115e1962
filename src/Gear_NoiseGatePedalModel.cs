/*
 * Holds the noise gate's attack, release and threshold. Attack and release start at 0 and the
 * threshold at -65. loadPreset sets them, and the inherited id and enabled flag, from a
 * dictionary, and createPreset writes the same keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_NoiseGatePedalModel : DPBaseProcessor
{
    public float attack { get; set; }
    public float releaseValue { get; set; }
    /// <summary>
    /// The only setting with a non-zero start, and the only negative one.
    /// </summary>
    public float threshold { get; set; } = -65f;

    public Gear_NoiseGatePedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_NOISEGATE;
    }

    /// <summary>
    /// Keys not present leave fields untouched; for example, loading only "threshold" with -40
    /// keeps attack and releaseValue at their current values. The release key is spelled
    /// "releaseValue", not "release".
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

        if (dict.ContainsKey ("attack"))
        {
            attack = System.Convert.ToSingle (dict ["attack"]);
        }

        if (dict.ContainsKey ("releaseValue"))
        {
            releaseValue = System.Convert.ToSingle (dict ["releaseValue"]);
        }

        if (dict.ContainsKey ("threshold"))
        {
            threshold = System.Convert.ToSingle (dict ["threshold"]);
        }
    }

    /// <summary>
    /// The id is written as an int to match the Convert.ToInt32 read on load.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        return new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "attack", attack },
            { "releaseValue", releaseValue },
            { "threshold", threshold }
        };
    }
}
