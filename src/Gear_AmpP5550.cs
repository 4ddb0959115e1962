/*
 * Binds seven UI knobs of an amp panel to native amp parameters reached through Managers.AUM, and
 * keeps a Gear_AmpP5550Model in step with them. A knob turn raises eventOnChangeValue with an
 * index and a value. setControllerValue casts the index to eAmpP5550_KnobTypes, and
 * SetKnobValuesToNative sends the value to the native setter and stores it in model. Loading a
 * preset or the defaults takes two passes: SetValuesToUIControllers moves the knobs, then
 * SetValuesToNative replays every value through the same knob path and sets the enabled flag last.
 * Start applies a stored preset only if baseModel is already assigned when it runs.
 */
using UnityEngine;

/// <summary>
/// The knobs send these indexes, so the order is fixed: 0 PreGain, 1 Low, 2 Mid, 3 High,
/// 4 PostGain, 5 Resonance, 6 Presence.
/// </summary>
public enum eAmpP5550_KnobTypes
{
    /// <summary>
    /// An index outside 0 to 6 still casts to this type but matches no case in the switches below,
    /// so it is ignored without error.
    /// </summary>
    PreGain,
    Low,
    Mid,
    High,
    PostGain,
    Resonance,
    Presence
}

/// <summary>
/// Scene component for the amp panel. The knob fields are wired in the Inspector, and Awake
/// dereferences each one, so a knob left unassigned throws NullReferenceException there.
/// </summary>
public class Gear_AmpP5550 : DPBaseProcessorUI
{
    // knobs
    public DPKnobController knobPreGain;
    public DPKnobController knobLow;
    public DPKnobController knobMid;
    public DPKnobController knobHigh;
    public DPKnobController knobPostGain;
    public DPKnobController knobResonance;
    public DPKnobController knobPresence;

    /// <summary>
    /// Working copy that every knob change writes into. It starts as a fresh instance. Start
    /// replaces it with baseModel when one exists, so later edits land in that same preset object.
    /// </summary>
    [HideInInspector]
    public Gear_AmpP5550Model model = new Gear_AmpP5550Model();

    // --------------------------------------------------------------------------------
    // Unity based Life cycle methods
    void Awake()
    {
        // Every knob shares one handler. The index the knob passes, not which knob raised the
        // event, picks the parameter.
        knobPreGain.eventOnChangeValue += setControllerValue;
        knobLow.eventOnChangeValue += setControllerValue;
        knobMid.eventOnChangeValue += setControllerValue;
        knobMid.eventOnChangeValue += setControllerValue;
        knobHigh.eventOnChangeValue += setControllerValue;
        knobPostGain.eventOnChangeValue += setControllerValue;
        knobResonance.eventOnChangeValue += setControllerValue;
        knobPresence.eventOnChangeValue += setControllerValue;

        RescaleProcessor(_tr);
    }

    void Start()
    {
        // With no baseModel nothing is loaded: the knobs keep their scene values and nothing is
        // sent to Managers.AUM here.
        if (baseModel != null)
        {
            // This is an explicit cast, so a baseModel of another model type throws
            // InvalidCastException here. applyPresetValues, by contrast, uses as and skips such a
            // model silently.
            model = (Gear_AmpP5550Model)baseModel;
            this.applyPresetValues(model);
        }
    }

    // --------------------------------------------------------------------------------
    // Connectors for UI controllers.

    public void Gear_AmpP5550_setEnabled(bool isEnabled) { Managers.AUM.P5550Amp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled)); }
    /// <summary>
    /// The get and is methods read back from the native side, not from model. No method in this
    /// class calls them.
    /// </summary>
    public bool Gear_AmpP5550_isEnabled() { return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.P5550Amp_isEnabled()); }

    /// <summary>
    /// Each setter forwards the value unchanged; no clamping or scaling happens in this class.
    /// </summary>
    public void    Gear_AmpP5550_setPreGain(float val) { Managers.AUM.P5550Amp_setPreGain(val); }
    public float   Gear_AmpP5550_getPreGain()          { return Managers.AUM.P5550Amp_getPreGain(); }

    public void    Gear_AmpP5550_setLow(float val)     { Managers.AUM.P5550Amp_setLow(val); }
    public float   Gear_AmpP5550_getLow()              { return Managers.AUM.P5550Amp_getLow(); }

    public void    Gear_AmpP5550_setMid(float val)     { Managers.AUM.P5550Amp_setMid(val); }
    public float   Gear_AmpP5550_getMid()              { return Managers.AUM.P5550Amp_getMid(); }

    public void    Gear_AmpP5550_setHigh(float val)    { Managers.AUM.P5550Amp_setHigh(val); }
    public float   Gear_AmpP5550_getHigh()             { return Managers.AUM.P5550Amp_getHigh(); }

    public void    Gear_AmpP5550_setPostGain(float val){ Managers.AUM.P5550Amp_setPostGain(val); }
    public float   Gear_AmpP5550_getPostGain()         { return Managers.AUM.P5550Amp_getPostGain(); }

    public void    Gear_AmpP5550_setResonance(float val){ Managers.AUM.P5550Amp_setResonance(val); }
    public float   Gear_AmpP5550_getResonance()         { return Managers.AUM.P5550Amp_getResonance(); }

    public void    Gear_AmpP5550_setPresence(float val){ Managers.AUM.P5550Amp_setPresence(val); }
    public float   Gear_AmpP5550_getPresence()         { return Managers.AUM.P5550Amp_getPresence(); }

    // --------------------------------------------------------------------------------
    // Knob values wrting and recalling methods - UI - Controllers
    // Writes the values to the knobs.
    public void SetKnobValuesToController(eAmpP5550_KnobTypes knobType, float val)
    {
        // Only the knob's stored Value and its drawn position change here; nothing goes to the
        // native side or into model. The position is drawn from knob.Value read back after
        // assignment, so the display shows whatever that property holds.
        switch (knobType)
        {
            case eAmpP5550_KnobTypes.PreGain:
                knobPreGain.Value = val;
                knobPreGain.setValueToKnobUI(knobPreGain.Value);
                break;

            case eAmpP5550_KnobTypes.Low:
                knobLow.Value = val;
                knobLow.setValueToKnobUI(knobLow.Value);
                break;

            case eAmpP5550_KnobTypes.Mid:
                knobMid.Value = val;
                knobMid.setValueToKnobUI(knobMid.Value);
                break;

            case eAmpP5550_KnobTypes.High:
                knobHigh.Value = val;
                knobHigh.setValueToKnobUI(knobHigh.Value);
                break;

            case eAmpP5550_KnobTypes.PostGain:
                knobPostGain.Value = val;
                knobPostGain.setValueToKnobUI(knobPostGain.Value);
                break;

            case eAmpP5550_KnobTypes.Resonance:
                knobResonance.Value = val;
                knobResonance.setValueToKnobUI(knobResonance.Value);
                break;

            case eAmpP5550_KnobTypes.Presence:
                knobPresence.Value = val;
                knobPresence.setValueToKnobUI(knobPresence.Value);
                break;
        }
    }

    // --------------------------------------------------------------------------------
    // Knob values wrting and recalling methods - 'long' to 'getter||setter to Pod'

    // Writes the values to Pod.
    public void SetKnobValuesToNative(eAmpP5550_KnobTypes knobType, float val)
    {
        // The native call comes first and the model field second, so model mirrors the last value
        // sent. For example, PreGain with 0.7 calls Gear_AmpP5550_setPreGain(0.7) and then sets
        // model.preGain to 0.7.
        switch (knobType)
        {
            case eAmpP5550_KnobTypes.PreGain:
                Gear_AmpP5550_setPreGain(val);
                model.preGain = val;
                break;

            case eAmpP5550_KnobTypes.Low:
                Gear_AmpP5550_setLow(val);
                model.low = val;
                break;

            case eAmpP5550_KnobTypes.Mid:
                Gear_AmpP5550_setMid(val);
                model.mid = val;
                break;

            case eAmpP5550_KnobTypes.High:
                Gear_AmpP5550_setHigh(val);
                model.high = val;
                break;

            case eAmpP5550_KnobTypes.PostGain:
                Gear_AmpP5550_setPostGain(val);
                model.postGain = val;
                break;

            case eAmpP5550_KnobTypes.Resonance:
                Gear_AmpP5550_setResonance(val);
                model.resonance = val;
                break;

            case eAmpP5550_KnobTypes.Presence:
                Gear_AmpP5550_setPresence(val);
                model.presence = val;
                break;
        }
    }

    // writes the various preset values to the controllers and sets the values to POD.
    public override void applyPresetValues<T>(T mod)
    {
        base.applyPresetValues(model);
        // A mod of another type is skipped silently. For a matching model, the knobs are moved
        // before the values are sent to native.
        Gear_AmpP5550Model m = mod as Gear_AmpP5550Model;
        if (m != null)
        {
            this.SetValuesToUIControllers(m);
            this.SetValuesToNative(m);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues<T>(model);
        var dm = new Gear_AmpP5550Model();
        // Only baseModel is pointed at dm; the model field keeps its current object. The native
        // pass below copies dm's values into that object through setControllerValue.
        baseModel = dm;
        this.SetValuesToUIControllers(dm);
        this.SetValuesToNative(dm);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        var mod = model as Gear_AmpP5550Model;
        if (mod == null)
            return;

        // Each call also copies the value into model.
        setControllerValue((int)eAmpP5550_KnobTypes.PreGain, mod.preGain);
        setControllerValue((int)eAmpP5550_KnobTypes.Low, mod.low);
        setControllerValue((int)eAmpP5550_KnobTypes.Mid, mod.mid);
        setControllerValue((int)eAmpP5550_KnobTypes.High, mod.high);
        setControllerValue((int)eAmpP5550_KnobTypes.PostGain, mod.postGain);
        setControllerValue((int)eAmpP5550_KnobTypes.Resonance, mod.resonance);
        setControllerValue((int)eAmpP5550_KnobTypes.Presence, mod.presence);
        // The enabled flag is sent after all seven parameters. It does not go through the knob
        // path, so model.isEnabled is not rewritten here.
        Gear_AmpP5550_setEnabled(mod.isEnabled);
    }

    // -----------------------------
    public override void SetValuesToUIControllers<T>(T model)
    {
        // Only the knobs move here; model and the native side stay as they are. That is why
        // applyPresetValues follows this call with SetValuesToNative.
        base.SetValuesToUIControllers(model);
        var mod = model as Gear_AmpP5550Model;
        if (mod == null)
            return;

        SetKnobValuesToController(eAmpP5550_KnobTypes.PreGain, mod.preGain);
        SetKnobValuesToController(eAmpP5550_KnobTypes.Low, mod.low);
        SetKnobValuesToController(eAmpP5550_KnobTypes.Mid, mod.mid);
        SetKnobValuesToController(eAmpP5550_KnobTypes.High, mod.high);
        SetKnobValuesToController(eAmpP5550_KnobTypes.PostGain, mod.postGain);
        SetKnobValuesToController(eAmpP5550_KnobTypes.Resonance, mod.resonance);
        SetKnobValuesToController(eAmpP5550_KnobTypes.Presence, mod.presence);
    }

    // -----------------------------
    private void setControllerValue(int knobToEnum, float val)
    {
        // Knob events and SetValuesToNative both enter here. For example, index 6 becomes
        // Presence, which calls Gear_AmpP5550_setPresence and sets model.presence.
        eAmpP5550_KnobTypes knobtype = (eAmpP5550_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knobtype, val);
    }
}
