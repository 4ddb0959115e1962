/*
 * Analytics event for the standalone app opening, sent with only the shared device fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class StandaloneOpenedEvent : DPBaseEvent
{
    public override string GetEventName()
    {
        return "standalone_opened";
    }

    public override Dictionary<string, object> GetEventDict(Dictionary<string, object> dict)
    {
        return dict;
    }
}
