/*
 * Holds a compressor pedal processor's ratio, attack, release, threshold and gain, and exchanges
 * them with a preset dictionary together with the inherited id and enabled flag. Unlike the models
 * built on a single knob default, each setting here has its own start value. loadPreset replaces
 * only the settings whose keys it finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gear_CompressorPedalModel : DPBaseProcessor
{
    public float ratio { get; set; } = 15f;
    public float attack { get; set; } = 2f;
    public float release { get; set; } = 5f;
    /// <summary>
    /// Starts negative, at -36, while the other four defaults are positive; Convert.ToSingle keeps
    /// the sign of loaded values, so a stored -20.0 loads as -20.
    /// </summary>
    public float threshold { get; set; } = -36f;
    public float gain { get; set; } = 12f;

    public Gear_CompressorPedalModel()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_COMPRESSOR;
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

        if (dict.ContainsKey("ratio"))
        {
            ratio = Convert.ToSingle(dict["ratio"]);
        }

        if (dict.ContainsKey("attack"))
        {
            attack = Convert.ToSingle(dict["attack"]);
        }

        if (dict.ContainsKey("release"))
        {
            release = Convert.ToSingle(dict["release"]);
        }

        if (dict.ContainsKey("threshold"))
        {
            threshold = Convert.ToSingle(dict["threshold"]);
        }

        if (dict.ContainsKey("gain"))
        {
            gain = Convert.ToSingle(dict["gain"]);
        }
    }

    /// <summary>
    /// Values are boxed as float, so code reading them back must convert them rather than unbox
    /// them directly as double or int.
    /// </summary>
    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "ratio", ratio },
            { "attack", attack },
            { "release", release },
            { "threshold", threshold },
            { "gain", gain }
        };

        return preset;
    }
}
