/*
 * Checks that every control on the gear panels reaches the engine, the gear model and the saved
 * preset, and that stored presets come back onto the controls and the engine. The helpers read
 * values three ways. Getters calls the panel's parameterless float methods whose names contain
 * "_get", Numbers keeps the numeric values of a preset dictionary, and Saved picks this gear's
 * dictionary from the current slot. AssertReached combines the three with a 1e-3 tolerance. The
 * other tests seed a PlayerPrefs file directly through PrefsWith.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

[Collection("scene")]
public class PanelTests
{
    static float[] Getters(DPBaseProcessorUI panel)
    {
        // GetMethods returns public instance and static methods. Invoke with the panel works for
        // both, because a static call ignores the target.
        return panel.GetType().GetMethods().Where(m => m.Name.Contains("_get") && m.ReturnType == typeof(float) && m.GetParameters().Length == 0)
            .Select(m => (float)m.Invoke(panel, null)).ToArray();
    }

    static float[] Numbers(Dictionary<string, object> preset)
    {
        // Values deserialized from JSON come back as long or double, and model values as float or
        // int, so all four types count; bools and strings are dropped.
        return preset.Values.Where(v => v is float || v is double || v is int || v is long).Select(Convert.ToSingle).ToArray();
    }

    static Dictionary<string, object> Saved(ProcessorIDs id)
    {
        var slots = JsonConvert.DeserializeObject<List<ListDict>>(PlayerPrefs.GetString("saved_preset"));
        // Single throws when the gear is missing from the current slot or appears in it twice.
        return slots[Managers.PRE.currentPreset].Single(g => Convert.ToInt32(g["id"]) == (int)id);
    }

    static void AssertReached(DPBaseProcessorUI panel, float value, string what)
    {
        // Where a getter and a model key carry the control's own name, they hold its value.
        var stem = what.Substring(what.IndexOf('.') + 1).Replace("knob", "").Replace("slider", "").ToLowerInvariant();
        var named = panel.GetType().GetMethods().Where(m => m.Name.ToLowerInvariant().EndsWith("_get" + stem) && m.GetParameters().Length == 0).ToList();
        foreach (var m in named) Assert.True(Math.Abs(Convert.ToSingle(m.Invoke(panel, null)) - value) < 1e-3, what + ": " + m.Name + " = " + m.Invoke(panel, null) + " not " + value);
        var keys = panel.baseModel.createPreset().Where(kv => kv.Key.ToLowerInvariant() == stem).ToList();
        foreach (var kv in keys) Assert.True(Math.Abs(Convert.ToSingle(kv.Value) - value) < 1e-3, what + ": model " + kv.Key + " = " + kv.Value + " not " + value);

        // Whatever the names, some engine getter, some model number and some saved number must
        // equal the value.
        Assert.True(Getters(panel).Any(v => Math.Abs(v - value) < 1e-3), what + ": engine " + value);
        Assert.True(Numbers(panel.baseModel.createPreset()).Any(v => Math.Abs(v - value) < 1e-3), what + ": model " + value);
        Assert.True(Numbers(Saved(panel.ProcessorID)).Any(v => Math.Abs(v - value) < 1e-3), what + ": saved " + value);
    }

    [Fact]
    public void EveryControlOfEveryPanelReachesEngineModelAndSavedPreset()
    {
        var host = Play.Start(Play.NewPrefs());
        var ids = Managers.CHM.createdGearList.Select(p => p.ProcessorID).ToList();
        // The scene creates 51 gears, which this test loads in seven rounds of at most eight.
        Assert.Equal(51, ids.Count);
        int slot = 1;
        // The slot alternates 1, 2, 1, … through 3 − slot, so each click picks a slot other than
        // the one just loaded.
        for (int start = 0; start < ids.Count; start += 8, slot = 3 - slot)
        {
            // A stored chain of up to eight gears in the slot, loaded by picking the slot.
            var slots = Enumerable.Range(0, 5).Select(i => new ListDict()).ToList();
            slots[slot].AddRange(ids.Skip(start).Take(8).Select(id => Managers.PRE.getGearById(id).createPreset()));
            PlayerPrefs.SetString("saved_preset", JsonConvert.SerializeObject(slots));
            host.Click(Host.Find("QuickPresets/" + slot));
            // The last round starts at 48 and loads 51 − 48 = 3 gears.
            Assert.Equal(Math.Min(8, ids.Count - start), Managers.CHM.activatedGearList.Count);

            foreach (var panel in Managers.CHM.activatedGearList.ToList())
            {
                // Tapping the icon puts the panel on screen, so drags and clicks reach its
                // controls.
                host.Click(panel.GearIcon.gameObject);
                int i = 0;
                // Public fields whose type derives from BaseProcessorController. i counts knobs
                // and sliders together and varies the drag target for each.
                foreach (var f in panel.GetType().GetFields().Where(f => typeof(BaseProcessorController).IsAssignableFrom(f.FieldType)))
                {
                    var what = panel.GetType().Name + "." + f.Name;
                    var ctl = (BaseProcessorController)f.GetValue(panel);
                    var at = ctl.transform.position;
                    switch (ctl)
                    {
                        case DPKnobController knob:
                            // The drop point is one unit from the knob's centre, at −60 + 17·i
                            // degrees clockwise from straight up (x from sin, y from cos). For
                            // example, i = 3 gives −9°, so successive knobs land at different
                            // values.
                            double angle = (-60 + 17 * i++) * Math.PI / 180;
                            float old = knob.Value;
                            host.Drag(knob.gameObject, at.x + (float)Math.Sin(angle), at.y + (float)Math.Cos(angle));
                            Assert.True(old != knob.Value, what + " unchanged " + old);
                            AssertReached(panel, knob.Value, what);
                            break;
                        case DPSliderController slider:
                            float before = slider.Value;
                            // A slider is dragged 0.3 + 0.1·i units above its own centre.
                            host.Drag(slider.gameObject, at.x, at.y + 0.3f + 0.1f * i++);
                            Assert.True(before != slider.Value, what + " unchanged " + before);
                            AssertReached(panel, slider.Value, what);
                            break;
                        case DPOnOffController onOff:
                            bool was = onOff.isActive;
                            host.Click(onOff.gameObject);
                            Assert.Equal(!was, onOff.isActive);
                            // The check is weak: some bool in the model and some bool in the saved
                            // preset must equal the new state.
                            var flags = panel.baseModel.createPreset().Values.OfType<bool>().ToList();
                            var savedFlags = Saved(panel.ProcessorID).Values.OfType<bool>().ToList();
                            Assert.True(flags.Contains(onOff.isActive) && savedFlags.Contains(onOff.isActive), what);
                            // Only the main switch recolours the chain icon, as enabled or
                            // disabled.
                            if (f.Name.ToLowerInvariant() == "onoffswitch")
                                Assert.Equal(onOff.isActive ? Managers.COLORS.CHAIN_ENABLE : Managers.COLORS.CHAIN_DISABLE, panel.GearIcon.GetComponent<SpriteRenderer>().color);
                            break;
                    }
                }
            }
        }
    }

    [Fact]
    public void KnobValueFollowsTheFingerAngleAndTheDeadZoneSnapsToTheNearerEnd()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        var knob = ((Gear_AmpStock)Managers.CHM.ViewActiveProcessor).knobTreble;
        var at = knob.transform.position;
        // The drop point is one unit from the knob at the given angle clockwise from straight up.
        System.Func<double, float> drag = degrees =>
        {
            double r = degrees * Math.PI / 180;
            host.Drag(knob.gameObject, at.x + (float)Math.Sin(r), at.y + (float)Math.Cos(r));
            return knob.Value;
        };

        // At 90° the value is (99 + 130) / 260 × 100 ≈ 88.08, and the engine getter reports the
        // same value.
        Assert.Equal((99f + 130f) / 260f * 100f, drag(90), 2);
        Assert.Equal(knob.Value, Managers.AUM.StockAmp_getTreble(), 3);
        // 172° and −172° both lie in the dead zone at the bottom and snap to the nearer end, 0 and
        // 100.
        Assert.Equal(0f, drag(172), 2);
        Assert.Equal(100f, drag(-172), 2);
    }

    /// <summary>A PlayerPrefs file as an earlier run left it: slot 0 holds these gears.</summary>
    static string PrefsWith(string slot0)
    {
        var prefs = Play.NewPrefs();
        // The file holds one key and tab-separated value per line: onboarding done, and
        // saved_preset holding slot0 and four empty slots.
        System.IO.File.WriteAllText(prefs, "is_onboarding_shown\t1\nsaved_preset\t[" + slot0 + ",[],[],[],[]]\n");
        return prefs;
    }

    /// <summary>
    /// A disabled five-band EQ with set band values and volume, then an enabled pitch shifter with
    /// mix 30.5 and shift 11.
    /// </summary>
    const string EqAndShifter = "[{\"id\":18,\"isEnabled\":false,\"band80\":10.0,\"band240\":20.0,\"band750\":30.0,\"band2200\":40.0,\"band6600\":60.0,\"volume\":70.0},"
        + "{\"id\":55,\"isEnabled\":true,\"mix\":30.5,\"shift\":11}]";

    [Fact]
    public void StoredPresetValuesShowOnTheControlsAndReachTheEngine()
    {
        Play.Start(PrefsWith(EqAndShifter));

        var eq = (Gear_Equalizer5BandPedal)Managers.CHM.activatedGearList[0];
        Assert.Equal(20f, eq.sliderBand240.Value);
        // A stored 60 puts the handle at 2.45 × 0.6 = 1.47.
        Assert.Equal(2.45f * 0.6f, eq.sliderBand6600.handle.localPosition.y, 3);
        Assert.False(eq.onOffSwitch.isActive);
        Assert.Equal(70f, Managers.AUM.Equalizer5BandPedal_getVolume());
        Assert.Equal(40f, Managers.AUM.Equalizer5BandPedal_getBand2200());
        // Because isEnabled is false, the engine reports 0.
        Assert.Equal(0, Managers.AUM.Equalizer5BandPedal_isEnabled());

        var shifter = (Gear_PitchShifterPedal)Managers.CHM.activatedGearList[1];
        Assert.Equal(30.5f, shifter.knobMix.Value);
        Assert.Equal("11", shifter.shiftController.tmShiftValue.text);
        Assert.Equal(11, Managers.AUM.PitchShifterPedal_getShift());
    }

    [Fact]
    public void PitchShiftStaysWithinItsBounds()
    {
        var host = Play.Start(PrefsWith(EqAndShifter));
        var shifter = (Gear_PitchShifterPedal)Managers.CHM.activatedGearList[1];
        var up = Host.Find("Gear_PitchShifterPedal/shiftController/ShiftUp");
        // Parked off screen until its icon is tapped.
        Assert.Contains("pointer: nothing there at ShiftUp", Play.Printed(() => host.Click(up)));
        host.Click(Host.Find("Icon_ID_PITCH_SHIFTER"));

        // From 11, the first up gives 12 and the second is held at 12.
        host.Click(up);
        host.Click(up);
        Assert.Equal(12, Managers.AUM.PitchShifterPedal_getShift());
        Assert.Equal("12", shifter.shiftController.tmShiftValue.text);

        var down = Host.Find("Gear_PitchShifterPedal/shiftController/ShiftDown");
        // 25 downs from 12 would reach −13, but the shift stays at −12 in the engine, the model
        // and the saved JSON.
        for (int i = 0; i < 25; i++) host.Click(down);
        Assert.Equal(-12, Managers.AUM.PitchShifterPedal_getShift());
        Assert.Equal(-12, shifter.model.shift);
        Assert.Contains("\"shift\":-12", PlayerPrefs.GetString("saved_preset"));
    }

    [Fact]
    public void LooperGoesThroughItsStatesWithTheCountdownBeforePlay()
    {
        // The waits of 4 s let the countdown after a press run out before the counter is shown
        // again.
        var output = Play.Run(Play.NewPrefs(), "", "wait 2", "click Icon_ID_SINGLE_LOOPER", "click Gear_SingleLooperPedal/stateSwitch", "click Gear_SingleLooperPedal/stateSwitch",
            "click Gear_SingleLooperPedal/stateSwitch", "show Gear_SingleLooperPedal/stateSwitch/counter", "wait 4", "show Gear_SingleLooperPedal/stateSwitch/counter",
            "click Gear_SingleLooperPedal/stateSwitch", "click Gear_SingleLooperPedal/stateSwitch", "click Gear_SingleLooperPedal/stateSwitch", "wait 4",
            "click Gear_SingleLooperPedal/stateSwitch/Reset", "quit");

        // A press during the countdown stops it: no play follows.
        var states = output.Split('\n').Where(l => l.StartsWith("engine: SingleLooperPedal.setLooperStateSwitch")).Select(l => l.Split('=')[1].Trim()).ToArray();
        // Each value is the text after '=' on a setLooperStateSwitch engine line, in printed
        // order.
        Assert.Equal(new[] { "0", "1", "2", "4", "3", "3", "0" }, states);
        // The counter is reported active during the countdown and inactive after it.
        Assert.Contains("counter active=True", output);
        Assert.Contains("counter active=False", output);
    }
}
