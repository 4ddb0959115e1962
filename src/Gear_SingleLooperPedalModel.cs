/*
 * Holds the single looper's gain, which starts at 50, and an integer state, plus the inherited id
 * and enabled flag. loadPreset restores id, isEnabled and gain from a dictionary, and createPreset
 * writes those together with state.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_SingleLooperPedalModel : DPBaseProcessor
{
    public float gain { get; set; } = 50.0f;
    /// <summary>
    /// A plain public field, not a property; it starts at 0.
    /// </summary>
    public int state;
    public Gear_SingleLooperPedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_SINGLE_LOOPER;
    }

    /// <summary>
    /// Only the three keys below are read, and each is applied only when present.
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

        if (dict.ContainsKey ("gain"))
        {
            gain = System.Convert.ToSingle (dict ["gain"]);
        }
    }

    /// <summary>
    /// The id goes out as an int to match the Convert.ToInt32 read.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        return new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "gain", gain },
            { "state", state },
        };
    }
}
