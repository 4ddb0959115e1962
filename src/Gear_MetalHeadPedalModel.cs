/*
 * Stores the Metalhead gear's four knobs, oddDist, bright, tight and level, all starting at 50,
 * plus the inherited id and enabled flag. loadPreset and createPreset move these values to and
 * from a dictionary; both use the same key names, so a saved preset loads back unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Gear_MetalHeadPedalModel : DPBaseProcessor
{
    /// <summary>
    /// Starting value for all four knobs.
    /// </summary>
    private const float defaultKnobValue = 50.0f;

    public float oddDist { get; set; } = defaultKnobValue;
    public float bright { get; set; } = defaultKnobValue;
    public float tight { get; set; } = defaultKnobValue;
    public float level { get; set; } = defaultKnobValue;

    public Gear_MetalHeadPedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_METALHEAD;
    }

    /// <summary>
    /// The key order differs from the property order but does not matter, because each key is
    /// looked up on its own. A missing key keeps the current value. A value of null gives 0, since
    /// Convert.ToSingle returns 0 for null.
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

        if (dict.ContainsKey ("bright"))
        {
            bright = System.Convert.ToSingle (dict ["bright"]);
        }

        if (dict.ContainsKey ("tight"))
        {
            tight = System.Convert.ToSingle (dict ["tight"]);
        }

        if (dict.ContainsKey ("oddDist"))
        {
            oddDist = System.Convert.ToSingle (dict ["oddDist"]);
        }

        if (dict.ContainsKey ("level"))
        {
            level = System.Convert.ToSingle (dict ["level"]);
        }
    }

    /// <summary>
    /// The id is written as an int to match the Convert.ToInt32 read in loadPreset.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        return new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "bright", bright },
            { "tight", tight },
            { "oddDist", oddDist },
            { "level", level }
        };
    }
}
