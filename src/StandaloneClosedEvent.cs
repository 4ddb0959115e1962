/*
 * Standalone-close analytics event reporting real time since startup in minutes as a float, e.g.
 * 90 seconds gives 1.5.
 */
using System.Collections.Generic;
using UnityEngine;

public class StandaloneClosedEvent : DPBaseEvent
{
    public override string GetEventName()
    {
        return "standalone_closed";
    }

    public override Dictionary<string, object> GetEventDict(Dictionary<string, object> dict)
    {
        dict.Add("session_length_in_minutes", Time.realtimeSinceStartup / 60);
        return dict;
    }
}
