/*
 * Holds five knob settings for an amp processor, all starting at 50, and converts them to and from
 * the string-keyed dictionary that presets use. loadPreset sets only the settings whose key exists
 * and leaves the rest at their current values. createPreset writes the id as an int, the enabled
 * flag and all five knobs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_AmpTangerineModel : DPBaseProcessor
{
    private const float defaultKnobValue = 50f;

    public float volume { get; set; } = defaultKnobValue;

    public float treble { get; set; } = defaultKnobValue;

    public float mid { get; set; } = defaultKnobValue;

    public float bass { get; set; } = defaultKnobValue;

    public float gain { get; set; } = defaultKnobValue;

    public Gear_AmpTangerineModel()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_TANGERINE;
    }

    /// <summary>
    /// Reads bass before mid, while createPreset writes mid before bass; the order has no effect
    /// because both sides access the dictionary by key, not by position.
    /// </summary>
    public override void loadPreset(Dictionary<string, object> dict)
    {
        if (dict.ContainsKey("id"))
        {
            id = (ProcessorIDs)Convert.ToInt32(dict["id"]);
        }

        if (dict.ContainsKey("isEnabled"))
        {
            isEnabled = Convert.ToBoolean(dict["isEnabled"]);
        }

        if (dict.ContainsKey("volume"))
        {
            volume = Convert.ToSingle(dict["volume"]);
        }

        if (dict.ContainsKey("treble"))
        {
            treble = Convert.ToSingle(dict["treble"]);
        }

        if (dict.ContainsKey("bass"))
        {
            bass = Convert.ToSingle(dict["bass"]);
        }

        if (dict.ContainsKey("mid"))
        {
            mid = Convert.ToSingle(dict["mid"]);
        }

        if (dict.ContainsKey("gain"))
        {
            gain = Convert.ToSingle(dict["gain"]);
        }
    }

    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "volume", volume },
            { "treble", treble },
            { "mid", mid },
            { "bass", bass },
            { "gain", gain },
        };

        return preset;
    }
}
