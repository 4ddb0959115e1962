/*
 * Fetches remote settings through Unity Remote Config, choosing the test or release environment
 * from the debug-build flag. When a fetch completes from the remote origin, the values are copied
 * into appAttributes and ForceUpdateHelper is then asked to check, so that check sees fresh
 * values. Cached or default responses are ignored, and nothing happens until InitRemoteConfig is
 * called.
 */
using _UnityCS;
using Newtonsoft.Json;
using TMPro;
using Unity.RemoteConfig;
using UnityEngine;

public class RemoteConfigHelper : Singleton<RemoteConfigHelper>
{
    /// <summary>
    /// Sent as user attributes; the fetch passes a default instance, so expansionFlag is always
    /// false.
    /// </summary>
    public struct UserAttributes
    {
        public bool expansionFlag;
    }

    public struct AppAttributes
    {
        public int windowsVersion;
        public int macVersion;
        public bool isForceUpdateEnabled;
        public string appStoreUrl;
        public string windowsDownloadUrl;
        public string forceUpdatePopupTitle;
        public string forceUpdatePopupMessage;
    }


    /// <summary>
    /// Holds default values (zeros, false and null strings) until a remote fetch succeeds.
    /// </summary>
    public AppAttributes appAttributes = new AppAttributes();

    private bool isForcePopupChecked = false;

    public void InitRemoteConfig()
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            ConfigManager.SetEnvironmentID("YOUR_TEST_ENVIRONMENT_ID"); // test
        }
        else
        {
            ConfigManager.SetEnvironmentID("YOUR_RELEASE_ENVIRONMENT_ID"); // release
        }

        // The handler is subscribed before the fetch so the completion is not missed. Each extra
        // call adds another subscription, and every subscription runs ApplyRemoteSettings once per
        // completion.
        ConfigManager.FetchCompleted += ApplyRemoteSettings;
        ConfigManager.FetchConfigs<UserAttributes, AppAttributes>(new UserAttributes(), new AppAttributes());
    }

    private void ApplyRemoteSettings(ConfigResponse configResponse)
    {
        if (configResponse.requestOrigin == ConfigOrigin.Remote)
        {
            Debug.Log("Remote Config: New settings loaded this session; update values accordingly.");

            setConfig();
            Debug.Log("Checked in remote");
            Singleton<ForceUpdateHelper>.Instance.Check();
        }
    }

    //setConfigs
    private void setConfig()
    {
        // A new struct replaces the whole field. forceUpdatePopupMessage is read from the
        // Windows-specific key.
        appAttributes = new AppAttributes
        {
            windowsVersion = ConfigManager.appConfig.GetInt("windows_force_update_version"),
            macVersion = ConfigManager.appConfig.GetInt("mac_force_update_version"),
            isForceUpdateEnabled = ConfigManager.appConfig.GetBool("force_update_enabled"),
            appStoreUrl = ConfigManager.appConfig.GetString("app_store_url"),
            windowsDownloadUrl = ConfigManager.appConfig.GetString("windows_download_url"),
            forceUpdatePopupTitle = ConfigManager.appConfig.GetString("force_update_popup_title"),
            forceUpdatePopupMessage = ConfigManager.appConfig.GetString("force_update_popup_message_windows")
        };
    }
}
