/*
 * Stores five knob values for one amp model, plus the inherited id and enable flag, and copies
 * them to and from a string-keyed preset dictionary. createPreset writes all seven entries and
 * loadPreset reads the same names back, so a round trip returns the same settings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Knobs start at 50 and the model uses id ID_VOX_AMP.
/// </summary>
public class Gear_AmpFoxModel : DPBaseProcessor
{
    public float gain { get; set; } = defaultKnobValue;
    public float bass { get; set; } = defaultKnobValue;
    public float treble { get; set; } = defaultKnobValue;
    /// <summary>
    /// The preset key is "toneCut" with a capital C in both methods, and the dictionary's default
    /// key lookup is case-sensitive.
    /// </summary>
    public float toneCut { get; set; } = defaultKnobValue;
    public float volume { get; set; } = defaultKnobValue;

    private const float defaultKnobValue = 50f;


    public Gear_AmpFoxModel()
    {
        this.isEnabled = true;
        this.id = ProcessorIDs.ID_VOX_AMP;
    }

    /// <summary>
    /// Each knob is optional in the preset.
    /// </summary>
    public override void loadPreset(Dictionary<string, object> dict)
    {
        if (dict.ContainsKey("id"))
        {
            this.id = (ProcessorIDs)Convert.ToInt32(dict["id"]);
        }
        if (dict.ContainsKey("isEnabled"))
        {
            this.isEnabled = Convert.ToBoolean(dict["isEnabled"]);
        }
        if (dict.ContainsKey("gain"))
        {
            // A string value is parsed with the current culture, so "12.5" reads as 12.5 only
            // where the period is the decimal separator.
            this.gain = Convert.ToSingle(dict["gain"]);
        }
        if (dict.ContainsKey("bass"))
        {
            this.bass = Convert.ToSingle(dict["bass"]);
        }
        if (dict.ContainsKey("treble"))
        {
            this.treble = Convert.ToSingle(dict["treble"]);
        }
        if (dict.ContainsKey("toneCut"))
        {
            this.toneCut = Convert.ToSingle(dict["toneCut"]);
        }
        if (dict.ContainsKey("volume"))
        {
            this.volume = Convert.ToSingle(dict["volume"]);
        }
    }

    /// <summary>
    /// Key names must stay in line with loadPreset.
    /// </summary>
    public override Dictionary<string, object> createPreset()
    {
        // Knob values go in as boxed floats, so a reader of this dictionary must unbox them as
        // float or go through Convert as loadPreset does.
        Dictionary<string, object> dict = new Dictionary<string, object> { 
			{"id",(int) this.id},
            {"isEnabled", this.isEnabled},
            {"gain", this.gain},
            {"bass", this.bass}, 
            {"treble", this.treble},
            {"toneCut", this.toneCut},
            {"volume", this.volume}, 
		};
        return dict;
    }
}
