/*
 * Base for analytics events: each subclass names the event and adds its fields to a dictionary
 * already filled with shared device data.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.Analytics;
using UnityEngine;

public abstract class DPBaseEvent
{
    static readonly Dictionary<string, object> EventDictionary = new Dictionary<string, object>
    {
        { "uuid", SystemInfo.deviceUniqueIdentifier },
        { "operating_system", SystemInfo.operatingSystem },
        { "region", RegionInfo.CurrentRegion.Name }

    };

    public abstract string GetEventName();

    public abstract Dictionary<string,object> GetEventDict(Dictionary<string, object> dict);

    public virtual void SendEvent()
    {
        // Copying first keeps subclass Add calls out of the shared static dictionary, so each send
        // starts from only the three shared fields.
        Debug.Log(AnalyticsEvent.Custom(GetEventName(), GetEventDict(new Dictionary<string, object>(EventDictionary))));
    }
}
