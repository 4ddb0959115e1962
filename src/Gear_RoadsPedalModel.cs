/*
 * Holds the settings of the ROAD's room gear: damping, mix, room size and frequency as floats,
 * which start at 5, 50, 5 and 250, and a stereo switch that starts off. loadPreset reads these and
 * the inherited id and enabled flag from a dictionary, and createPreset writes the same keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_RoadsPedalModel : DPBaseProcessor
{
    public float damp { get; set; } = 5.0f;
    public float mix { get; set; } = 50.0f;
    public float roomSize { get; set; } = 5.0f;
    public float freq { get; set; } = 250.0f;
    /// <summary>
    /// The only boolean setting, restored with Convert.ToBoolean instead of ToSingle.
    /// </summary>
    public bool stereoReverb { get; set; } = false;

    public Gear_RoadsPedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_ROADS;
    }

    /// <summary>
    /// Missing keys keep current values, so a partial preset changes only what it names.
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

        if (dict.ContainsKey ("damp"))
        {
            damp = System.Convert.ToSingle (dict ["damp"]);
        }

        if (dict.ContainsKey ("mix"))
        {
            mix = System.Convert.ToSingle (dict ["mix"]);
        }

        if (dict.ContainsKey ("roomSize"))
        {
            roomSize = System.Convert.ToSingle (dict ["roomSize"]);
        }

        if (dict.ContainsKey ("freq"))
        {
            freq = System.Convert.ToSingle (dict ["freq"]);
        }

        if (dict.ContainsKey ("stereoReverb"))
        {
            // Convert.ToBoolean turns a number into true when it is non-zero, so 1 gives true and
            // 0 gives false; the text "true" or "false" is parsed, and other text throws.
            stereoReverb = System.Convert.ToBoolean (dict ["stereoReverb"]);
        }
    }

    /// <summary>
    /// The enum id is written as an int, and the switch as a bool.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        return new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "damp", damp },
            { "mix", mix },
            { "roomSize", roomSize },
            { "freq", freq },
            { "stereoReverb", stereoReverb }
        };
    }
}
