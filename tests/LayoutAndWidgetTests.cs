/*
 * Checks the layout helpers and small widgets of the scene: anchors and an object centred between
 * them, an item container's spacing, a timed callback, reordering chords by drag, knob rotation,
 * swapping two drag objects, and the frame-rate monitor's report. Each test starts a fresh
 * onboarded scene and reads positions back from transforms.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("scene")]
public class LayoutAndWidgetTests
{
    [Fact]
    public void AnchorsContainersAndTimedTasksPlaceObjects()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        var anchors = PGAnchorManager.inst;
        Assert.Equal(anchors.UpperLeft.position, Managers.ANCM.upperLeft.transform.position);
        Assert.Equal(anchors.LowerRight.position, Managers.ANCM.lowerRight.transform.position);
        // BetweenAnchors must sit exactly at the midpoint of the two anchors.
        Assert.Equal((anchors.UpperLeft.position + anchors.LowerRight.position) / 2, Host.Find("BetweenAnchors").transform.position);
        Assert.Equal(eDeviceType.Ipad, Managers.ANCM.deviceType);

        var container = Host.Find("ItemContainer").GetComponent<PGItemContainer>();
        // Positions are rounded to three decimals before comparing: four items 1.5 apart, starting
        // at −3.
        Assert.Equal(new[] { -3f, -1.5f, 0f, 1.5f }, container.Items.Select(t => (float)System.Math.Round(t.position.x, 3)).ToArray());

        bool ran = false;
        // A 0.5 s task has not run after 0.4 s, and has run by 0.6 s.
        PGTaskManager.inst.TimedMethod(0.5f, () => ran = true);
        host.Wait(0.4f);
        Assert.False(ran);
        host.Wait(0.2f);
        Assert.True(ran);
    }

    [Fact]
    public void ChordBlocksKnobAndDragObjectsFollowTheDrag()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        var chords = PGChordSequencer.inst.Nodes.ToList();
        // Dragging the first chord 1.5 units right puts it after the other two, and all three get
        // local x positions 0, 1 and 2 again.
        host.Drag(chords[0].gameObject, chords[0].transform.position.x + 1.5f, chords[0].transform.position.y);
        Assert.Equal(new[] { chords[1], chords[2], chords[0] }, PGChordSequencer.inst.Nodes.ToArray());
        Assert.Equal(new[] { 0f, 1f, 2f }, PGChordSequencer.inst.Nodes.Select(n => n.tr.localPosition.x).ToArray());

        var knob = Host.Find("PGKnob").GetComponent<PGKnobControl>();
        var at = knob.transform.position;
        host.Drag(knob.gameObject, at.x - 1, at.y - 1);
        // A drag down and to the left turns the handle to an angle above 0 and no more than
        // MaxAngle.
        Assert.True(knob.handle.localEulerAngles.z > 0 && knob.handle.localEulerAngles.z <= knob.MaxAngle);

        var a = Host.Find("DragA").transform;
        var b = Host.Find("DragB").transform;
        Vector3 aStart = a.position, bStart = b.position;
        // A drop short of B leaves A at its own start. A drop past B swaps the two objects.
        host.Drag(a.gameObject, bStart.x - 1, aStart.y);
        Assert.Equal(aStart.x, a.position.x);
        host.Drag(a.gameObject, bStart.x + 1, aStart.y);
        Assert.Equal(bStart.x, a.position.x);
        Assert.Equal(aStart.x, b.position.x);
    }

    [Fact]
    public void SlowFramesPastTheLimitTriggerOneReport()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        Assert.NotNull(Unity.Cloud.UserReporting.Plugin.UnityUserReporting.CurrentClient);
        // Each Scene.Step(0.1f) is a 100 ms frame; the count is the FramerateMonitor report lines
        // printed during the frames.
        System.Func<int, int> reports = frames => Play.Printed(() => { for (int i = 0; i < frames; i++) Scene.Step(0.1f); })
            .Count(l => l.StartsWith("user report: FramerateMonitor"));
        Assert.Equal(0, reports(95));
        // 95 slow frames give no report and 10 more give one, so the limit lies between 95 and 105
        // frames in a row.
        Assert.Equal(1, reports(10));
        host.Frame();
        // After one host frame, 50 further slow frames add no report.
        Assert.Equal(0, reports(50));
    }
}
