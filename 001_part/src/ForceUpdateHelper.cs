using UnityEngine;

/// <summary>
/// Used to check whether new app version available.
/// </summary>
public class ForceUpdateHelper : Singleton<ForceUpdateHelper>
{
    int _currentVersion;
    readonly RemoteConfigHelper.AppAttributes appAttributes;

    void Start()
    {
        _currentVersion = DPUtils.inst.GetProductIdAsInt();
    }

    public void openStore()
    {
        string url = "https://get.jaldevel.com/download";
        url = Singleton<RemoteConfigHelper>.Instance.appAttributes.windowsDownloadUrl;
        DPUtils.inst.OpenURL(url);
    }
}
