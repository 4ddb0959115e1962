/*
 * Keeps two pedal settings, wah and level, both starting at 50, and copies them with the id and
 * enabled flag to and from a preset dictionary; keys missing on load leave the settings unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_AutoWahPedalModel : DPBaseProcessor
{
    public float wah { get; set; } = 50f;

    public float level { get; set; } = 50f;

    public Gear_AutoWahPedalModel()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_AUTO_WAH;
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

        if (dict.ContainsKey("wah"))
        {
            wah = Convert.ToSingle(dict["wah"]);
        }

        if (dict.ContainsKey("level"))
        {
            level = Convert.ToSingle(dict["level"]);
        }
    }

    public override Dictionary<string, object> createPreset()
    {
        // The keys here match exactly the ones loadPreset reads, so passing this dictionary back
        // to loadPreset restores the same state.
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "wah", wah },
            { "level", level }
        };

        return preset;
    }
}
