/*
 * Stores a delay pedal processor's delay time, mix and feedback, and copies them with the
 * inherited id and enabled flag to and from a preset dictionary; keys absent on load leave the
 * settings as they are.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_DelayPedalModel : DPBaseProcessor
{
    /// <summary>
    /// The defaults differ per setting (370, 35 and 40), so a preset with no "mix" key leaves a
    /// fresh instance at 35, not 50.
    /// </summary>
    public float delayTime { get; set; } = 370f;
    public float mix { get; set; } = 35f;
    public float feedback { get; set; } = 40f;

    public Gear_DelayPedalModel()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_DELAY;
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

        if (dict.ContainsKey("delayTime"))
        {
            delayTime = Convert.ToSingle(dict["delayTime"]);
        }

        if (dict.ContainsKey("mix"))
        {
            mix = Convert.ToSingle(dict["mix"]);
        }

        if (dict.ContainsKey("feedback"))
        {
            feedback = Convert.ToSingle(dict["feedback"]);
        }
    }

    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "delayTime", delayTime },
            { "mix", mix },
            { "feedback", feedback }
        };

        return preset;
    }
}
