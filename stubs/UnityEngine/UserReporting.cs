// Stand-in for the Unity Cloud User Reporting plug-in: no service is contacted; a monitor's
// Trigger prints the report it would send, Configure makes a local client.
using System;
using UnityEngine;

/// <summary>Base of the monitors that send a user report when what they watch goes wrong.</summary>
public class UserReportingMonitor : MonoBehaviour
{
    /// <summary>Prints "user report: " and the monitor's type name.</summary>
    public void Trigger()
    {
        Debug.Log("user report: " + GetType().Name);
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
