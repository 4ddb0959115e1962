/*
 * Describes a cabinet processor with no parameters; it stores just its id and enabled flag in a
 * preset dictionary and reads them back.
 */
using System;
using System.Collections.Generic;

public class Gear_CabinetBRARALINModel : DPBaseProcessor
{
    public Gear_CabinetBRARALINModel()
    {
        isEnabled = true;
        id = ProcessorIDs.ID_CAB_FIREBALL;
    }

    public override void loadPreset(Dictionary<string, object> dict)
    {
        if (dict.ContainsKey("id"))
        {
            // Loading a preset with a different id replaces the constructor's id on this instance.
            id = (ProcessorIDs)Convert.ToInt32(dict["id"]);
        }

        if (dict.ContainsKey("isEnabled"))
        {
            isEnabled = Convert.ToBoolean(dict["isEnabled"]);
        }
    }

    public override Dictionary<string, object> createPreset()
    {
        Dictionary<string, object> preset = new Dictionary<string, object>
        {
            { "id", (int)id },
            { "isEnabled", isEnabled },
        };
        return preset;
    }
}
