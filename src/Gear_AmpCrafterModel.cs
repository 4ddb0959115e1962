/*
 * Stores five knob values for one amp and converts them, with id and isEnabled, to and from a
 * preset dictionary; loadPreset sets only the keys it finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_AmpCrafterModel : DPBaseProcessor
{
    public float preamp { get; set; } = defaultKnobValue;
    public float bass { get; set; } = defaultKnobValue;
    public float mid { get; set; } = defaultKnobValue;
    public float treble { get; set; } = defaultKnobValue;
    public float volume { get; set; } = defaultKnobValue;

    /// <summary>
    /// Knobs here start at 5, not the 50 used by Gear_AmpAcousticModel and Gear_AmpBRARALINModel;
    /// as a const, it can initialize the properties above.
    /// </summary>
    private const float defaultKnobValue = 5f;

    public Gear_AmpCrafterModel()
    {
        this.isEnabled = true;
        this.id = ProcessorIDs.ID_CRAFTER;
    }

    /// <summary>
    /// Fields are read in a fixed order, so if a value such as mid fails to convert, id through
    /// bass are already changed while treble and volume are not.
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
        if (dict.ContainsKey("preamp"))
        {
            this.preamp = Convert.ToSingle(dict["preamp"]);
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
    }

    /// <summary>
    /// id is cast to int so the stored value is a plain number that loadPreset converts back.
    /// </summary>
    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> dict = new Dictionary<string, object> { 
			{"id",(int) this.id},
            {"isEnabled", this.isEnabled},
            {"preamp", this.preamp},
            {"bass", this.bass}, 
            {"mid", this.mid},
            {"treble", this.treble},
            {"volume", this.volume}, 
		};
        return dict;
    }
}
