// Stand-in for the Unity Cloud User Reporting plug-in: no service is contacted; a monitor's
// Trigger prints the report it would send and counts it, Configure makes a local client.
using System;
using UnityEngine;

/// <summary>Base of the monitors that send a user report when what they watch goes wrong.</summary>
public class UserReportingMonitor : MonoBehaviour
{
    /// <summary>Summary of the report; the monitor's type name when left empty.</summary>
    public string Summary;

    /// <summary>How many reports this monitor has triggered.</summary>
    public int TriggerCount { get; private set; }

    /// <summary>Prints "user report: SUMMARY" and counts it.</summary>
    public void Trigger()
    {
        TriggerCount++;
        Debug.Log("user report: " + (string.IsNullOrEmpty(Summary) ? GetType().Name : Summary));
    }
}

namespace Unity.Cloud.UserReporting
{
    /// <summary>The local client Configure creates; it sends nothing.</summary>
    public class UserReportingClient
    {
        public override string ToString() => "UserReportingClient (stand-in, sends nothing)";
    }
}

namespace Unity.Cloud.UserReporting.Plugin
{
    public static class UnityUserReporting
    {
        /// <summary>Null until Configure.</summary>
        public static UserReportingClient CurrentClient { get; private set; }

        public static void Configure()
        {
            CurrentClient = new UserReportingClient();
            Debug.Log("user reporting: configured " + CurrentClient);
        }
    }
}
