// Stand-in for Unity Analytics (UnityEngine.Analytics): no service is contacted; each custom
// event is printed to stdout with its data and reported as sent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class AnalyticsEvent
    {
        /// <summary>Prints "analytics: NAME {k=v, ...}" and answers Ok.</summary>
        public static AnalyticsResult Custom(string customEventName, IDictionary<string, object> eventData = null)
        {
            string data = eventData == null ? "" : string.Join(", ", eventData.Select(kv =>
                kv.Key + "=" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            Debug.Log("analytics: " + customEventName + " {" + data + "}");
            return AnalyticsResult.Ok;
        }
    }
}
