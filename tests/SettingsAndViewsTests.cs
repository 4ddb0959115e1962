/*
 * Drives one scene per test through the host's command strings and clicks, then checks the
 * managers' state: the audio settings window and the engine behind it, the virtual guitarist, the
 * level meters, the how-to-connect and about views and popups. Each test starts from a prefs file
 * that already marks onboarding as shown, so onboarding is treated as seen. The audio test keeps
 * its prefs file and starts the scene a second time to check what the first run remembered. The
 * last test runs the host program in a child process and reads its printed lines instead.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Sharing the "scene" collection makes xUnit run these tests one after another with the other
/// scene tests, and its fixture deletes Play.Temp once they all end.
/// </summary>
[Collection("scene")]
public class SettingsAndViewsTests
{
    [Fact]
    public void AudioSettingsListTheEngineAndAChoiceIsAppliedShownAndRememberedForTheNextStart()
    {
        // Kept in a variable because the second Play.Start below must read the same file this run
        // writes.
        var prefs = Play.OnboardedPrefs();
        var host = Play.Start(prefs);
        host.Execute("menu Settings \"Audio Settings\"");
        var settings = Managers.SETT;
        Assert.True(settings.audioSettingsWindow.activeSelf);
        // Each dropdown must mirror the engine: one device type option per engine device type, the
        // selected label equal to the active type, and the buffer size shown as its decimal
        // string.
        Assert.Equal(Managers.AUM.GetDeviceTypesCount(), settings.audioDeviceTypeDropdown.options.Count);
        Assert.Equal(Managers.AUM.GetActiveInputDeviceType(), settings.audioDeviceTypeDropdown.options[settings.audioDeviceTypeDropdown.value].text);
        Assert.Equal(Managers.AUM.GetBufferSize().ToString(), settings.bufferSizeDropdown.options[settings.bufferSizeDropdown.value].text);
        Assert.True(settings.driverSettingsButton.gameObject.activeSelf);

        // Channel 6 on the 8-channel device, then the 2-channel one: a buffer change applies channel 1.
        foreach (var line in new[] { "select DeviceDropdown 1", "select InputChannelDropdown 5", "select DeviceDropdown 0", "select BufferSizeDropdown 2" })
            host.Execute(line);
        // GetActiveInputChannel is zero-based, so 0 is the channel 1 of the comment above, not the
        // channel 6 picked on the 8-channel device.
        Assert.Equal(256, Managers.AUM.GetBufferSize());
        Assert.Equal(0, Managers.AUM.GetActiveInputChannel());

        host.Execute("select DriverDropdown 1");
        // The expected name is read from the device type list's option 1 rather than written out,
        // and kept in driver for the check after the restart.
        var driver = settings.audioDeviceTypeDropdown.options[1].text;
        Assert.Equal(driver, Managers.AUM.GetActiveInputDeviceType());
        Assert.StartsWith("Driver changed", settings.feedbackText.text);
        host.Execute("select SampleRateDropdown 3");
        int rate = int.Parse(settings.sampleRateDropdown.options[3].text);
        Assert.Equal(rate, Managers.AUM.GetSampleRate());
        // With fixed frame time, 3.1 s of frames is expected to be enough for the driver and rate
        // messages to clear.
        host.Wait(3.1f);
        Assert.Equal("", settings.feedbackText.text);

        host.Execute("hover BufferSizeDropdown");
        Assert.True(settings.helpBox.activeSelf);
        // The help text for a control is expected to contain its object name followed by " help".
        Assert.Contains("BufferSizeDropdown help", settings.helpBoxText.text);
        host.Execute("hover FeedbackText");
        Assert.False(settings.helpBox.activeSelf);

        host.Execute("key Escape");
        Assert.False(settings.audioSettingsWindow.activeSelf);
        // The engine is set back to option 0 directly, without the dropdown, so that the restart
        // can only find driver again if it was remembered in the prefs file.
        Managers.AUM.SetDeviceTypeWithName(settings.audioDeviceTypeDropdown.options[0].text);
        host.Quit();

        // Same prefs file as the first run; the checks run after 1.2 s of frames.
        host = Play.Start(prefs);
        host.Wait(1.2f);
        Assert.Equal(driver, Managers.AUM.GetActiveInputDeviceType());
        Assert.Equal(rate, Managers.AUM.GetSampleRate());
    }

    [Fact]
    public void VirtualGuitaristStartsStopsAndSwitchesByType()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        host.Click(Host.Find("PlayButton"));
        host.Wait(1f);
        // All type objects are expected at local y -2.15, to two decimals, once the play button's
        // frames have run.
        Assert.All(Managers.VGM.types, t => Assert.Equal(-2.15f, t.transform.localPosition.y, 2));

        // Clicking the same type twice toggles it: the engine reports 1 while it plays and 0 after
        // the second click. Clicking another type while one plays switches to it and leaves the
        // engine playing.
        host.Click(Host.Find("Type1"));
        Assert.Equal(1, Managers.AUM.IsVirtualGuitaristPlaying());
        host.Click(Host.Find("Type1"));
        Assert.Equal(0, Managers.AUM.IsVirtualGuitaristPlaying());
        host.Click(Host.Find("Type1"));
        host.Click(Host.Find("Type2"));
        Assert.True(Managers.VGM.IsVirtualGuitaristPlaying());
        Assert.Equal(1, Managers.AUM.IsVirtualGuitaristPlaying());

        Play.Backstage(host, eBackstageSection.Reverb);
        host.Click(Host.Find("Backstage_ID_REVERB/PlayPreview"));
        // A backstage preview stops the guitarist in both the view manager and the engine.
        Assert.False(Managers.VGM.IsVirtualGuitaristPlaying());
        Assert.Equal(0, Managers.AUM.IsVirtualGuitaristPlaying());

        host.Execute("key Escape");
        host.Click(Host.Find("Type3"));
        host.Click(Host.Find("PlayButton"));
        // Picking a type and then pressing PlayButton again leaves the engine reporting 0.
        Assert.Equal(0, Managers.AUM.IsVirtualGuitaristPlaying());
    }

    [Fact]
    public void LevelMetersFollowTheEngine()
    {
        // The input level comes from this environment variable; the finally block clears it so
        // later tests in this process see no fixed level.
        System.Environment.SetEnvironmentVariable("AUDIO_INPUT_DB", "-20");
        try
        {
            var host = Play.Start(Play.OnboardedPrefs());
            var io = Host.Find("IOController").GetComponent<IOController>();
            host.Wait(0.5f);
            // Expected bar length is (dB + 100) * 2 / 200 of the maximum: for -20 dB, 80 * 2 / 200
            // = 0.8, so 0.8 * progressBarMax.
            float bar = (-20 + 100) * 2 / 200f * io.progressBarMax;
            Assert.Equal(bar, io.progressBarInput.scale.x, 2);
            Assert.Equal(bar, io.progressBarOutput.scale.x, 2);

            // A preview's clip (a blank placeholder) is what the output plays.
            Play.Backstage(host, eBackstageSection.Reverb);
            host.Click(Host.Find("Backstage_ID_REVERB/PlayPreview"));
            host.Wait(0.5f);
            // The input bar keeps the -20 dB level while the output bar drops to 0.
            Assert.Equal(bar, io.progressBarInput.scale.x, 2);
            Assert.Equal(0f, io.progressBarOutput.scale.x, 2);
        }
        finally { System.Environment.SetEnvironmentVariable("AUDIO_INPUT_DB", null); }
    }

    [Fact]
    public void HowToConnectAndAboutViewsOpenSwitchAndClose()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        var howTo = Managers.HOWTOCONM;
        host.Click(Host.Find("HowToConnectButton"));
        host.Wait(0.5f);
        Assert.True(Host.Find("HowToConnectView").activeSelf);
        // Each half-second wait lets a view slide into place before its y position is checked to
        // two decimals.
        Assert.Equal(0f, howTo.howToConnectMainView.transform.localPosition.y, 2);

        host.Click(Host.Find("onUsbSoundCardCButtonClick"));
        host.Wait(0.5f);
        Assert.Equal(howTo.openedViewPosition, howTo.usbConnectionView.transform.localPosition.y, 2);
        host.Click(Host.Find("Close_usbConnector"));
        host.Wait(0.5f);
        Assert.Equal(howTo.closedViewPosition, howTo.usbConnectionView.transform.localPosition.y, 2);

        host.Click(Host.Find("onUseJackButtonClick"));
        // The jack button swaps which of the analog and USB views is active.
        Assert.True(howTo.howToConnectAnalogView.activeSelf);
        Assert.False(howTo.howToConnectUsbView.activeSelf);
        host.Click(Host.Find("onGotItbuttonClick"));
        host.Wait(0.5f);
        Assert.Equal(howTo.closedViewPosition, howTo.howToConnectMainView.transform.localPosition.y, 2);
        // Closing with "Got it" also clears the flag the view manager keeps for the open
        // how-to-connect view.
        Assert.False(Managers.DVM.isHowToConnectOpen);

        Assert.Equal(Managers.DPM.windowsVersion, Managers.ABUS.version.text);
        host.Click(Host.Find("OnCloseView"));
        host.Wait(0.5f);
        // After closing, the about window is expected at local y -60.
        Assert.Equal(-60f, Managers.ABUS.aboutUsViewWindow.transform.localPosition.y, 2);
    }

    [Fact]
    public void PopupsStackInFrontAndAButtonWithNoActionHides()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        Managers.DVM.CreatePopup();
        Managers.DVM.CreatePopup();
        host.Frame();
        var first = Managers.DVM.popupsList[0].GetComponent<DPPopup>();
        var second = Managers.DVM.popupsList[1].GetComponent<DPPopup>();
        // The popup made second must have a smaller world z than the first, which the test name
        // calls in front.
        Assert.True(second.transform.position.z < first.transform.position.z);

        second.Show();
        // The action button has no action assigned here, so clicking it is expected just to hide
        // the popup window.
        host.Click(second.actionButton.gameObject);
        Assert.False(second.popupWindow.activeSelf);
    }

    [Fact]
    public void WindowCloseMinimisesAndTheReportMenuSendsAReport()
    {
        // Each stdin line becomes one host command in the child process, and the returned text
        // holds stdout followed by stderr.
        var output = Play.Run(Play.OnboardedPrefs(), "", "wait 0.5", "click CloseWindowButton", "menu Help \"Send a Report\"", "click UserReportButton", "quit");
        Assert.Contains("window: minimised", output);
        Assert.Contains("user reporting: configured", output);
        // Exactly two lines in the whole run must start with this prefix.
        Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("user report: UserReportingMonitor")));
    }
}
