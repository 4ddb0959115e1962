/*
 * Keeps six knob settings for an amp model alongside the id and enable flag it inherits, and maps
 * them to and from a string-keyed preset dictionary. Its keys and defaults match the Bassboy
 * model's, so a dictionary saved from one loads into the other field for field, including the id,
 * which then replaces this model's own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Same knob set as the Bassboy model but with id ID_MARSHALLJTM45_AMP.
/// </summary>
public class Gear_AmpJTM45Model : DPBaseProcessor
{
    public float normal { get; set; } = defaultKnobValue;
    public float bright { get; set; } = defaultKnobValue;
    public float bass { get; set; } = defaultKnobValue;
    public float mid { get; set; } = defaultKnobValue;
    public float treble { get; set; } = defaultKnobValue;
    public float presence { get; set; } = defaultKnobValue;

    private const float defaultKnobValue = 50f;

    public Gear_AmpJTM45Model()
    {
        this.isEnabled = true;
        this.id = ProcessorIDs.ID_MARSHALLJTM45_AMP;
    }

    /// <summary>
    /// Missing keys keep their current values.
    /// </summary>
    public override void loadPreset(Dictionary<string, object> dict)
    {
        if (dict.ContainsKey("id"))
        {
            // Convert.ToInt32 throws OverflowException when the stored number lies outside the int
            // range.
            this.id = (ProcessorIDs)Convert.ToInt32(dict["id"]);
        }
        if (dict.ContainsKey("isEnabled"))
        {
            this.isEnabled = Convert.ToBoolean(dict["isEnabled"]);
        }
        if (dict.ContainsKey("normal"))
        {
            // Convert.ToSingle of a null value returns 0, so a key present with a null entry turns
            // the knob to 0 instead of leaving it at 50.
            this.normal = Convert.ToSingle(dict["normal"]);
        }
        if (dict.ContainsKey("bright"))
        {
            this.bright = Convert.ToSingle(dict["bright"]);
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
    }

    /// <summary>
    /// Key names must stay in line with loadPreset.
    /// </summary>
    public override Dictionary<string, object> createPreset()
    {
        // Besides the six knobs the dictionary holds id and isEnabled, eight entries in all.
        Dictionary<string, object> dict = new Dictionary<string, object> { 
			{"id",(int) this.id},
            {"isEnabled", this.isEnabled},
            {"normal", this.normal},
            {"bright", this.bright}, 
            {"bass", this.bass},
            {"mid", this.mid},
            {"treble", this.treble},
            {"presence", this.presence}, 
		};
        return dict;
    }
}
