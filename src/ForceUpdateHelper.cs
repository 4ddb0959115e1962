/*
 * Decides, after remote settings are fetched, whether this build must be updated before use. Start
 * stores the build's own version as an integer, Check compares it with the fetched Windows
 * version, and a popup is shown only when the forced-update switch is on and the fetched version
 * is higher. The popup's button calls openStore. Start must have run before Check; until then the
 * stored version is 0, so any positive fetched version counts as newer.
 */
using UnityEngine;

/// <summary>
/// Used to check whether new app version available.
/// </summary>
public class ForceUpdateHelper : Singleton<ForceUpdateHelper>
{
    /// <summary>
    /// Integer version of the running build, filled in Start and compared in Check.
    /// </summary>
    int _currentVersion;
    readonly RemoteConfigHelper.AppAttributes appAttributes;

    void Start()
    {
        _currentVersion = DPUtils.inst.GetProductIdAsInt();
    }

    /// <summary>
    /// Called after a remote fetch. When the fetched settings turn the forced update on and name a
    /// Windows version above this one, a popup with the fetched title and message is shown; its
    /// button opens the download page and leaves the popup open.
    /// </summary>
    public void Check()
    {
        RemoteConfigHelper.AppAttributes attributes = Singleton<RemoteConfigHelper>.Instance.appAttributes;

        // Example: own version 120, fetched 121 with the switch on goes on to the popup; fetched
        // 120, or the switch off, returns with no popup.
        if (!attributes.isForceUpdateEnabled || attributes.windowsVersion <= _currentVersion)
        {
            return;
        }

        Managers.DVM.CreatePopup();
        // The popup is read from slot 0 of the list CreatePopup fills; when the list is empty
        // nothing is shown.
        if (Managers.DVM.popupsList.Count > 0)
        {
            DPPopup popup = Managers.DVM.popupsList[0].GetComponent<DPPopup>();
            popup.SetTitle(attributes.forceUpdatePopupTitle);
            popup.SetMessage(attributes.forceUpdatePopupMessage);
            popup.SetButton("Update");
            popup.SetOnClickListener(openStore);
            popup.Show();
            // Taken out of the list once shown, so slot 0 is free for the next popup fetched the
            // same way.
            Managers.DVM.popupsList.Remove(popup.gameObject);
        }
    }

    public void openStore()
    {
        string url = "https://get.jaldevel.com/download";
        // The download address from the fetched remote settings replaces the one set above before
        // the page is opened.
        url = Singleton<RemoteConfigHelper>.Instance.appAttributes.windowsDownloadUrl;
        DPUtils.inst.OpenURL(url);
    }
}
