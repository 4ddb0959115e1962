/*
 * Plugin-close analytics event adding session length in minutes from real time since startup, e.g.
 * 1800 seconds gives 30.
 */
using System.Collections.Generic;
using UnityEngine;

public class PluginClosedEvent : DPBaseEvent
{
    public override string GetEventName()
    {
        return "plugin_closed";
    }

    public override Dictionary<string, object> GetEventDict(Dictionary<string, object> dict)
    {
        dict.Add("session_length_in_minutes", Time.realtimeSinceStartup / 60);
        return dict;
    }
}
