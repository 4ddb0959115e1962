/*
 * Keeps two pedal settings, depth and speed, both starting at 50, and round-trips them with the
 * inherited id and enabled flag through a preset dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_DizzyLobsterModel : DPBaseProcessor
{
    public float depth { get; set; } = 50f;

    public float speed { get; set; } = 50f;

    public Gear_DizzyLobsterModel()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_DIZZY_LOBSTER;
    }

    /// <summary>
    /// Reads the keys in the order id, isEnabled, depth, speed; a value that can't be converted
    /// stops the load with the earlier keys already applied.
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

        if (dict.ContainsKey("depth"))
        {
            depth = Convert.ToSingle(dict["depth"]);
        }

        if (dict.ContainsKey("speed"))
        {
            speed = Convert.ToSingle(dict["speed"]);
        }
    }

    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "depth", depth },
            { "speed", speed }
        };

        return preset;
    }
}
