/*
 * Stores five knob values for one amp, all starting at 50, and turns them plus id and isEnabled
 * into a preset dictionary and back; loadPreset reads only the keys present.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_AmpAcousticModel : DPBaseProcessor
{
    public float volume { get; set; } = defaultKnobValue;
    public float bass { get; set; } = defaultKnobValue;
    public float mid { get; set; } = defaultKnobValue;
    public float treble { get; set; } = defaultKnobValue;
    public float antiFeedback { get; set; } = defaultKnobValue;
 
    private const float defaultKnobValue = 50f;

    public Gear_AmpAcousticModel()
    {
        this.isEnabled = true;
        this.id = ProcessorIDs.ID_ACOUSTIC;
    }

    /// <summary>
    /// A missing key keeps the current value, so a preset holding only volume changes just volume;
    /// a value that cannot be converted throws, leaving earlier fields already set.
    /// </summary>
    public override void loadPreset(Dictionary<string, object> dict)
    {
        if (dict.ContainsKey("id"))
        {
            // createPreset stores id as an int; Convert.ToInt32 also takes a boxed long or double,
            // e.g. 3.0 gives 3, and the enum cast does not check that the number is a defined
            // member.
            this.id = (ProcessorIDs) Convert.ToInt32(dict["id"]);
        }
        if (dict.ContainsKey("isEnabled"))
        {
            this.isEnabled = Convert.ToBoolean(dict["isEnabled"]);
        }
        if (dict.ContainsKey("volume"))
        {
            this.volume = Convert.ToSingle(dict["volume"]);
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
        if (dict.ContainsKey("antiFeedback"))
        {
            this.antiFeedback = Convert.ToSingle(dict["antiFeedback"]);
        }

    }

    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> dict = new Dictionary<string, object> { 
			{"id",(int) this.id},
            {"isEnabled", this.isEnabled},
            {"volume", this.volume},
            {"bass", this.bass}, 
            {"mid", this.mid},
            {"treble", this.treble},
            {"antiFeedback", this.antiFeedback},
		};
        return dict;
    }
}
