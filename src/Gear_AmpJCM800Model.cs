/*
 * Keeps six knob values for one amp model, with the inherited id and enable flag, and converts
 * them to and from a string-keyed preset dictionary. loadPreset sets only the fields whose keys
 * are present, while createPreset always writes all eight entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mid knob key is "middle", not "mid" as in the other amps; presets from other amps won't set
/// it.
/// </summary>
public class Gear_AmpJCM800Model : DPBaseProcessor
{
    public float bass { get; set; } = defaultKnobValue;
    public float middle { get; set; } = defaultKnobValue;
    public float treble { get; set; } = defaultKnobValue;
    public float master { get; set; } = defaultKnobValue;
    public float presence { get; set; } = defaultKnobValue;
    public float preamp { get; set; } = defaultKnobValue;

    private const float defaultKnobValue = 50f;

    public Gear_AmpJCM800Model()
    {
        this.isEnabled = true;
        // The id and true flag set here are only starting values; loadPreset replaces both
        // whenever the dictionary has "id" or "isEnabled".
        this.id = ProcessorIDs.ID_JCM_800;
    }

    /// <summary>
    /// Reading order doesn't matter, since each key sets one separate property.
    /// </summary>
    public override void loadPreset(Dictionary<string, object> dict)
    {
        if (dict.ContainsKey("id"))
        {
            // The enum cast does not check the number against the named ProcessorIDs members, so
            // whatever int the preset holds becomes the id.
            this.id = (ProcessorIDs)Convert.ToInt32(dict["id"]);
        }
        if (dict.ContainsKey("isEnabled"))
        {
            this.isEnabled = Convert.ToBoolean(dict["isEnabled"]);
        }
        if (dict.ContainsKey("presence"))
        {
            this.presence = Convert.ToSingle(dict["presence"]);
        }
        if (dict.ContainsKey("bass"))
        {
            this.bass = Convert.ToSingle(dict["bass"]);
        }
        if (dict.ContainsKey("middle"))
        {
            this.middle = Convert.ToSingle(dict["middle"]);
        }
        if (dict.ContainsKey("treble"))
        {
            this.treble = Convert.ToSingle(dict["treble"]);
        }
        if (dict.ContainsKey("master"))
        {
            this.master = Convert.ToSingle(dict["master"]);
        }
        if (dict.ContainsKey("preamp"))
        {
            this.preamp = Convert.ToSingle(dict["preamp"]);
        }
    }

    /// <summary>
    /// Keys must match loadPreset, including "middle".
    /// </summary>
    public override Dictionary<string, object> createPreset()
    {
        // The id is written as an int so Convert.ToInt32 in loadPreset reads it back unchanged; an
        // id stored as 12 reloads as the same enum value.
        Dictionary<string, object> dict = new Dictionary<string, object> { 
			{"id",(int) this.id},
            {"isEnabled", this.isEnabled},
            {"bass", this.bass},
            {"middle", this.middle}, 
            {"treble", this.treble},
            {"master", this.master},
            {"presence", this.presence},
            {"preamp" ,this.preamp},
		};
        return dict;
    }
}
