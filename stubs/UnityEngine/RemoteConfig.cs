// Stand-in for Unity Remote Config (Unity.RemoteConfig): no server; a fetch answers on a later
// frame, as one over the network does: it reads the flat JSON object (key -> value) in the file
// named by the setting REMOTE_CONFIG and answers with origin Remote; with no setting or no such
// file it answers from defaults (origin Default).
using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Unity.RemoteConfig
{
    public enum ConfigOrigin { Default, Remote = 2 }

    public struct ConfigResponse
    {
        public ConfigOrigin requestOrigin;
    }

    /// <summary>Values of the last fetch; getters answer the given default for a missing key.</summary>
    public class RuntimeConfig
    {
        JObject values = new JObject();
        internal void Set(JObject v) { values = v ?? new JObject(); }

        public int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue, t => Convert.ToInt32(Convert.ToDouble(t, CultureInfo.InvariantCulture)));
        public bool GetBool(string key, bool defaultValue = false) => Get(key, defaultValue, t => bool.Parse(t));
        public string GetString(string key, string defaultValue = "") => Get(key, defaultValue, t => t);

        T Get<T>(string key, T defaultValue, Func<string, T> parse)
        {
            JToken t = values[key];
            if (t == null || t.Type == JTokenType.Null) return defaultValue;
            string s = t.Type == JTokenType.String ? (string)t : t.ToString(Formatting.None);
            try { return parse(s); } catch (FormatException) { return defaultValue; } catch (OverflowException) { return defaultValue; }
        }
    }

    public static class ConfigManager
    {
        public static event Action<ConfigResponse> FetchCompleted;
        public static RuntimeConfig appConfig { get; } = new RuntimeConfig();
        /// <summary>The stand-in has one environment.</summary>
        public static void SetEnvironmentID(string environmentID) { }

        /// <summary>Starts a fetch; it answers at the end of the next frame, as a fetch over the network does.</summary>
        public static void FetchConfigs<TUser, TApp>(TUser userAttributes, TApp appAttributes) where TUser : struct where TApp : struct
        {
            Scene.Defer(() => Scene.Defer(Answer));
        }

        /// <summary>Reads the file and raises FetchCompleted.</summary>
        static void Answer()
        {
            var response = new ConfigResponse { requestOrigin = ConfigOrigin.Default };
            string path = Environment.GetEnvironmentVariable("REMOTE_CONFIG");
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                try
                {
                    using (var reader = new JsonTextReader(new StringReader(File.ReadAllText(path))) { DateParseHandling = DateParseHandling.None })
                        appConfig.Set(JObject.Load(reader));
                    response.requestOrigin = ConfigOrigin.Remote;
                }
                catch (Exception e) when (e is JsonException || e is IOException || e is UnauthorizedAccessException)
                {
                    Debug.Log("remote config: cannot read " + path + ": " + e.Message);
                    appConfig.Set(null);
                }
            }
            else
            {
                appConfig.Set(null);
            }
            Debug.Log("remote config: fetched, origin " + response.requestOrigin);
            FetchCompleted?.Invoke(response);
        }
    }
}
