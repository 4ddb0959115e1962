/*
 * Stores an amp processor's fuzz on/off switch and seven knobs and maps them to and from a preset
 * dictionary with ten keys. A new instance is enabled, has its own processor id, and starts with
 * the switch on and every knob at 50. loadPreset overwrites just the settings named in the
 * dictionary, and createPreset writes them all back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_AmpWapiModel : DPBaseProcessor
{
    private const float defaultKnobValue = 50f;
    /// <summary>
    /// Set to true, so fuzzSwitch is on for a fresh instance and stays on after loading any preset
    /// that lacks the "fuzzSwitch" key.
    /// </summary>
    private const bool defaultSwitchValue = true;

    public bool fuzzSwitch { get; set; } = defaultSwitchValue;

    public float fuzz { get; set; } = defaultKnobValue;

    public float gain { get; set; } = defaultKnobValue;

    public float bass { get; set; } = defaultKnobValue;

    public float mid { get; set; } = defaultKnobValue;

    public float treble { get; set; } = defaultKnobValue;

    public float volume { get; set; } = defaultKnobValue;

    public float presence { get; set; } = defaultKnobValue;

    public Gear_AmpWapiModel()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_WAPI;
    }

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

        if (dict.ContainsKey("fuzzSwitch"))
        {
            // Convert.ToBoolean also accepts the strings "True" and "False" in any letter case,
            // and numbers, where any nonzero number gives true; any other string throws
            // FormatException.
            fuzzSwitch = Convert.ToBoolean(dict["fuzzSwitch"]);
        }

        if (dict.ContainsKey("gain"))
        {
            gain = Convert.ToSingle(dict["gain"]);
        }

        if (dict.ContainsKey("fuzz"))
        {
            fuzz = Convert.ToSingle(dict["fuzz"]);
        }

        if (dict.ContainsKey("bass"))
        {
            bass = Convert.ToSingle(dict["bass"]);
        }

        if (dict.ContainsKey("mid"))
        {
            mid = Convert.ToSingle(dict["mid"]);
        }

        if (dict.ContainsKey("treble"))
        {
            treble = Convert.ToSingle(dict["treble"]);
        }

        if (dict.ContainsKey("presence"))
        {
            presence = Convert.ToSingle(dict["presence"]);
        }

        if (dict.ContainsKey("volume"))
        {
            volume = Convert.ToSingle(dict["volume"]);
        }
    }

    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "fuzzSwitch", fuzzSwitch },
            { "fuzz", fuzz },
            { "gain", gain },
            { "bass", bass },
            { "mid", mid },
            { "treble", treble },
            { "volume", volume },
            { "presence", presence },
        };

        return preset;
    }
}
