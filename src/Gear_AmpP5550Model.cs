/*
 * Holds seven knob values for one amp model, together with the id and enable flag it inherits, and
 * converts them to and from a string-keyed preset dictionary. loadPreset converts each present
 * value with Convert and assigns it, and createPreset writes all nine entries, which loadPreset
 * accepts as a full restore.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Seven knobs starting at 50; the tone keys are low, mid and high, not bass and treble.
/// </summary>
public class Gear_AmpP5550Model : DPBaseProcessor
{
    public float preGain { get; set; } = defaultKnobValue;
    public float low { get; set; } = defaultKnobValue;
    public float mid { get; set; } = defaultKnobValue;
    public float high { get; set; } = defaultKnobValue;
    public float postGain { get; set; } = defaultKnobValue;
    public float resonance { get; set; } = defaultKnobValue;
    public float presence { get; set; } = defaultKnobValue;

    private const float defaultKnobValue = 50f;


    public Gear_AmpP5550Model()
    {
        this.isEnabled = true;
        this.id = ProcessorIDs.ID_P5550_AMP;
    }

    /// <summary>
    /// Missing keys keep their current values.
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
        if (dict.ContainsKey("preGain"))
        {
            // A stored double such as 62.75 is narrowed to float; a value beyond float range
            // becomes infinity rather than throwing.
            this.preGain = Convert.ToSingle(dict["preGain"]);
        }
        if (dict.ContainsKey("low"))
        {
            this.low = Convert.ToSingle(dict["low"]);
        }
        if (dict.ContainsKey("mid"))
        {
            this.mid = Convert.ToSingle(dict["mid"]);
        }
        if (dict.ContainsKey("high"))
        {
            this.high = Convert.ToSingle(dict["high"]);
        }
        if (dict.ContainsKey("postGain"))
        {
            this.postGain = Convert.ToSingle(dict["postGain"]);
        }
        if (dict.ContainsKey("resonance"))
        {
            // Values are stored as given, so a resonance of 150 or -10 from a preset is kept even
            // though the knobs start at 50.
            this.resonance = Convert.ToSingle(dict["resonance"]);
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
        // Entries go in as boxed copies, so a later change to a property does not alter a
        // dictionary already returned.
        Dictionary<string, object> dict = new Dictionary<string, object> { 
			{"id",(int) this.id},
            {"isEnabled", this.isEnabled},
            {"preGain", this.preGain},
            {"low", this.low}, 
            {"mid", this.mid},
            {"high", this.high},
            {"postGain", this.postGain},
            {"resonance", this.resonance},
            {"presence", this.presence}, 
		};
        return dict;
    }
}
