/*
 * Holds a chorus pedal processor's depth, speed and mix, each starting at 50, and converts them
 * with the inherited id and enabled flag to and from a preset dictionary. loadPreset touches only
 * the settings whose keys are present. createPreset writes all five keys that loadPreset reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_ChorusPedalModel : DPBaseProcessor
{
    /// <summary>
    /// Shared start value for all three knobs, which a fresh instance keeps for any key missing
    /// from a loaded preset.
    /// </summary>
    private const float defaultKnobValue = 50f;

    public float depth { get; set; } = defaultKnobValue;
    public float speed { get; set; } = defaultKnobValue;
    public float mix { get; set; } = defaultKnobValue;

    public Gear_ChorusPedalModel()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_CHORUS;
    }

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

        if (dict.ContainsKey("depth"))
        {
            depth = Convert.ToSingle(dict["depth"]);
        }

        if (dict.ContainsKey("speed"))
        {
            speed = Convert.ToSingle(dict["speed"]);
        }

        if (dict.ContainsKey("mix"))
        {
            mix = Convert.ToSingle(dict["mix"]);
        }
    }

    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "depth", depth },
            { "speed", speed },
            { "mix", mix }
        };

        return preset;
    }
}
