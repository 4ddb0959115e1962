/*
 * Checks the backstage gear browser: opening it, scrolling to sections, adding gears to the chain,
 * locking gears outside the free list, and audio previews. Item builds the path
 * Backstage_<id>/<part>, so a test reaches the Add, Added, Unlock and preview buttons of one gear
 * by its ProcessorIDs value. Before each click, Play.Backstage opens the window at the section the
 * gear sits in. The asserts read state back from the managers and from the saved_preset string in
 * PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("scene")]
public class BackstageTests
{
    static GameObject Item(ProcessorIDs id, string part) { return Host.Find("Backstage_" + id + "/" + part); }

    [Fact]
    public void OpensOnBScrollsToAChosenSectionAndCloses()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        host.Execute("key B");
        Assert.True(Managers.BSM.backstageWindowGo.activeSelf);

        // Sections are visited in enum-value order. After each click exactly one section text may
        // carry the selected colour, and it must be the clicked one.
        foreach (eBackstageSection section in System.Enum.GetValues(typeof(eBackstageSection)))
        {
            host.Click(Host.Find("Section_" + section));
            host.Wait(0.5f);
            Assert.Equal(section.ToString(), Managers.BSM.tmRightTopSectionTitle.text);
            Assert.Equal(Managers.COLORS.UI_BACKSTAGE_SELECTED_TEXT, Managers.BSM.tmSectionTextList[(int)section].color);
            Assert.Single(Managers.BSM.tmSectionTextList, t => t.color == Managers.COLORS.UI_BACKSTAGE_SELECTED_TEXT);
        }
        // After the loop the last enum section is selected, and the content must have scrolled to
        // y = 126, checked to two decimal places.
        Assert.Equal(126f, Managers.BSM.ScrollableAreaContentTransform.localPosition.y, 2);

        host.Execute("click BackstageWindow/CloseButton");
        Assert.False(Managers.BSM.backstageWindowGo.activeSelf);
    }

    [Fact]
    public void AddsAGearAtTheEndUnlessItIsOnTheChainOrTheChainIsFull()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        Play.Backstage(host, eBackstageSection.Reverb);
        // A new gear goes at the end of the chain, and its entry swaps Add for Added.
        host.Click(Item(ProcessorIDs.ID_REVERB, "Add"));
        Assert.Equal(ProcessorIDs.ID_REVERB, Managers.CHM.Nodes.Last().ProcessorID);
        Assert.True(Item(ProcessorIDs.ID_REVERB, "Added").activeSelf);
        Assert.False(Item(ProcessorIDs.ID_REVERB, "Add").activeSelf);
        var reverb = (Gear_ReverbPedal)Managers.CHM.activatedGearList.Last();
        // The new pedal's knob starts at the room size from the gear's model.
        Assert.Equal(((Gear_ReverbPedalModel)Managers.PRE.getGearById(ProcessorIDs.ID_REVERB)).roomSize, reverb.knobRoomSize.Value);
        // Adding a gear writes saved_preset at once, so the new gear's id appears in the stored
        // JSON.
        Assert.Contains("\"id\":56", UnityEngine.PlayerPrefs.GetString("saved_preset"));

        Play.Backstage(host, eBackstageSection.Reverb);
        // Reverb is already on the chain, so this second add is refused and the chain stays at 5
        // nodes.
        host.Click(Item(ProcessorIDs.ID_REVERB, "Add"));
        Assert.Equal(5, Managers.CHM.Nodes.Count);

        // Three more distortion gears bring the chain to 8. A ninth add is refused, and the
        // add-slot button on the chain hides.
        foreach (var id in new[] { ProcessorIDs.ID_METALHEAD, ProcessorIDs.ID_OD808, ProcessorIDs.ID_OVERDRIVE })
        {
            Play.Backstage(host, eBackstageSection.Distortion);
            host.Click(Item(id, "Add"));
        }
        Assert.Equal(8, Managers.CHM.Nodes.Count);
        Play.Backstage(host, eBackstageSection.Modulation);
        host.Click(Item(ProcessorIDs.ID_FLANGUM_X, "Add"));
        Assert.DoesNotContain(Managers.CHM.Nodes, n => n.ProcessorID == ProcessorIDs.ID_FLANGUM_X);
        Assert.False(Managers.CHM.addChainItemButton.activeSelf);
    }

    [Fact]
    public void GearOutsideTheFreeListIsLockedAndUnlockOpensThePurchaseWindow()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        // For every backstage item, Unlock is shown exactly when the gear's id is not in
        // PurchaseHelper.freeGears.
        foreach (var item in Managers.BSM.BackstageItems)
            Assert.Equal(!PurchaseHelper.freeGears.Contains((int)item.processorID), item.unlockButton.activeSelf);

        // Unlock lies over a locked gear's Add: the click opens the purchase window and adds nothing.
        var chain = Managers.CHM.Nodes.ToList();
        Play.Backstage(host, eBackstageSection.Modulation);
        // The pointer line shows that a click at Add's position lands on Unlock, which sits above
        // it.
        var output = Play.Printed(() => host.Click(Item(ProcessorIDs.ID_CHORUS, "Add")));
        Assert.Contains("pointer: reached Backstage_ID_CHORUS/Unlock at Add", output);
        Assert.True(Host.Find("IAPWindow").activeSelf);
        Assert.Equal(chain, Managers.CHM.Nodes);
    }

    [Fact]
    public void PreviewSendsTheMonoMixAndOnlyOnePlaysAtATime()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        var clip = Item(ProcessorIDs.ID_REVERB, "PlayPreview").transform.parent.GetComponent<AudioSource>().clip;
        // Two values per sample frame are interleaved, 0.5 then 0.25, so the mono mix is (0.5 +
        // 0.25) / 2 = 0.375.
        clip.SetData(Enumerable.Range(0, clip.samples * 2).Select(i => i % 2 == 0 ? 0.5f : 0.25f).ToArray(), 0);

        Play.Backstage(host, eBackstageSection.Reverb);
        host.Click(Item(ProcessorIDs.ID_REVERB, "PlayPreview"));
        // 20·log10(0.375) ≈ −8.52 dB, compared to one decimal place.
        Assert.Equal(20 * System.Math.Log10(0.375), Managers.AUM.GetCurrentAudioOutputLevel(), 1);
        Assert.True(Item(ProcessorIDs.ID_REVERB, "StopPreview").activeSelf);

        // Starting another preview must stop the reverb's: its Stop button hides and the output
        // level drops to −100.
        host.Execute("click Section_DelayEcho");
        host.Click(Item(ProcessorIDs.ID_DELAY, "PlayPreview"));
        Assert.False(Item(ProcessorIDs.ID_REVERB, "StopPreview").activeSelf);
        Assert.True(Item(ProcessorIDs.ID_DELAY, "StopPreview").activeSelf);
        Assert.Equal(-100f, Managers.AUM.GetCurrentAudioOutputLevel());

        // Stopping a preview swaps its button back from Stop to Play.
        host.Click(Item(ProcessorIDs.ID_DELAY, "StopPreview"));
        Assert.True(Item(ProcessorIDs.ID_DELAY, "PlayPreview").activeSelf);
        Assert.False(Item(ProcessorIDs.ID_DELAY, "StopPreview").activeSelf);
    }
}
