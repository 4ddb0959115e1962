/*
 * Holds a pedal processor's level, tone and sustain, which start at 7, 2 and 7, and moves them
 * with the inherited id and enabled flag in and out of a preset dictionary. Absent keys on load
 * leave the settings untouched.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_DrMuffPedalModel : DPBaseProcessor
{
    public float level { get; set; } = 7f;
    public float tone { get; set; } = 2f;
    public float sustain { get; set; } = 7f;

    public Gear_DrMuffPedalModel()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_DR_MUFF;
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

        // Any float is accepted without clamping, so a preset value such as 12 or -1 is stored
        // exactly as given.
        if (dict.ContainsKey("level"))
        {
            level = Convert.ToSingle(dict["level"]);
        }

        if (dict.ContainsKey("tone"))
        {
            tone = Convert.ToSingle(dict["tone"]);
        }

        if (dict.ContainsKey("sustain"))
        {
            sustain = Convert.ToSingle(dict["sustain"]);
        }
    }

    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "level", level },
            { "tone", tone },
            { "sustain", sustain }
        };

        return preset;
    }
}
