/*
 * Connects six knobs of an amp panel to native amp parameters through Managers.AUM and mirrors
 * each change into a Gear_AmpRectoModel. Knob events carry an index that setControllerValue turns
 * into eAmpRecto_KnobTypes; SetKnobValuesToNative then calls the matching native setter and writes
 * the model field. Presets and defaults first position the knobs with SetValuesToUIControllers,
 * then push every value through that same knob path in SetValuesToNative, ending with the enabled
 * flag. Start loads baseModel only if it was assigned beforehand.
 */
using UnityEngine;

/// <summary>
/// The knobs send these indexes, so the order is fixed: 0 Gain, 1 Bass, 2 Middle,
/// 3 Treble, 4 Volume, 5 Presence.
/// </summary>
public enum eAmpRecto_KnobTypes
{
    /// <summary>
    /// Here Volume is 4 and Presence is 5, the reverse of eAmpSLO100_KnobTypes, so knob indexes
    /// cannot be shared between those two panels.
    /// </summary>
    Gain,
    Bass,
    Middle,
    Treble,
    Volume,
    Presence
}

/// <summary>
/// Awake uses every knob field without a null check, so each one must be assigned in the Inspector.
/// </summary>
public class Gear_AmpRecto : DPBaseProcessorUI
{
    // knobs
    public DPKnobController knobGain;
    public DPKnobController knobBass;
    public DPKnobController knobMiddle;
    public DPKnobController knobTreble;
    public DPKnobController knobVolume;
    public DPKnobController knobPresence;

    /// <summary>
    /// Knob changes are written here. Start swaps in baseModel when present, so from then on edits
    /// update the stored preset object directly.
    /// </summary>
    [HideInInspector]
    public Gear_AmpRectoModel model = new Gear_AmpRectoModel();

    // --------------------------------------------------------------------------------
    // Unity based Life cycle methods
    void Awake()
    {
        // All six knobs feed one handler, which tells them apart only by the index each knob
        // sends.
        knobGain.eventOnChangeValue += setControllerValue;
        knobBass.eventOnChangeValue += setControllerValue;
        knobMiddle.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobVolume.eventOnChangeValue += setControllerValue;
        knobPresence.eventOnChangeValue += setControllerValue;

        RescaleProcessor(_tr);
    }

    void Start()
    {
        // Without a baseModel, Start applies nothing, and the knobs stay at their scene values.
        if (baseModel != null)
        {
            // The cast throws InvalidCastException if baseModel holds a different model type.
            model = (Gear_AmpRectoModel)baseModel;
            this.applyPresetValues(model);
        }
    }

    // --------------------------------------------------------------------------------
    // Connectors for UI controllers.

    public void Gear_AmpRecto_setEnabled(bool isEnabled) { Managers.AUM.RectoAmp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled)); }
    /// <summary>
    /// These readers query the native side directly; model is not consulted, and this class never
    /// calls them.
    /// </summary>
    public bool Gear_AmpRecto_isEnabled() { return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.RectoAmp_isEnabled()); }

    /// <summary>
    /// Thin forwarders: the value reaches Managers.AUM unchanged, with no range check in this
    /// class.
    /// </summary>
    public void    Gear_AmpRecto_setGain(float val)     { Managers.AUM.RectoAmp_setGain(val); }
    public float   Gear_AmpRecto_getGain()              { return Managers.AUM.RectoAmp_getGain(); }

    public void    Gear_AmpRecto_setBass(float val)     { Managers.AUM.RectoAmp_setBass(val); }
    public float   Gear_AmpRecto_getBass()              { return Managers.AUM.RectoAmp_getBass(); }

    public void    Gear_AmpRecto_setMiddle(float val)   { Managers.AUM.RectoAmp_setMiddle(val); }
    public float   Gear_AmpRecto_getMiddle()            { return Managers.AUM.RectoAmp_getMiddle(); }

    public void    Gear_AmpRecto_setTreble(float val)   { Managers.AUM.RectoAmp_setTreble(val); }
    public float   Gear_AmpRecto_getTreble()            { return Managers.AUM.RectoAmp_getTreble(); }

    public void    Gear_AmpRecto_setVolume(float val)   { Managers.AUM.RectoAmp_setVolume(val); }
    public float   Gear_AmpRecto_getVolume()            { return Managers.AUM.RectoAmp_getVolume(); }

    public void    Gear_AmpRecto_setPresence(float val) { Managers.AUM.RectoAmp_setPresence(val); }
    public float   Gear_AmpRecto_getPresence()          { return Managers.AUM.RectoAmp_getPresence(); }

    // --------------------------------------------------------------------------------
    // Knob values wrting and recalling methods - UI - Controllers
    // Writes the values to the knobs.
    public void SetKnobValuesToController(eAmpRecto_KnobTypes knobType, float val)
    {
        // Sets the knob's Value and redraws it from the value read back. No native call and no
        // model write happen on this path.
        switch (knobType)
        {
            case eAmpRecto_KnobTypes.Gain:
                knobGain.Value = val;
                knobGain.setValueToKnobUI(knobGain.Value);
                break;

            case eAmpRecto_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(knobBass.Value);
                break;

            case eAmpRecto_KnobTypes.Middle:
                knobMiddle.Value = val;
                knobMiddle.setValueToKnobUI(knobMiddle.Value);
                break;

            case eAmpRecto_KnobTypes.Treble:
                knobTreble.Value = val;
                knobTreble.setValueToKnobUI(knobTreble.Value);
                break;

            case eAmpRecto_KnobTypes.Volume:
                knobVolume.Value = val;
                knobVolume.setValueToKnobUI(knobVolume.Value);
                break;

            case eAmpRecto_KnobTypes.Presence:
                knobPresence.Value = val;
                knobPresence.setValueToKnobUI(knobPresence.Value);
                break;
        }
    }

    // --------------------------------------------------------------------------------
    // Knob values wrting and recalling methods - 'long' to 'getter||setter to Pod'

    // Writes the values to Pod.
    public void SetKnobValuesToNative(eAmpRecto_KnobTypes knobType, float val)
    {
        // Each case calls the native setter first and then the model field. Middle is stored in
        // model.mid, whose name differs from the enum's.
        switch (knobType)
        {
            case eAmpRecto_KnobTypes.Gain:
                Gear_AmpRecto_setGain(val);
                model.gain = val;
                break;

            case eAmpRecto_KnobTypes.Bass:
                Gear_AmpRecto_setBass(val);
                model.bass = val;
                break;

            case eAmpRecto_KnobTypes.Middle:
                Gear_AmpRecto_setMiddle(val);
                model.mid = val;
                break;

            case eAmpRecto_KnobTypes.Treble:
                Gear_AmpRecto_setTreble(val);
                model.treble = val;
                break;

            case eAmpRecto_KnobTypes.Volume:
                Gear_AmpRecto_setVolume(val);
                model.volume = val;
                break;

            case eAmpRecto_KnobTypes.Presence:
                Gear_AmpRecto_setPresence(val);
                model.presence = val;
                break;

        }
    }

    // writes the various preset values to the controllers and sets the values to POD.
    public override void applyPresetValues<T>(T mod)
    {
        base.applyPresetValues(model);
        // A model of the wrong type is ignored. Otherwise the UI pass runs, and then the native
        // pass.
        Gear_AmpRectoModel m = mod as Gear_AmpRectoModel;
        if (m != null)
        {
            this.SetValuesToUIControllers(m);
            this.SetValuesToNative(m);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues<T>(model);
        var dm = new Gear_AmpRectoModel();
        // baseModel and model both become dm, so later knob edits reach the stored preset.
        baseModel = this.model = dm;
        // The knobs are set from dm first; the native pass then sends the same defaults and
        // rewrites them into dm through setControllerValue.
        this.SetValuesToUIControllers(dm);
        this.SetValuesToNative(dm);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        var mod = model as Gear_AmpRectoModel;
        if (mod == null)
            return;

        // Values are sent in enum order. For example, mod.gain goes in as index 0, becomes Gain,
        // and reaches Gear_AmpRecto_setGain.
        setControllerValue((int)eAmpRecto_KnobTypes.Gain, mod.gain);
        setControllerValue((int)eAmpRecto_KnobTypes.Bass, mod.bass);
        setControllerValue((int)eAmpRecto_KnobTypes.Middle, mod.mid);
        setControllerValue((int)eAmpRecto_KnobTypes.Treble, mod.treble);
        setControllerValue((int)eAmpRecto_KnobTypes.Volume, mod.volume);
        setControllerValue((int)eAmpRecto_KnobTypes.Presence, mod.presence);
        // The enabled flag bypasses setControllerValue, so the model keeps its own isEnabled
        // untouched.
        Gear_AmpRecto_setEnabled(mod.isEnabled);
    }

    // -----------------------------
    public override void SetValuesToUIControllers<T>(T model)
    {
        // Moves the knobs only. The native side is updated by the SetValuesToNative call that
        // applyPresetValues makes next.
        base.SetValuesToUIControllers(model);
        var mod = model as Gear_AmpRectoModel;
        if (mod == null)
            return;

        SetKnobValuesToController(eAmpRecto_KnobTypes.Gain, mod.gain);
        SetKnobValuesToController(eAmpRecto_KnobTypes.Bass, mod.bass);
        SetKnobValuesToController(eAmpRecto_KnobTypes.Middle, mod.mid);
        SetKnobValuesToController(eAmpRecto_KnobTypes.Treble, mod.treble);
        SetKnobValuesToController(eAmpRecto_KnobTypes.Volume, mod.volume);
        SetKnobValuesToController(eAmpRecto_KnobTypes.Presence, mod.presence);
    }

    // -----------------------------
    private void setControllerValue(int knobToEnum, float val)
    {
        // An index of 5 becomes Presence and ends in Gear_AmpRecto_setPresence and model.presence.
        // An index above 5 matches no case and does nothing.
        eAmpRecto_KnobTypes knobtype = (eAmpRecto_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knobtype, val);
    }
}
