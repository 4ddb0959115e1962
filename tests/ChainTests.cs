/*
 * Checks the effect chain: quick preset slots, putting a gear's panel on screen, drag edits that
 * reach the engine and persist, and when the chain view may scroll. Chain reads the processor IDs
 * of the live chain. Saved reads one slot of the saved_preset JSON, where each slot is a list of
 * gear dictionaries keyed by "id". Several tests quit and start again on the same prefs file to
 * prove that what was written survives a restart.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

[Collection("scene")]
public class ChainTests
{
    static ProcessorIDs[] Chain() { return Managers.CHM.Nodes.Select(n => n.ProcessorID).ToArray(); }
    static ProcessorIDs[] Saved(int slot)
    {
        var slots = JsonConvert.DeserializeObject<List<ListDict>>(PlayerPrefs.GetString("saved_preset"));
        // Json.NET turns integers inside untyped dictionaries into long, so Convert.ToInt32 is
        // used before the enum cast.
        return slots[slot].Select(g => (ProcessorIDs)System.Convert.ToInt32(g["id"])).ToArray();
    }
    static GameObject Icon(ProcessorIDs id) { return Host.Find("Icon_" + id); }

    [Fact]
    public void QuickPresetSlotRebuildsTheChainAndIsRememberedForTheNextStart()
    {
        var prefs = Play.OnboardedPrefs();
        var host = Play.Start(prefs);
        // Slot 2 is empty in the onboarded prefs, so picking it clears the chain and highlights
        // only that slot's text.
        host.Click(Host.Find("QuickPresets/2"));
        Assert.Empty(Managers.CHM.Nodes);
        Assert.Equal(Managers.COLORS.UI_PRESET_SELECTED_COLOR, Managers.PRE.QuickPresetsTexts[2].color);
        Assert.Equal(1, Managers.PRE.QuickPresetsTexts.Count(t => t.color == Managers.COLORS.UI_PRESET_SELECTED_COLOR));

        Play.Backstage(host, eBackstageSection.Reverb);
        host.Click(Host.Find("Backstage_ID_REVERB/Add"));
        // Adding the gear writes slot 2 straight away, before any quit.
        Assert.Equal(new[] { ProcessorIDs.ID_REVERB }, Saved(2));
        host.Quit();

        // The new start reopens the last chosen slot, 2, and rebuilds its chain from the stored
        // gears.
        Play.Start(prefs);
        Assert.Equal(2, Managers.PRE.currentPreset);
        Assert.Equal(new[] { ProcessorIDs.ID_REVERB }, Chain());
        Assert.Equal(Managers.COLORS.UI_PRESET_SELECTED_COLOR, Managers.PRE.QuickPresetsTexts[2].color);
    }

    [Fact]
    public void TappingAnIconPutsItsPanelOnScreen()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        // The panel on screen before the tap, compared afterwards with the hidden position.
        var amp = Managers.CHM.ViewActiveProcessor;
        host.Click(Icon(ProcessorIDs.ID_DELAY));

        Assert.IsType<Gear_DelayPedal>(Managers.CHM.ViewActiveProcessor);
        // The tapped gear's panel moves to the on-view y and the previous panel to the hidden y,
        // both to three decimal places.
        Assert.Equal(Managers.CHM.gearOnViewLocalYPosition, Managers.CHM.ViewActiveProcessor._tr.localPosition.y, 3);
        Assert.Equal(Managers.CHM.gearHiddenViewYPosition, amp._tr.localPosition.y, 3);
    }

    [Fact]
    public void ChainEditsReachTheEngineAndPersistAcrossStarts()
    {
        // A drag that ends where it began changes nothing; a fast one past three neighbours puts the
        // amp last; one onto the trash zone removes the delay; then the looper's gain is moved.
        var prefs = Play.OnboardedPrefs();
        // Play.Run runs the script in a scene with these prefs and returns the printed output; the
        // 0.5 s waits let each drag settle before the next.
        var lines = Play.Run(prefs, "", "wait 0.5", "drag Icon_ID_STOCKAMP -4 2.59", "wait 0.5", "drag Icon_ID_STOCKAMP 6 2.59", "wait 0.5",
            "drag Icon_ID_DELAY 0 -2", "wait 0.5", "click Icon_ID_SINGLE_LOOPER", "drag Gear_SingleLooperPedal/sliderGain -4 -0.4", "quit").Split('\n');
        // Substring(16) strips the 16-character prefix "engine: chain = ". Distinct keeps each
        // chain once in first-seen order, so repeated reports of the same chain do not count.
        var chains = lines.Where(l => l.StartsWith("engine: chain = ")).Select(l => l.Substring(16).Trim()).Distinct().ToArray();
        // The starting chain, two reorderings, then one gear fewer after the trash drop.
        Assert.Equal(new[] { "[0,13,38,63]", "[13,38,63,0]", "[38,63,0,13]", "[38,63,0]" }, chains);
        // The gain is the text after '=' on the last setGain line, parsed with the invariant
        // culture so a decimal point reads the same under any locale.
        float gain = float.Parse(lines.Last(l => l.StartsWith("engine: SingleLooperPedal.setGain")).Split('=')[1], System.Globalization.CultureInfo.InvariantCulture);

        // A fresh start with the same prefs must rebuild the edited chain, store the same IDs in
        // slot 0, and give the delay back its Add button.
        Play.Start(prefs);
        var chain = new[] { ProcessorIDs.ID_SINGLE_LOOPER, ProcessorIDs.ID_CAB_STOCK, ProcessorIDs.ID_STOCKAMP };
        Assert.Equal(chain, Chain());
        Assert.Equal(chain, Saved(0));
        Assert.True(Host.Find("Backstage_ID_DELAY/Add").activeSelf);
        Assert.False(Host.Find("Backstage_ID_DELAY/Added").activeSelf);
        var looper = (Gear_SingleLooperPedal)Managers.CHM.activatedGearList.Single(p => p is Gear_SingleLooperPedal);
        Assert.NotEqual(50f, gain);
        // The slider, the engine getter and the printed gain agree to three decimals, and the gain
        // differs from 50.
        Assert.Equal(gain, looper.sliderGain.Value, 3);
        Assert.Equal(gain, Managers.AUM.SingleLooperPedal_getGain(), 3);
    }

    [Fact]
    public void ChainScrollsOnlyFromItsMinimumSize()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        // The count assert below takes the onboarded chain to have four gears, so adding min − 4
        // reaches min exactly; with two candidate gears this holds for min from 4 to 6.
        int min = ScrollAreaHelper.inst.minChainSizeForScrollable;
        Assert.False(Managers.CHM.Tk2dUIScrollableAreaChainView.allowScrollWheel);
        foreach (var id in new[] { ProcessorIDs.ID_REVERB, ProcessorIDs.ID_ROADS }.Take(min - 4))
        {
            Play.Backstage(host, eBackstageSection.Reverb);
            host.Click(Host.Find("Backstage_" + id + "/Add"));
        }
        Assert.Equal(min, Managers.CHM.Nodes.Count);
        Assert.True(Managers.CHM.Tk2dUIScrollableAreaChainView.allowScrollWheel);
        Assert.True(Managers.CHM.Tk2dUIScrollbarChainView.gameObject.activeSelf);

        // Slot 1 holds a shorter chain, so the scroll wheel and scrollbar are switched off again.
        host.Click(Host.Find("QuickPresets/1"));
        Assert.False(Managers.CHM.Tk2dUIScrollableAreaChainView.allowScrollWheel);
        Assert.False(Managers.CHM.Tk2dUIScrollbarChainView.gameObject.activeSelf);
    }
}
