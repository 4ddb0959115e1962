/*
 * Stores an amp processor's three on/off switches and four knobs and copies them to and from a
 * string-keyed preset dictionary. The constructor marks the processor enabled and gives it its id.
 * loadPreset then replaces only the settings whose keys are present, and createPreset emits all
 * nine keys that loadPreset understands.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_AmpSVTModel : DPBaseProcessor
{
    private const float defaultKnobValue = 50f;
    /// <summary>
    /// bright takes this value explicitly, while ultraLow and ultraHigh have no initializer and get
    /// the bool default of false, so all three switches start off.
    /// </summary>
    private const bool defaultSwitchValue = false;

    public bool bright { get; set; } = defaultSwitchValue;
    
    public bool ultraLow { get; set; }
    public bool ultraHigh { get; set; }
    
    public float volume { get; set; } = defaultKnobValue;
    public float treble { get; set; } = defaultKnobValue;
    public float mid { get; set; } = defaultKnobValue;
    public float bass { get; set; } = defaultKnobValue;
    
    public Gear_AmpSVTModel()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_SVT_AMP;
    }
    
    /// <summary>
    /// Keys are converted in the order written here, so one failure leaves a partial load. For
    /// example, if "mid" holds "abc", Convert.ToSingle throws FormatException: id, isEnabled,
    /// bright, volume and treble are already changed, while bass, ultraLow and ultraHigh keep their
    /// old values.
    /// </summary>
    public override void loadPreset(Dictionary<string, object> dict)
    {
        if (dict.ContainsKey("id"))
        {
            id = (ProcessorIDs)Convert.ToInt32(dict["id"]);
        }

        if (dict.ContainsKey("isEnabled"))
        {
            isEnabled = Convert.ToBoolean(dict["isEnabled"]);
        }
        
        if (dict.ContainsKey("bright"))
        {
            bright = Convert.ToBoolean(dict["bright"]);
        }
        
        if (dict.ContainsKey("volume"))
        {
            volume = Convert.ToSingle(dict["volume"]);
        }
        
        if (dict.ContainsKey("treble"))
        {
            treble = Convert.ToSingle(dict["treble"]);
        }
        if (dict.ContainsKey("mid"))
        {
            mid = Convert.ToSingle(dict["mid"]);
        }
        
        if (dict.ContainsKey("bass"))
        {
            bass = Convert.ToSingle(dict["bass"]);
        }
        
        if (dict.ContainsKey("ultraLow"))
        {
            ultraLow = Convert.ToBoolean(dict["ultraLow"]);
        }
        
        if (dict.ContainsKey("ultraHigh"))
        {
            ultraHigh = Convert.ToBoolean(dict["ultraHigh"]);
        }
    }

    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "bright", bright },
            { "volume", volume },
            { "treble", treble },
            { "mid", mid },
            { "bass", bass },
            { "ultraLow", ultraLow },
            { "ultraHigh", ultraHigh },
        };

        return preset;
    }
}
