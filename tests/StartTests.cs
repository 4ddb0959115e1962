/*
 * Checks what a first start with an empty prefs file sets up: the built-in chain of preset slot
 * zero in the preset, chain and engine managers, the panel shown on screen, and the same chain
 * written back to PlayerPrefs. A child-process run checks the chain ids sent to the engine and the
 * order of teardown on quit. FirstRunTests follow a new user through onboarding to the purchase
 * window and check that a later run with the same prefs skips both; a plugin-mode run skips
 * onboarding and hides the meters, the guitarist and the audio settings menu.
 */
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

[Collection("scene")]
public class StartTests
{
    [Fact]
    public void FirstStartLoadsTheBuiltInChainOfSlotZero()
    {
        // A new prefs file has no onboarding flag, so this start behaves as a first run.
        var prefs = Play.NewPrefs();
        Play.Start(prefs);

        var gears = Managers.PRE.Presets[0].Gears;
        Assert.Equal(new[] { typeof(Gear_AmpStockModel), typeof(Gear_DelayPedalModel), typeof(Gear_SingleLooperPedalModel), typeof(Gear_CabinetStockModel) },
            gears.Select(g => g.GetType()).ToArray());
        Assert.Equal(49.4604836f, ((Gear_AmpStockModel)gears[0]).preAmp, 4);
        Assert.Equal(44.4416161f, ((Gear_DelayPedalModel)gears[1]).feedback, 4);
        Assert.Equal(new[] { ProcessorIDs.ID_STOCKAMP, ProcessorIDs.ID_DELAY, ProcessorIDs.ID_SINGLE_LOOPER, ProcessorIDs.ID_CAB_STOCK },
            Managers.CHM.Nodes.Select(n => n.ProcessorID).ToArray());
        // Each node sits at local x equal to its index in the chain, 0 to 3.
        Assert.Equal(new[] { 0f, 1f, 2f, 3f }, Managers.CHM.Nodes.Select(n => n._tr.localPosition.x).ToArray());

        // The stock amp's panel is on screen with the preset's values on its knobs and in the engine.
        var amp = (Gear_AmpStock)Managers.CHM.ViewActiveProcessor;
        // Only the active processor, the stock amp, is at the on-view y; every other created gear
        // is at the hidden y, both to three decimals.
        Assert.Equal(Managers.CHM.gearOnViewLocalYPosition, amp._tr.localPosition.y, 3);
        Assert.Equal(49.4326935f, amp.knobTreble.Value, 4);
        // The knob value and the engine's treble must match, showing the preset was pushed to
        // both.
        Assert.Equal(49.4326935f, Managers.AUM.StockAmp_getTreble(), 4);
        Assert.All(Managers.CHM.createdGearList.Where(p => p != amp), p => Assert.Equal(Managers.CHM.gearHiddenViewYPosition, p._tr.localPosition.y, 3));

        // The chain went back into PlayerPrefs as the same JSON it was read from.
        var saved = JsonConvert.DeserializeObject<System.Collections.Generic.List<ListDict>>(PlayerPrefs.GetString("saved_preset"));
        Assert.Equal(49.41153, System.Convert.ToDouble(saved[0][0]["master"]), 4);
        Assert.Equal(4, saved[0].Count);
        // Slot zero has four gears and every later slot is empty.
        Assert.All(saved.Skip(1), slot => Assert.Empty(slot));
    }

    [Fact]
    public void StartSendsTheChainToTheEngineAndQuitTearsItDown()
    {
        var prefs = Play.NewPrefs();
        var output = Play.Run(prefs, "", "wait 1", "quit");

        Assert.Contains("engine: chain = [0,13,38,63]", output);
        Assert.Contains("ipc: [{\"id\":0,", output);
        // IndexOf gives -1 for a missing line, so the greater-than checks also fail when any
        // teardown line is absent; passing output as the message shows it on failure.
        int destroyed = output.IndexOf("engine: DestroyLibrary"), closed = output.IndexOf("analytics: standalone_closed"), ipc = output.IndexOf("ipc: disconnected");
        Assert.True(destroyed > 0 && closed > destroyed && ipc > closed, output);
        // The prefs file uses one key, a tab, then the value per line, the same form
        // OnboardedPrefs writes.
        Assert.Contains("saved_preset\t[[{", System.IO.File.ReadAllText(prefs));
    }
}

[Collection("scene")]
public class FirstRunTests
{
    [Fact]
    public void OnboardingLeadsToThePurchaseWindowOnceAndANextRunSkipsIt()
    {
        var prefs = Play.NewPrefs();
        var host = Play.Start(prefs);
        host.Wait(2f);
        var onboarding = Host.Find("Onboarding");
        Assert.True(onboarding.activeSelf);
        // The flag is already 1 while onboarding is still on screen.
        Assert.Equal(1, PlayerPrefs.GetInt("is_onboarding_shown"));

        host.Click(Host.Find("GetStarted"));
        Assert.True(Host.Find("Pager").activeSelf);
        Assert.False(Host.Find("IntroView").activeSelf);
        host.Click(Host.Find("Answer0"));
        // Answering the first question moves the pager on to page index 1.
        Assert.Equal(1, Host.Find("Pager").GetComponent<UnityEngine.UI.Extensions.ScrollSnap>().CurrentPage());

        host.Click(Host.Find("ImReady"));
        Assert.False(Host.Find("MainOnboardingView").activeSelf);
        Assert.True(Host.Find("IAPWindow").activeSelf);
        host.Quit();

        host = Play.Start(prefs);
        host.Wait(2f);
        // A restart with the same prefs shows neither onboarding nor the purchase window.
        Assert.False(Host.Find("Onboarding").activeSelf);
        Assert.False(Host.Find("IAPWindow").activeSelf);

        // The engine starts only once "I'm ready" is clicked, and at once on a later run.
        prefs = Play.NewPrefs();
        var first = Play.Run(prefs, "", "wait 2", "click GetStarted", "click Answer0", "show ImReady", "click ImReady", "quit");
        int ready = first.IndexOf("ImReady active=True");
        // InitLibrary must be printed after the "show ImReady" line that reports the button
        // active.
        Assert.True(ready > 0 && first.IndexOf("engine: InitLibrary driver") > ready, first);
        var next = Play.Run(prefs, "", "quit");
        // InRange from 0 requires InitLibrary to be printed at all, and before the first
        // GetDevicesCount line.
        Assert.InRange(next.IndexOf("engine: InitLibrary driver"), 0, next.IndexOf("GetDevicesCount"));
    }

    [Fact]
    public void PluginModeSkipsOnboardingAndHidesMetersAndGuitarist()
    {
        // PLUGIN_MODE is passed as the host's command-line argument; the "show" commands print
        // each object's active state.
        var output = Play.Run(Play.NewPrefs(), "PLUGIN_MODE", "wait 2", "show Onboarding", "show IOBARS", "show VirtualGuitaristWrapper", "menu Settings \"Audio Settings\"", "quit");

        Assert.Contains("analytics: plugin_opened", output);
        Assert.Contains("Onboarding active=False", output);
        Assert.Contains("IOBARS active=False", output);
        Assert.Contains("VirtualGuitaristWrapper active=False", output);
        Assert.Contains("menu: vst = 1", output);
        // In plugin mode the audio settings menu item does not exist.
        Assert.Contains("menu: Settings/Audio Settings missing", output);
        Assert.Contains("analytics: plugin_closed", output);
    }
}
