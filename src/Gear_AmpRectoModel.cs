/*
 * Stores six knob values for an amp model with the id and enable flag from its base class, and
 * moves them to and from a string-keyed preset dictionary. createPreset and loadPreset use the
 * same eight keys, so the output of one is valid input for the other.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Knobs start at 50 and the model uses id ID_RECTO_AMP.
/// </summary>
public class Gear_AmpRectoModel : DPBaseProcessor
{
    public float gain { get; set; } = defaultKnobValue;
    public float bass { get; set; } = defaultKnobValue;
    public float mid { get; set; } = defaultKnobValue;
    public float treble { get; set; } = defaultKnobValue;
    public float presence { get; set; } = defaultKnobValue;
    public float volume { get; set; } = defaultKnobValue;

    private const float defaultKnobValue = 50f;

    /// <summary>
    /// Property initializers have already put every knob at 50 when this body runs; it only sets
    /// the inherited fields.
    /// </summary>
    public Gear_AmpRectoModel()
    {
        this.isEnabled = true;
        this.id = ProcessorIDs.ID_RECTO_AMP;
    }

    /// <summary>
    /// Missing keys keep their current values; a bad value throws.
    /// </summary>
    public override void loadPreset(Dictionary<string, object> dict)
    {
        if (dict.ContainsKey("id"))
        {
            // Convert.ToInt32 takes ints, longs, doubles and numeric strings alike, so a preset
            // whose id was saved as "7" loads the same as 7.
            this.id = (ProcessorIDs)Convert.ToInt32(dict["id"]);
        }
        if (dict.ContainsKey("isEnabled"))
        {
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
        if (dict.ContainsKey("presence"))
        {
            this.presence = Convert.ToSingle(dict["presence"]);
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
        // Every call returns a fresh dictionary of eight entries; loading it into a new instance
        // gives the same id, flag and knob values.
        Dictionary<string, object> dict = new Dictionary<string, object> { 
			{"id",(int) this.id},
            {"isEnabled", this.isEnabled},
            {"gain", this.gain},
            {"bass", this.bass}, 
            {"mid", this.mid},
            {"treble", this.treble},
            {"presence", this.presence}, 
            {"volume", this.volume}
		};
        return dict;
    }
}
