/*
 * Keeps six knob values plus the inherited id and enable flag for one amp model, and moves them to
 * and from a string-keyed dictionary. loadPreset copies in only the keys it finds, converting each
 * value with Convert, while createPreset always emits all eight entries, so its output loads back
 * into an equal state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Knobs start at 50 and the model uses id ID_AND_AMP_2.
/// </summary>
public class Gear_AmpDSTModel : DPBaseProcessor
{
    public float gain { get; set; } = defaultKnobValue;
    public float bass { get; set; } = defaultKnobValue;
    public float mid { get; set; } = defaultKnobValue;
    public float treble { get; set; } = defaultKnobValue;
    public float volume { get; set; } = defaultKnobValue;
    public float presence { get; set; } = defaultKnobValue;

    private const float defaultKnobValue = 50f;

    public Gear_AmpDSTModel()
    {
        this.isEnabled = true;
        this.id = ProcessorIDs.ID_AND_AMP_2;
    }

    /// <summary>
    /// Missing keys keep the current values; a bad value throws.
    /// </summary>
    public override void loadPreset(Dictionary<string, object> dict)
    {
        // Each key is tested with ContainsKey before being read, so an absent key never reaches
        // the indexer, which would throw KeyNotFoundException.
        if (dict.ContainsKey("id"))
        {
            this.id = (ProcessorIDs)Convert.ToInt32(dict["id"]);
        }
        if (dict.ContainsKey("isEnabled"))
        {
            // Convert.ToBoolean reads a number as true when nonzero and a string as "True" or
            // "False" in any letter case, so a stored 1 enables the model and "false" disables it.
            this.isEnabled = Convert.ToBoolean(dict["isEnabled"]);
        }
        if (dict.ContainsKey("gain"))
        {
            this.gain = Convert.ToSingle(dict["gain"]);
        }
        if (dict.ContainsKey("bass"))
        {
            this.bass = Convert.ToSingle(dict["bass"]);
        }
        if (dict.ContainsKey("mid"))
        {
            this.mid = Convert.ToSingle(dict["mid"]);
        }
        if (dict.ContainsKey("treble"))
        {
            this.treble = Convert.ToSingle(dict["treble"]);
        }
        if (dict.ContainsKey("volume"))
        {
            this.volume = Convert.ToSingle(dict["volume"]);
        }
        if (dict.ContainsKey("presence"))
        {
            this.presence = Convert.ToSingle(dict["presence"]);
        }
    }

    /// <summary>
    /// Key names must stay in line with loadPreset.
    /// </summary>
    public override Dictionary<string, object> createPreset()
    {
        // A new dictionary is built on every call, so the caller can change it without touching
        // this model.
        Dictionary<string, object> dict = new Dictionary<string, object> { 
			{"id",(int) this.id},
            {"isEnabled", this.isEnabled},
            {"gain", this.gain},
            {"bass", this.bass}, 
            {"mid", this.mid},
            {"treble", this.treble},
            {"volume", this.volume}, 
            {"presence", this.presence},
		};
        return dict;
    }
}
