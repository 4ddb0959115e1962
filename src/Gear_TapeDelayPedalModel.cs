/*
 * Stores the tape delay's speed, delay gain, feedback and tape age, which start at 630, 55, 43 and
 * 30, plus the id and enabled flag from DPBaseProcessor. loadPreset fills them from a dictionary
 * and createPreset builds a dictionary with the same keys, so saving and then loading restores
 * every field.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_TapeDelayPedalModel : DPBaseProcessor
{
    /// <summary>
    /// The largest default, on a different scale from the other three settings.
    /// </summary>
    public float tapeSpeed { get; set; } = 630f;
    public float delayGain { get; set; } = 55f;
    public float feedback { get; set; } = 43f;
    public float tapeAge { get; set; } = 30f;

    public Gear_TapeDelayPedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_TAPE_DELAY;
    }

    /// <summary>
    /// Only keys present are applied, and the rest keep their values. Each value is converted from
    /// its boxed numeric type; for example, a double 600.0 for tapeSpeed becomes 600f, while text
    /// that is not a number makes the conversion throw.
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

        if (dict.ContainsKey ("tapeSpeed"))
        {
            tapeSpeed = System.Convert.ToSingle (dict ["tapeSpeed"]);
        }

        if (dict.ContainsKey ("delayGain"))
        {
            delayGain = System.Convert.ToSingle (dict ["delayGain"]);
        }

        if (dict.ContainsKey ("feedback"))
        {
            feedback = System.Convert.ToSingle (dict ["feedback"]);
        }

        if (dict.ContainsKey ("tapeAge"))
        {
            tapeAge = System.Convert.ToSingle (dict ["tapeAge"]);
        }
    }

    /// <summary>
    /// The id is stored as an int to round-trip through Convert.ToInt32.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        Dictionary<string, object> dict = new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "tapeSpeed", tapeSpeed },
            { "delayGain", delayGain },
            { "feedback", feedback },
            { "tapeAge", tapeAge }
        };
        return dict;
    }
}
