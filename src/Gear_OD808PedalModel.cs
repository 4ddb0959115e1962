/*
 * Stores the OD-808 gear's overdrive, balance and tone, all starting at 50, together with the id
 * and enabled flag from DPBaseProcessor. loadPreset reads them from a dictionary and createPreset
 * writes the same keys back, so the two methods are inverses for these fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gear_OD808PedalModel : DPBaseProcessor
{
    /// <summary>
    /// Starting value used for all three knobs.
    /// </summary>
    private const float defaultKnobValue = 50.0f;
    public float overdrive { get; set; } = defaultKnobValue;
    public float balance { get; set; } = defaultKnobValue;
    public float tone { get; set; } = defaultKnobValue;

    public Gear_OD808PedalModel ()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_OD808;
    }

    /// <summary>
    /// Each key is optional; a missing key leaves its field as it was. Numbers may arrive as any
    /// boxed numeric type and are converted to float, and text that is not a number makes the
    /// conversion throw.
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

        if (dict.ContainsKey ("overdrive"))
        {
            overdrive = System.Convert.ToSingle (dict ["overdrive"]);
        }

        if (dict.ContainsKey ("balance"))
        {
            balance = System.Convert.ToSingle (dict ["balance"]);
        }

        if (dict.ContainsKey ("tone"))
        {
            tone = System.Convert.ToSingle (dict ["tone"]);
        }
    }

    /// <summary>
    /// The id enum goes out as an int so Convert.ToInt32 can restore it.
    /// </summary>
    public override Dictionary<string, object> createPreset ()
    {
        return new Dictionary<string, object>()
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
            { "overdrive", overdrive },
            { "balance", balance },
            { "tone", tone }
        };
    }
}
