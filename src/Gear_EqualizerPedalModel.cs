/*
 * Holds the settings of the equalizer gear: five band values and a volume, all starting at 50,
 * plus the id and enabled flag from DPBaseProcessor. loadPreset copies values out of a key/value
 * dictionary and createPreset writes the same keys back. A dictionary made by createPreset and
 * passed to loadPreset restores every field.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_EqualizerPedalModel : DPBaseProcessor
{
    /// <summary>
    /// Starting value shared by every band and the volume.
    /// </summary>
    private const float defaultKnobValue = 50.0f;

    public float band80 { get; set; } = defaultKnobValue;
    public float band240 { get; set; } = defaultKnobValue;
    public float band750 { get; set; } = defaultKnobValue;
    public float band2200 { get; set; } = defaultKnobValue;
    public float band6600 { get; set; } = defaultKnobValue;
    public float volume { get; set; } = defaultKnobValue;

    public Gear_EqualizerPedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_EQUALIZER;
    }

    /// <summary>
    /// Reads only the keys that are present; a missing key leaves that field as it was, so a new
    /// instance keeps its default of 50. Values may arrive boxed as any numeric type, such as a
    /// double 62.0, which Convert.ToSingle turns into 62f; text that is not a number makes the
    /// conversion throw.
    /// </summary>
    public override void loadPreset (Dictionary<string, object> dict)
    {
        if (dict.ContainsKey ("id"))
        {
            // The id is stored as an int, so it goes back through Convert.ToInt32 and a cast to
            // the enum.
            id = (ProcessorIDs)System.Convert.ToInt32 (dict ["id"]);
        }

        if (dict.ContainsKey ("isEnabled"))
        {
            isEnabled = System.Convert.ToBoolean (dict ["isEnabled"]);
        }

        if (dict.ContainsKey ("band80"))
        {
            band80 = System.Convert.ToSingle (dict ["band80"]);
        }

        if (dict.ContainsKey ("band240"))
        {
            band240 = System.Convert.ToSingle (dict ["band240"]);
        }

        if (dict.ContainsKey ("band750"))
        {
            band750 = System.Convert.ToSingle (dict ["band750"]);
        }

        if (dict.ContainsKey ("band2200"))
        {
            band2200 = System.Convert.ToSingle (dict ["band2200"]);
        }

        if (dict.ContainsKey ("band6600"))
        {
            band6600 = System.Convert.ToSingle (dict ["band6600"]);
        }

        if (dict.ContainsKey ("volume"))
        {
            volume = System.Convert.ToSingle (dict ["volume"]);
        }
    }

    /// <summary>
    /// Keys here must match those read in loadPreset for a preset to round-trip.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        Dictionary<string, object> dict = new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "band80", band80 },
            { "band240", band240 },
            { "band750", band750 },
            { "band2200", band2200 },
            { "band6600", band6600 },
            { "volume", volume }
        };
        return dict;
    }
}
