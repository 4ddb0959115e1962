/*
 * Models an amp processor with five knob settings, each starting at 50, and round-trips them
 * through a preset dictionary alongside the inherited id and enabled flag. loadPreset updates only
 * the keys that are present, and createPreset always writes all seven.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_AmpStockModel : DPBaseProcessor
{
    private const float defaultKnobValue = 50f;

    public float preAmp { get; set; } = defaultKnobValue;
    public float bass { get; set; } = defaultKnobValue;
    public float mid { get; set; } = defaultKnobValue;
    public float treble { get; set; } = defaultKnobValue;
    public float master { get; set; } = defaultKnobValue;
    
    public Gear_AmpStockModel()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_STOCKAMP;
    }

    public override void loadPreset(Dictionary<string, object> dict)
    {
        if (dict.ContainsKey("id"))
        {
            // id is read as an int and cast back, matching how createPreset stores it. A preset
            // carrying a different id replaces the one the constructor set.
            id = (ProcessorIDs)Convert.ToInt32(dict["id"]);
        }

        if (dict.ContainsKey("isEnabled"))
        {
            isEnabled = Convert.ToBoolean(dict["isEnabled"]);
        }
        
        if (dict.ContainsKey("preAmp"))
        {
            // Convert.ToSingle accepts any boxed numeric type, so a value stored as a double or
            // long still loads. A null value becomes 0.
            preAmp = Convert.ToSingle(dict["preAmp"]);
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
        
        if (dict.ContainsKey("master"))
        {
            master = Convert.ToSingle(dict["master"]);
        }
    }

    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "preAmp", preAmp },
            { "bass", bass },
            { "mid", mid },
            { "treble", treble },
            { "master", master },
        };

        return preset;
    }
}
