/*
 * Checks store and remote-config behaviour through the scene and through child-process runs. A
 * premium purchase fails until StandardPurchasingModule.TestPaysNextPurchase is set, and premium
 * status decides whether backstage items keep their unlock buttons. Restoring purchases is
 * reported as unsupported, a remote config file given through REMOTE_CONFIG brings up the update
 * popup whose button opens its download address, and each link in the menus and how-to-connect
 * views is checked in the order it is clicked.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[Collection("scene")]
public class StoreTests
{
    /// <summary>
    /// Takes the last object named "Popup(Clone)" that Scene.All returns and reads its child Text
    /// named "title".
    /// </summary>
    static string PopupTitle() { return Scene.All().Last(o => o.name == "Popup(Clone)").GetComponentsInChildren<Text>().First(t => t.name == "title").text; }

    [Fact]
    public void StorePurchaseFailsUnpaidUnlessATestMakesItPay()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        host.Click(Host.Find("GoPremiumButton"));
        host.Click(Host.Find("StoreButton"));
        host.Frames(2);
        Assert.Equal("Purchase Failed", PopupTitle());
        Assert.False(Singleton<DPBaseUser>.Instance.IsPremium);
        // While unpaid, at least one backstage item still shows its unlock button.
        Assert.Contains(Managers.BSM.BackstageItems, i => i.unlockButton.activeSelf);

        StandardPurchasingModule.TestPaysNextPurchase = true;
        host.Click(Host.Find("StoreButton"));
        host.Frames(2);
        Assert.Equal("Success", PopupTitle());
        Assert.True(Singleton<DPBaseUser>.Instance.IsPremium);
        // Once premium, no backstage item shows an unlock button.
        Assert.DoesNotContain(Managers.BSM.BackstageItems, i => i.unlockButton.activeSelf);
    }

    [Fact]
    public void RestoreIsNotSupportedHere()
    {
        var output = Play.Run(Play.OnboardedPrefs(), "", "wait 0.5", "menu Account \"Restore Purchase\"", "quit");
        // Exactly two lines of the run must start with this message.
        Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("RestorePurchases FAIL. Not supported on this platform")));
    }

    [Fact]
    public void ANewerVersionInTheRemoteConfigShowsTheUpdatePopup()
    {
        var config = Path.Combine(Play.Temp, "remote-config.json");
        // The file sits in Play.Temp, so the collection fixture removes it; per the test name its
        // version is newer than the running one.
        File.WriteAllText(config, "{\"force_update_enabled\":true,\"windows_force_update_version\":101,\"force_update_popup_title\":\"Update needed\","
            + "\"force_update_popup_message_windows\":\"Please update\",\"windows_download_url\":\"https://example.org/download\"}");
        var show = new[] { "wait 0.5", "show popupPanel/title", "show popupPanel/message", "click popupPanel/actionButton", "quit" };

        // The child process takes its environment from this process, so the variable reaches only
        // the first Run and is cleared in finally before the second.
        System.Environment.SetEnvironmentVariable("REMOTE_CONFIG", config);
        string output;
        try { output = Play.Run(Play.OnboardedPrefs(), "", show); }
        finally { System.Environment.SetEnvironmentVariable("REMOTE_CONFIG", null); }
        Assert.Contains("text=Update needed", output);
        Assert.Contains("text=Please update", output);
        Assert.Contains("open url: https://example.org/download", output);

        // Without REMOTE_CONFIG the same commands must not bring up the update popup.
        Assert.DoesNotContain("text=Update needed", Play.Run(Play.OnboardedPrefs(), "", show));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        var output = Play.Run(Play.OnboardedPrefs(), "", "wait 0.5", "menu Account \"Reset Password\"", "menu Account Account", "menu Help \"Terms of Services\"",
            "menu Help \"Privacy Policy\"", "menu Account Login", "click ForgotPasswordButton", "click LoginWindow/CloseButton", "click OnInstagramClicked",
            "click OnWebsiteClicked", "click HowToConnectButton", "wait 0.5", "click onTcHeliconPurchaseButtonClick", "click onUsbSoundCardCButtonClick", "wait 0.5",
            "click onTcHeliconPurchaseButtonClick", "click Close_usbConnector", "click onUseJackButtonClick", "click onAnalogSoundCardButtonClick", "wait 0.5",
            "click onBandLabPurchaseButtonClick", "click Close_analogConnector", "click onAudioOutputButtonClick", "wait 0.5", "click onPurchaseAudioOutputButtonClick", "quit");
        // Substring(10) drops the 10-character "open url: " prefix; Trim removes a trailing
        // carriage return.
        var urls = output.Split('\n').Where(l => l.StartsWith("open url: ")).Select(l => l.Substring(10).Trim()).ToArray();
        Assert.Equal(new[] { "https://account.app.example/forgot-password", "https://account.app.example", "https://app.example/tos", "https://app.example/privacy/",
            "https://account.toneapp.example/forgot-password", "https://www.instagram.com/exampleapp", "https://www.app.example",
            "https://amzn.to/3lOvxUx", "https://amzn.to/2Uy6E3m" }, urls.Take(9).ToArray());
        // The first nine addresses are compared exactly and in click order; the tenth only by its
        // prefix.
        Assert.StartsWith("https://www.amazon.com/gp/product/", urls[9]);
    }
}
