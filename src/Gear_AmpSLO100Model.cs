/*
 * Holds the six knob settings of an amp processor and converts them to and from a string-keyed
 * preset dictionary. A new instance starts enabled, with its own processor id and every knob at
 * 50. loadPreset then overwrites only the keys that are present. createPreset writes all eight
 * keys that loadPreset reads, so a preset made by one instance loads back unchanged into another.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_AmpSLO100Model : DPBaseProcessor
{
    /// <summary>
    /// Shared start value for all six knobs; a fresh instance keeps it for any knob whose key is
    /// missing from a loaded preset.
    /// </summary>
    private const float defaultKnobValue = 50f;

    public float gain { get; set; } = defaultKnobValue;
    public float bass { get; set; } = defaultKnobValue;
    public float mid { get; set; } = defaultKnobValue;
    public float treble { get; set; } = defaultKnobValue;
    public float presence { get; set; } = defaultKnobValue;
    public float volume { get; set; } = defaultKnobValue;
    
    public Gear_AmpSLO100Model()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_SLO100;
    }

    public override void loadPreset(Dictionary<string, object> dict)
    {
        // A null dict throws NullReferenceException on this first lookup, before any property is
        // changed.
        if (dict.ContainsKey("id"))
        {
            id = (ProcessorIDs)Convert.ToInt32(dict["id"]);
        }

        if (dict.ContainsKey("isEnabled"))
        {
            isEnabled = Convert.ToBoolean(dict["isEnabled"]);
        }

        if (dict.ContainsKey("gain"))
        {
            gain = Convert.ToSingle(dict["gain"]);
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

    /// <summary>
    /// Each call builds a new dictionary, so a caller's edits to it never reach this instance.
    /// </summary>
    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "gain", gain },
            { "bass", bass },
            { "mid", mid },
            { "treble", treble },
            { "presence", presence },
            { "volume", volume },
        };
        return preset;
    }
}
