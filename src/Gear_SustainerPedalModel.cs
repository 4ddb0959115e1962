/*
 * Holds the sustainer's single sustain setting, which starts at 50, with the inherited id and
 * enabled flag. loadPreset and createPreset move these three values through a dictionary with
 * matching keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_SustainerPedalModel : DPBaseProcessor
{
    public float sustain { get; set; } = 50.0f;

    public Gear_SustainerPedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_SUSTAINER;
    }

    /// <summary>
    /// Each key is optional; for example, an empty dictionary leaves all three values as they were.
    /// </summary>
    public override void loadPreset (Dictionary<string, object> dict)
    {
        if (dict.ContainsKey ("id"))
        {
            id = (ProcessorIDs)System.Convert.ToInt32 (dict ["id"]);
        }

        if (dict.ContainsKey ("isEnabled"))
        {
            isEnabled = System.Convert.ToBoolean (dict ["isEnabled"]);
        }

        if (dict.ContainsKey ("sustain"))
        {
            sustain = System.Convert.ToSingle (dict ["sustain"]);
        }
    }

    /// <summary>
    /// The id is written as an int so Convert.ToInt32 can read it back.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        return new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "sustain", sustain }
        };
    }
}
