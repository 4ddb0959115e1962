/*
 * Analytics event for the plugin opening, named plugin_opened_event, sending just the shared
 * device fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class PluginOpenedEvent : DPBaseEvent
{
    public override string GetEventName()
    {
        return "plugin_opened_event";
    }

    public override Dictionary<string, object> GetEventDict(Dictionary<string, object> dict)
    {
        return dict;
    }
}
