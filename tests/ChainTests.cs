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
        return slots[slot].Select(g => (ProcessorIDs)System.Convert.ToInt32(g["id"])).ToArray();
    }
    static GameObject Icon(ProcessorIDs id) { return Host.Find("Icon_" + id); }

    static readonly ProcessorIDs[] BuiltIn = { ProcessorIDs.ID_STOCKAMP, ProcessorIDs.ID_DELAY, ProcessorIDs.ID_SINGLE_LOOPER, ProcessorIDs.ID_CAB_STOCK };

    [Fact]
    public void QuickPresetSlotRebuildsTheChainAndIsRememberedForTheNextStart()
    {
        var prefs = Play.OnboardedPrefs();
        var host = Play.Start(prefs);
        host.Click(Host.Find("QuickPresets/2"));
        Assert.Empty(Managers.CHM.Nodes);
        Assert.Equal(Managers.COLORS.UI_PRESET_SELECTED_COLOR, Managers.PRE.QuickPresetsTexts[2].color);
        Assert.Equal(1, Managers.PRE.QuickPresetsTexts.Count(t => t.color == Managers.COLORS.UI_PRESET_SELECTED_COLOR));

        Play.Backstage(host, eBackstageSection.Reverb);
        host.Click(Host.Find("Backstage_ID_REVERB/Add"));
        Assert.Equal(new[] { ProcessorIDs.ID_REVERB }, Saved(2));
        host.Quit();

        Play.Start(prefs);
        Assert.Equal(2, Managers.PRE.currentPreset);
        Assert.Equal(new[] { ProcessorIDs.ID_REVERB }, Chain());
        Assert.Equal(Managers.COLORS.UI_PRESET_SELECTED_COLOR, Managers.PRE.QuickPresetsTexts[2].color);
    }

    [Fact]
    public void TappingAnIconPutsItsPanelOnScreen()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        var amp = Managers.CHM.ViewActiveProcessor;
        host.Click(Icon(ProcessorIDs.ID_DELAY));

        Assert.IsType<Gear_DelayPedal>(Managers.CHM.ViewActiveProcessor);
        Assert.Equal(Managers.CHM.gearOnViewLocalYPosition, Managers.CHM.ViewActiveProcessor._tr.localPosition.y, 3);
        Assert.Equal(Managers.CHM.gearHiddenViewYPosition, amp._tr.localPosition.y, 3);
    }

    [Fact]
    public void ChainEditsPersistAcrossStarts()
    {
        var prefs = Play.OnboardedPrefs();
        var host = Play.Start(prefs);
        var stock = Icon(ProcessorIDs.ID_STOCKAMP).transform.position;

        // A drag that ends where it began changes nothing.
        host.Drag(Icon(ProcessorIDs.ID_STOCKAMP), stock.x, stock.y);
        host.Wait(0.5f);
        Assert.Equal(BuiltIn, Chain());

        // Dragged past two neighbours: the new order is the chain and the saved preset.
        host.Drag(Icon(ProcessorIDs.ID_STOCKAMP), stock.x + 1.5f, stock.y);
        host.Wait(0.5f);
        var reordered = new[] { ProcessorIDs.ID_DELAY, ProcessorIDs.ID_SINGLE_LOOPER, ProcessorIDs.ID_STOCKAMP, ProcessorIDs.ID_CAB_STOCK };
        Assert.Equal(reordered, Chain());
        Assert.Equal(reordered, Saved(0));

        // Dropped on the trash zone: gone from chain and preset, addable again in the backstage.
        var trash = Host.Find("RemoveZone").transform.position;
        host.Drag(Icon(ProcessorIDs.ID_DELAY), trash.x, trash.y);
        host.Wait(0.5f);
        var removed = reordered.Skip(1).ToArray();
        Assert.Equal(removed, Chain());
        Assert.Equal(removed, Saved(0));
        Assert.True(Host.Find("Backstage_ID_DELAY/Add").activeSelf);
        Assert.False(Host.Find("Backstage_ID_DELAY/Added").activeSelf);

        var gain = ((Gear_SingleLooperPedal)Managers.CHM.activatedGearList.Single(p => p is Gear_SingleLooperPedal)).sliderGain;
        host.Click(Icon(ProcessorIDs.ID_SINGLE_LOOPER));
        host.Drag(gain.gameObject, gain.transform.position.x, gain.transform.position.y + 0.5f);
        float value = gain.Value;
        host.Quit();

        Play.Start(prefs);
        Assert.Equal(removed, Chain());
        var looper = (Gear_SingleLooperPedal)Managers.CHM.activatedGearList.Single(p => p is Gear_SingleLooperPedal);
        Assert.Equal(value, looper.sliderGain.Value, 3);
        Assert.Equal(value, Managers.AUM.SingleLooperPedal_getGain(), 3);
    }

    [Fact]
    public void TheEngineGetsEachNewChainOrder()
    {
        var output = Play.Run(Play.OnboardedPrefs(), "", "wait 0.5", "drag Icon_ID_STOCKAMP 6 2.59", "wait 0.5", "drag Icon_ID_STOCKAMP -2.5 2.59", "wait 0.5", "drag Icon_ID_CAB_STOCK 0 -2", "wait 0.5", "quit");
        var chains = output.Split('\n').Where(l => l.StartsWith("engine: chain = ")).Select(l => l.Substring(16).Trim()).Distinct().ToArray();
        Assert.Equal(new[] { "[0,13,38,63]", "[13,38,63,0]", "[13,0,38,63]", "[13,0,38]" }, chains);
    }

    [Fact]
    public void ChainScrollsOnlyFromItsMinimumSize()
    {
        var host = Play.Start(Play.OnboardedPrefs());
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

        host.Click(Host.Find("QuickPresets/1"));
        Assert.False(Managers.CHM.Tk2dUIScrollableAreaChainView.allowScrollWheel);
        Assert.False(Managers.CHM.Tk2dUIScrollbarChainView.gameObject.activeSelf);
    }
}
