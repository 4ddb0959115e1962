/*
 * Links six knobs of an amp panel to native amp parameters through Managers.AUM and keeps a
 * Gear_AmpSLO100Model updated with each change. Each knob event's index becomes an
 * eAmpSLO100_KnobTypes value in setControllerValue, and SetKnobValuesToNative sends the value to
 * the native setter and stores it in model. A preset or defaults load sets the knob visuals first,
 * then sends every value through the same path, and finally sets the enabled flag. Start needs
 * baseModel assigned before it runs to load a preset.
 */
using UnityEngine;

/// <summary>
/// The knobs send these indexes, so the order is fixed: 0 Gain, 1 Bass, 2 Middle,
/// 3 Treble, 4 Presence, 5 Volume.
/// </summary>
public enum eAmpSLO100_KnobTypes
{
    /// <summary>
    /// Presence is 4 and Volume is 5 here, the reverse of the Recto panel's order. The knob wiring
    /// must send these numbers.
    /// </summary>
    Gain,
    Bass,
    Middle,
    Treble,
    Presence,
    Volume
}

/// <summary>
/// The knob fields come from the Inspector. Awake subscribes to each one without a null check, so a
/// missing reference fails there.
/// </summary>
public class Gear_AmpSLO100 : DPBaseProcessorUI
{
    // knobs
    public DPKnobController knobGain;
    public DPKnobController knobBass;
    public DPKnobController knobMiddle;
    public DPKnobController knobTreble;
    public DPKnobController knobPresence;
    public DPKnobController knobVolume;

    /// <summary>
    /// The target of every knob write. After Start it is the same object as baseModel, provided one
    /// was set.
    /// </summary>
    [HideInInspector]
    public Gear_AmpSLO100Model model = new Gear_AmpSLO100Model();

    // --------------------------------------------------------------------------------
    // Unity based Life cycle methods
    void Awake()
    {
        // One handler serves all six knobs; the index each knob sends selects the parameter.
        knobGain.eventOnChangeValue += setControllerValue;
        knobBass.eventOnChangeValue += setControllerValue;
        knobMiddle.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobPresence.eventOnChangeValue += setControllerValue;
        knobVolume.eventOnChangeValue += setControllerValue;

        RescaleProcessor(_tr);
    }

    void Start()
    {
        // When baseModel is null, nothing is sent to native and the knobs keep their scene values.
        if (baseModel != null)
        {
            // An explicit cast, so a baseModel of another model type throws InvalidCastException
            // instead of being skipped.
            model = (Gear_AmpSLO100Model)baseModel;
            this.applyPresetValues(model);
        }
    }

    // --------------------------------------------------------------------------------
    // Connectors for UI controllers.

    public void Gear_AmpSLO100_setEnabled(bool isEnabled) { Managers.AUM.Slo100Amp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled)); }
    /// <summary>
    /// These read the native state, not model, and no code in this class uses them.
    /// </summary>
    public bool Gear_AmpSLO100_isEnabled() { return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.Slo100Amp_isEnabled()); }

    /// <summary>
    /// The value passes to Managers.AUM as given; this class does no range check.
    /// </summary>
    public void    Gear_AmpSLO100_setGain(float val)     { Managers.AUM.Slo100Amp_setGain(val); }
    public float   Gear_AmpSLO100_getGain()              { return Managers.AUM.Slo100Amp_getGain(); }

    public void    Gear_AmpSLO100_setBass(float val)     { Managers.AUM.Slo100Amp_setBass(val); }
    public float   Gear_AmpSLO100_getBass()              { return Managers.AUM.Slo100Amp_getBass(); }

    public void    Gear_AmpSLO100_setMiddle(float val)   { Managers.AUM.Slo100Amp_setMiddle(val); }
    public float   Gear_AmpSLO100_getMiddle()            { return Managers.AUM.Slo100Amp_getMiddle(); }

    public void    Gear_AmpSLO100_setTreble(float val)   { Managers.AUM.Slo100Amp_setTreble(val); }
    public float   Gear_AmpSLO100_getTreble()            { return Managers.AUM.Slo100Amp_getTreble(); }

    public void    Gear_AmpSLO100_setPresence(float val) { Managers.AUM.Slo100Amp_setPresence(val); }
    public float   Gear_AmpSLO100_getPresence()          { return Managers.AUM.Slo100Amp_getPresence(); }

    public void    Gear_AmpSLO100_setVolume(float val)   { Managers.AUM.Slo100Amp_setVolume(val); }
    public float   Gear_AmpSLO100_getVolume()            { return Managers.AUM.Slo100Amp_getVolume(); }

    // --------------------------------------------------------------------------------
    // Knob values wrting and recalling methods - UI - Controllers
    // Writes the values to the knobs.
    public void SetKnobValuesToController(eAmpSLO100_KnobTypes knobType, float val)
    {
        // Case order does not matter in the switch. Volume and Presence appear swapped relative to
        // the enum, but each case still matches its own knob.
        switch (knobType)
        {
            case eAmpSLO100_KnobTypes.Gain:
                knobGain.Value = val;
                knobGain.setValueToKnobUI(knobGain.Value);
                break;

            case eAmpSLO100_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(knobBass.Value);
                break;

            case eAmpSLO100_KnobTypes.Middle:
                knobMiddle.Value = val;
                knobMiddle.setValueToKnobUI(knobMiddle.Value);
                break;

            case eAmpSLO100_KnobTypes.Treble:
                knobTreble.Value = val;
                knobTreble.setValueToKnobUI(knobTreble.Value);
                break;

            case eAmpSLO100_KnobTypes.Volume:
                knobVolume.Value = val;
                knobVolume.setValueToKnobUI(knobVolume.Value);
                break;

            case eAmpSLO100_KnobTypes.Presence:
                knobPresence.Value = val;
                knobPresence.setValueToKnobUI(knobPresence.Value);
                break;

        }
    }

    // --------------------------------------------------------------------------------
    // Knob values wrting and recalling methods - 'long' to 'getter||setter to Pod'

    // Writes the values to Pod.
    public void SetKnobValuesToNative(eAmpSLO100_KnobTypes knobType, float val)
    {
        // The native setter runs before the model write, so model holds the last value sent. For
        // example, Middle 0.4 calls Gear_AmpSLO100_setMiddle(0.4) and sets model.mid to 0.4.
        switch (knobType)
        {
            case eAmpSLO100_KnobTypes.Gain:
                Gear_AmpSLO100_setGain(val);
                model.gain = val;
                break;

            case eAmpSLO100_KnobTypes.Bass:
                Gear_AmpSLO100_setBass(val);
                model.bass = val;
                break;

            case eAmpSLO100_KnobTypes.Middle:
                Gear_AmpSLO100_setMiddle(val);
                model.mid = val;
                break;

            case eAmpSLO100_KnobTypes.Treble:
                Gear_AmpSLO100_setTreble(val);
                model.treble = val;
                break;

            case eAmpSLO100_KnobTypes.Volume:
                Gear_AmpSLO100_setVolume(val);
                model.volume = val;
                break;

            case eAmpSLO100_KnobTypes.Presence:
                Gear_AmpSLO100_setPresence(val);
                model.presence = val;
                break;
        }
    }

    // writes the various preset values to the controllers and sets the values to POD.
    public override void applyPresetValues<T>(T mod)
    {
        base.applyPresetValues(model);
        // Any model of another type falls through without effect. A matching model is applied to
        // the knobs first, then to native.
        Gear_AmpSLO100Model m = mod as Gear_AmpSLO100Model;
        if (m != null)
        {
            this.SetValuesToUIControllers(m);
            this.SetValuesToNative(m);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues<T>(model);
        var dm = new Gear_AmpSLO100Model();
        // model is reassigned too, so knob edits after a reset go to dm.
        baseModel = this.model = dm;
        // The knobs are drawn from dm's defaults, and the native pass then sends them and writes
        // them back into dm.
        this.SetValuesToUIControllers(dm);
        this.SetValuesToNative(dm);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        var mod = model as Gear_AmpSLO100Model;
        if (mod == null)
            return;

        // Values are sent in enum order, so Presence (index 4) is sent before Volume (index 5).
        setControllerValue((int)eAmpSLO100_KnobTypes.Gain, mod.gain);
        setControllerValue((int)eAmpSLO100_KnobTypes.Bass, mod.bass);
        setControllerValue((int)eAmpSLO100_KnobTypes.Middle, mod.mid);
        setControllerValue((int)eAmpSLO100_KnobTypes.Treble, mod.treble);
        setControllerValue((int)eAmpSLO100_KnobTypes.Presence, mod.presence);
        setControllerValue((int)eAmpSLO100_KnobTypes.Volume, mod.volume);
        // isEnabled goes straight to the native setter, outside the knob path, so no model field
        // is rewritten for it.
        Gear_AmpSLO100_setEnabled(mod.isEnabled);
    }

    // -----------------------------
    public override void SetValuesToUIControllers<T>(T model)
    {
        // Only the knob visuals and values change; the native values are sent separately by
        // SetValuesToNative.
        base.SetValuesToUIControllers(model);
        var mod = model as Gear_AmpSLO100Model;
        if (mod == null)
            return;

        SetKnobValuesToController(eAmpSLO100_KnobTypes.Gain, mod.gain);
        SetKnobValuesToController(eAmpSLO100_KnobTypes.Bass, mod.bass);
        SetKnobValuesToController(eAmpSLO100_KnobTypes.Middle, mod.mid);
        SetKnobValuesToController(eAmpSLO100_KnobTypes.Treble, mod.treble);
        SetKnobValuesToController(eAmpSLO100_KnobTypes.Presence, mod.presence);
        SetKnobValuesToController(eAmpSLO100_KnobTypes.Volume, mod.volume);
    }

    // -----------------------------
    private void setControllerValue(int knobToEnum, float val)
    {
        // For example, index 4 becomes Presence and reaches Gear_AmpSLO100_setPresence. Indexes
        // outside 0 to 5 match no case and are dropped.
        eAmpSLO100_KnobTypes knobtype = (eAmpSLO100_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knobtype, val);
    }
}
