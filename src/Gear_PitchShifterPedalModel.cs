/*
 * Holds the pitch shifter's mix, a float starting at 20, and shift, an integer starting at 4, plus
 * the inherited id and enabled flag. loadPreset and createPreset move these through a dictionary
 * with matching keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_PitchShifterPedalModel : DPBaseProcessor
{
    public float mix { get; set; } = 20.0f;
    public int shift { get; set; } = 4;

    public Gear_PitchShifterPedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_PITCH_SHIFTER;
    }

    /// <summary>
    /// Only present keys are applied.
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

        if (dict.ContainsKey ("mix"))
        {
            mix = System.Convert.ToSingle (dict ["mix"]);
        }

        if (dict.ContainsKey ("shift"))
        {
            // Convert.ToInt32 rounds a fractional value to the nearest integer, with halves going
            // to the even one: 3.6 becomes 4 and 2.5 becomes 2.
            shift = System.Convert.ToInt32 (dict ["shift"]);
        }
    }

    /// <summary>
    /// Shift is written as an int, so it reads back without rounding.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        return new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "mix", mix },
            { "shift", shift },
        };
    }
}
