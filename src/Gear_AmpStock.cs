/*
 * Ties five knobs of an amp panel to native amp parameters through Managers.AUM and keeps a
 * Gear_AmpStockModel in step. A knob event's index is cast to eAmpStock_KnobTypes in
 * setControllerValue. SetKnobValuesToNative then calls the matching native setter and records the
 * value in model. Presets and defaults set the knobs first, then push every value through the same
 * knob path, and send the enabled flag last. Start applies baseModel only when it is present.
 */
using UnityEngine;

/// <summary>
/// The knobs send these indexes, so the order is fixed: 0 Preamp, 1 Treble, 2 Middle,
/// 3 Bass, 4 Master.
/// </summary>
public enum eAmpStock_KnobTypes
{
    /// <summary>
    /// Treble is 1 and Bass is 3 here, so the index order differs from the other amp panels. Each
    /// knob must send the number listed above.
    /// </summary>
    Preamp,
    Treble,
    Middle,
    Bass,
    Master
}

/// <summary>
/// Awake dereferences all five knob fields, so each one must be assigned in the Inspector.
/// </summary>
public class Gear_AmpStock : DPBaseProcessorUI
{
    // knobs
    public DPKnobController knobPreamp;
    public DPKnobController knobTreble;
    public DPKnobController knobMid;
    public DPKnobController knobBass;
    public DPKnobController knobMaster;

    /// <summary>
    /// Receives every knob change. Start replaces it with baseModel when present, which makes later
    /// edits land in the stored preset.
    /// </summary>
    [HideInInspector]
    public Gear_AmpStockModel model = new Gear_AmpStockModel();

    // --------------------------------------------------------------------------------
    // Unity based Life cycle methods
    void Awake()
    {
        // Each knob is distinguished in the shared handler only by the index it sends.
        knobPreamp.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobMid.eventOnChangeValue += setControllerValue;
        knobBass.eventOnChangeValue += setControllerValue;
        knobMaster.eventOnChangeValue += setControllerValue;

        RescaleProcessor(_tr);
    }

    void Start()
    {
        // With no baseModel, nothing is applied, and the knobs stay at their scene positions.
        if (baseModel != null)
        {
            // Throws InvalidCastException if baseModel is some other model type.
            model = (Gear_AmpStockModel)baseModel;
            this.applyPresetValues(model);
        }
    }

    // --------------------------------------------------------------------------------
    // Connectors for UI controllers.

    public void Gear_AmpStock_setEnabled(bool isEnabled) { Managers.AUM.StockAmp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled)); }
    /// <summary>
    /// These read native state directly. This class never calls them, and model is not involved.
    /// </summary>
    public bool Gear_AmpStock_isEnabled() { return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.StockAmp_isEnabled()); }

    /// <summary>
    /// The value goes to Managers.AUM unchanged; no clamping happens here.
    /// </summary>
    public void    Gear_AmpStock_setPreamp(float val)   { Managers.AUM.StockAmp_setPreamp(val); }
    public float   Gear_AmpStock_getPreamp()            { return Managers.AUM.StockAmp_getPreamp(); }

    public void    Gear_AmpStock_setTreble(float val)   { Managers.AUM.StockAmp_setTreble(val); }
    public float   Gear_AmpStock_getTreble()            { return Managers.AUM.StockAmp_getTreble(); }

    public void    Gear_AmpStock_setMid(float val)      { Managers.AUM.StockAmp_setMid(val); }
    public float   Gear_AmpStock_getMid()               { return Managers.AUM.StockAmp_getMid(); }

    public void    Gear_AmpStock_setBass(float val)     { Managers.AUM.StockAmp_setBass(val); }
    public float   Gear_AmpStock_getBass()              { return Managers.AUM.StockAmp_getBass(); }

    public void    Gear_AmpStock_setMaster(float val)   { Managers.AUM.StockAmp_setMaster(val); }
    public float   Gear_AmpStock_getMaster()            { return Managers.AUM.StockAmp_getMaster(); }

    // --------------------------------------------------------------------------------
    // Knob values wrting and recalling methods - UI - Controllers
    // Writes the values to the knobs.
    public void SetKnobValuesToController(eAmpStock_KnobTypes knobType, float val)
    {
        // Unlike the other amp panels, each knob here is redrawn from val itself rather than from
        // knob.Value read back. This path touches neither model nor native.
        switch (knobType)
        {
            case eAmpStock_KnobTypes.Preamp:
                knobPreamp.Value = val;
                knobPreamp.setValueToKnobUI(val);
                break;

            case eAmpStock_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(val);
                break;

            case eAmpStock_KnobTypes.Middle:
                knobMid.Value = val;
                knobMid.setValueToKnobUI(val);
                break;

            case eAmpStock_KnobTypes.Treble:
                knobTreble.Value = val;
                knobTreble.setValueToKnobUI(val);
                break;

            case eAmpStock_KnobTypes.Master:
                knobMaster.Value = val;
                knobMaster.setValueToKnobUI(val);
                break;

        }
    }

    // --------------------------------------------------------------------------------
    // Knob values wrting and recalling methods - 'long' to 'getter||setter to Pod'

    // Writes the values to Pod.
    public void SetKnobValuesToNative(eAmpStock_KnobTypes knobType, float val)
    {
        // The native call comes before the model field. Preamp is stored in model.preAmp, and
        // Middle in model.mid.
        switch (knobType)
        {
            case eAmpStock_KnobTypes.Preamp:
                Gear_AmpStock_setPreamp(val);
                model.preAmp = val;
                break;

            case eAmpStock_KnobTypes.Bass:
                Gear_AmpStock_setBass(val);
                model.bass = val;
                break;

            case eAmpStock_KnobTypes.Middle:
                Gear_AmpStock_setMid(val);
                model.mid = val;
                break;

            case eAmpStock_KnobTypes.Treble:
                Gear_AmpStock_setTreble(val);
                model.treble = val;
                break;

            case eAmpStock_KnobTypes.Master:
                Gear_AmpStock_setMaster(val);
                model.master = val;
                break;
        }
    }

    // writes the various preset values to the controllers and sets the values to POD.
    public override void applyPresetValues<T>(T mod)
    {
        base.applyPresetValues(model);
        // A model of the wrong type is skipped; otherwise the knobs are set before the values go
        // to native.
        Gear_AmpStockModel m = mod as Gear_AmpStockModel;
        if (m != null)
        {
            this.SetValuesToUIControllers(m);
            this.SetValuesToNative(m);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues<T>(model);
        var dm = new Gear_AmpStockModel();
        // Only baseModel becomes dm; the model field keeps its existing object. The native pass
        // below writes dm's values into that object through setControllerValue.
        baseModel = dm;
        this.SetValuesToUIControllers(dm);
        this.SetValuesToNative(dm);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        var mod = model as Gear_AmpStockModel;
        if (mod == null)
            return;

        // Sent in the order listed here, not in enum order. Each call still reaches the native
        // setter chosen by its index.
        setControllerValue((int)eAmpStock_KnobTypes.Preamp, mod.preAmp);
        setControllerValue((int)eAmpStock_KnobTypes.Bass, mod.bass);
        setControllerValue((int)eAmpStock_KnobTypes.Middle, mod.mid);
        setControllerValue((int)eAmpStock_KnobTypes.Treble, mod.treble);
        setControllerValue((int)eAmpStock_KnobTypes.Master, mod.master);
        // The enabled flag is set last and directly, so model.isEnabled is not rewritten.
        Gear_AmpStock_setEnabled(mod.isEnabled);
    }

    // -----------------------------
    public override void SetValuesToUIControllers<T>(T model)
    {
        // Moves only the knobs. applyPresetValues relies on the SetValuesToNative call that
        // follows to update native.
        base.SetValuesToUIControllers(model);
        var mod = model as Gear_AmpStockModel;
        if (mod == null)
            return;

        SetKnobValuesToController(eAmpStock_KnobTypes.Preamp, mod.preAmp);
        SetKnobValuesToController(eAmpStock_KnobTypes.Bass, mod.bass);
        SetKnobValuesToController(eAmpStock_KnobTypes.Middle, mod.mid);
        SetKnobValuesToController(eAmpStock_KnobTypes.Treble, mod.treble);
        SetKnobValuesToController(eAmpStock_KnobTypes.Master, mod.master);
    }

    // -----------------------------
    private void setControllerValue(int knobToEnum, float val)
    {
        // For example, index 3 becomes Bass, which calls Gear_AmpStock_setBass and sets
        // model.bass. Any index above 4 matches no case.
        eAmpStock_KnobTypes knobtype = (eAmpStock_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knobtype, val);
    }
}
