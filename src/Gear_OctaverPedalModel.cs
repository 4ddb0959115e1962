/*
 * Holds the octaver gear's mix of dry signal and two octave voices, which start at 10, 70 and 15,
 * plus the inherited id and enabled flag. loadPreset copies them from a dictionary and
 * createPreset produces a dictionary with the same keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_OctaverPedalModel : DPBaseProcessor
{
    public float dry { get; set; } = 10f;
    public float octave1 { get; set; } = 70f;
    public float octave2 { get; set; } = 15f;
    public Gear_OctaverPedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_OCTAVER;
    }

    /// <summary>
    /// Only present keys are applied; for example, a dictionary with "octave2" set to 40 changes
    /// that one field and leaves dry at 10 and octave1 at 70 on a new instance.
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

        if (dict.ContainsKey ("dry"))
        {
            dry = System.Convert.ToSingle (dict ["dry"]);
        }

        if (dict.ContainsKey ("octave1"))
        {
            octave1 = System.Convert.ToSingle (dict ["octave1"]);
        }

        if (dict.ContainsKey ("octave2"))
        {
            octave2 = System.Convert.ToSingle (dict ["octave2"]);
        }
    }

    /// <summary>
    /// Writes the id as an int, the form loadPreset converts back with Convert.ToInt32.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        Dictionary<string, object> dict = new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "dry", dry },
            { "octave1", octave1 },
            { "octave2", octave2 }
        };
        return dict;
    }
}
