/*
 * Keeps the Bassboy amp panel's six knobs, its model and the native engine on Managers.AUM in
 * step. The engine functions it calls use a different name prefix from this class, which matters
 * when tracing the native side. When a knob changes, its event int is cast to
 * eAmpBassboy_KnobTypes, and the value goes to the engine and into the model field. On a preset or
 * default load, the knobs are positioned first. Every value is then replayed through the knob
 * handler so the engine and model follow. Both halves of a load also set the enabled flag.
 */
using UnityEngine;

/// <summary>
/// The order is fixed by the cast in setControllerValue: NormalVolume 0, BrightVolume 1, BassVolume
/// 2, MiddleVolume 3, PresenceVolume 4, TrebleVolume 5. Inserting or moving a member remaps every
/// knob after it.
/// </summary>
public enum eAmpBassboy_KnobTypes
{
    NormalVolume,
    BrightVolume,
    BassVolume,
    MiddleVolume,
    PresenceVolume,
    TrebleVolume
}

public class Gear_AmpBassboy : DPBaseProcessorUI
{
    //main knobs
    public DPKnobController knobNormalVolume;
    public DPKnobController knobBrightVolume;
    public DPKnobController knobBassVolume;
    public DPKnobController knobMiddleVolume;
    public DPKnobController knobPresenceVolume;
    public DPKnobController knobTrebleVolume;

    /// <summary>
    /// Holds the current settings under shorter field names (normal, bright, bass, mid, presence,
    /// treble). Start replaces it with baseModel when one exists, so later knob turns edit
    /// baseModel directly.
    /// </summary>
    public Gear_AmpBassboyModel model = new Gear_AmpBassboyModel();

    //-------------------------------------------------------------
    private void Awake()
    {
        // All six knobs report to the same handler, so the int in each event is the only thing
        // that selects the parameter.
        knobNormalVolume.eventOnChangeValue += setControllerValue;
        knobBrightVolume.eventOnChangeValue += setControllerValue;
        knobBassVolume.eventOnChangeValue += setControllerValue;
        knobMiddleVolume.eventOnChangeValue += setControllerValue;
        knobPresenceVolume.eventOnChangeValue += setControllerValue;
        knobTrebleVolume.eventOnChangeValue += setControllerValue;

        this.RescaleProcessor(_tr);
    }
    //-------------------------------------------------------------
    private void Start()
    {
        // No baseModel means no values are pushed and the knobs stay as placed. A baseModel of the
        // wrong model type makes this cast throw InvalidCastException.
        if (baseModel != null)
        {
            model = (Gear_AmpBassboyModel)baseModel;
            applyPresetValues(model);
        }
    }

    #region NATIVE_FUNCTIONS============================================================================================
    
    //-------------------------------------------------------------
    public void Gear_AmpBassboy_setEnabled(bool isEnabled)
    {
        // The bool is converted to the engine's int form via DPUtils; the isEnabled getter below
        // converts the engine's answer back.
        Managers.AUM.FenderBassManAmp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    //-------------------------------------------------------------
    public bool Gear_AmpBassboy_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.FenderBassManAmp_isEnabled());
    }
    //-------------------------------------------------------------
    public void Gear_AmpBassboy_setNormalVolume(float val)
    {
        // This and the other setters forward the float untouched, with no clamping, so the knob's
        // range is the engine's range.
        Managers.AUM.FenderBassManAmp_setNormalVolume(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBassboy_getNormalVolume()
    {
        return Managers.AUM.FenderBassManAmp_getNormalVolume();
    }
    //-------------------------------------------------------------
    public void Gear_AmpBassboy_setBrightVolume(float val)
    {
        Managers.AUM.FenderBassManAmp_setBrightVolume(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBassboy_getBrightVolume()
    {
        return Managers.AUM.FenderBassManAmp_getBrightVolume();
    }
    //-------------------------------------------------------------
    public void Gear_AmpBassboy_setBassVolume(float val)
    {
        Managers.AUM.FenderBassManAmp_setBassVolume(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBassboy_getBassVolume()
    {
        return Managers.AUM.FenderBassManAmp_getBassVolume();
    }
    //-------------------------------------------------------------
    public void Gear_AmpBassboy_setMiddleVolume(float val)
    {
        Managers.AUM.FenderBassManAmp_setMiddleVolume(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBassboy_getMiddleVolume()
    {
        return Managers.AUM.FenderBassManAmp_getMiddleVolume();
    }
    //-------------------------------------------------------------
    public void Gear_AmpBassboy_setPresenceVolume(float val)
    {
        Managers.AUM.FenderBassManAmp_setPresenceVolume(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBassboy_getPresenceVolume()
    {
        return Managers.AUM.FenderBassManAmp_getPresenceVolume();
    }
    //-------------------------------------------------------------
    public void Gear_AmpBassboy_setTrebleVolume(float val)
    {
        Managers.AUM.FenderBassManAmp_setTrebleVolume(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBassboy_getTrebleVolume()
    {
        return Managers.AUM.FenderBassManAmp_getTrebleVolume();
    }

    #endregion=================================================================================================

    //-------------------------------------------------------------
    public void SetKnobValuesToController(eAmpBassboy_KnobTypes knobType, float val)
    {
        // Changes only the visible knob; the engine and the model stay untouched. setValueToKnobUI
        // receives the Value read back from the knob after assignment.
        switch (knobType)
        {
            case eAmpBassboy_KnobTypes.NormalVolume:
                knobNormalVolume.Value = val;
                knobNormalVolume.setValueToKnobUI(knobNormalVolume.Value);
                break;

            case eAmpBassboy_KnobTypes.BrightVolume:
                knobBrightVolume.Value = val;
                knobBrightVolume.setValueToKnobUI(knobBrightVolume.Value);
                break;

            case eAmpBassboy_KnobTypes.BassVolume:
                knobBassVolume.Value = val;
                knobBassVolume.setValueToKnobUI(knobBassVolume.Value);
                break;

            case eAmpBassboy_KnobTypes.MiddleVolume:
                knobMiddleVolume.Value = val;    
                knobMiddleVolume.setValueToKnobUI(knobMiddleVolume.Value);
                break;

            case eAmpBassboy_KnobTypes.PresenceVolume:
                knobPresenceVolume.Value = val;    
                knobPresenceVolume.setValueToKnobUI(knobPresenceVolume.Value);
                break;

            case eAmpBassboy_KnobTypes.TrebleVolume:
                knobTrebleVolume.Value = val;    
                knobTrebleVolume.setValueToKnobUI(knobTrebleVolume.Value);
                break;

            // Hit only when an out-of-range int, for example 9, has been cast to the enum; nothing
            // happens.
            default:
                break;
        }
    }
    //-------------------------------------------------------------
    public void SetKnobValuesToNative(eAmpBassboy_KnobTypes knobType, float val)
    {
        // Engine first, then model field, one parameter per case. For example, BrightVolume with
        // 0.4 calls the bright-volume setter with 0.4 and stores 0.4 in model.bright.
        switch (knobType)
        {
            case eAmpBassboy_KnobTypes.NormalVolume:
                Gear_AmpBassboy_setNormalVolume(val);
                model.normal = val;
                break;

            case eAmpBassboy_KnobTypes.BrightVolume:
                Gear_AmpBassboy_setBrightVolume(val);
                model.bright = val;
                break;

            case eAmpBassboy_KnobTypes.BassVolume:
                Gear_AmpBassboy_setBassVolume(val);
                model.bass = val;
                break;

            case eAmpBassboy_KnobTypes.MiddleVolume:
                Gear_AmpBassboy_setMiddleVolume(val);
                model.mid = val;
                break;

            case eAmpBassboy_KnobTypes.PresenceVolume:
                Gear_AmpBassboy_setPresenceVolume(val);
                model.presence = val;
                break;

            case eAmpBassboy_KnobTypes.TrebleVolume:
                Gear_AmpBassboy_setTrebleVolume(val);
                model.treble = val;
                break;

            default:
                break;
        }   
    }

    /// <summary>
    /// The as cast yields null for a null or non-Bassboy argument, and then only the base call
    /// runs. Otherwise the knobs are set before the engine and model.
    /// </summary>
    public override void applyPresetValues<T>(T mod)
    {
        base.applyPresetValues(model);
        Gear_AmpBassboyModel curMod = mod as Gear_AmpBassboyModel;

        if (curMod != null)
        {
            SetValuesToUIControllers(curMod);
            SetValuesToNative(curMod);
        }
    }
    //-------------------------------------------------------------
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        // The new model supplies the defaults and becomes baseModel. The model field still points
        // at its earlier object, which SetValuesToNative overwrites field by field.
        Gear_AmpBassboyModel defModel = new Gear_AmpBassboyModel();
        baseModel = defModel;

        SetValuesToUIControllers(defModel);
        SetValuesToNative(defModel);
    }

    //-------------------------------------------------------------
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        Gear_AmpBassboyModel mod = model as Gear_AmpBassboyModel;
        
        if (mod == null) return;

        // Sending values through the knob-event handler keeps loading on the same route as a
        // user's knob turn: engine setter first, then the model field.
        setControllerValue((int)eAmpBassboy_KnobTypes.NormalVolume, mod.normal); 
        setControllerValue((int)eAmpBassboy_KnobTypes.BrightVolume, mod.bright); 
        setControllerValue((int)eAmpBassboy_KnobTypes.BassVolume, mod.bass); 
        setControllerValue((int)eAmpBassboy_KnobTypes.MiddleVolume, mod.mid);
        setControllerValue((int)eAmpBassboy_KnobTypes.PresenceVolume, mod.presence); 
        setControllerValue((int)eAmpBassboy_KnobTypes.TrebleVolume, mod.treble);

        // The enabled state follows the six values, so the engine has every parameter before it is
        // switched.
        Gear_AmpBassboy_setEnabled(mod.isEnabled);
    }

    //-------------------------------------------------------------
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_AmpBassboyModel mod = model as Gear_AmpBassboyModel;
        
        if (mod == null) return;

        // Knob graphics only; the engine values are sent by SetValuesToNative.
        SetKnobValuesToController(eAmpBassboy_KnobTypes.NormalVolume, mod.normal);
        SetKnobValuesToController(eAmpBassboy_KnobTypes.BrightVolume, mod.bright); 
        SetKnobValuesToController(eAmpBassboy_KnobTypes.BassVolume, mod.bass);
        SetKnobValuesToController(eAmpBassboy_KnobTypes.MiddleVolume, mod.mid); 
        SetKnobValuesToController(eAmpBassboy_KnobTypes.PresenceVolume, mod.presence);
        SetKnobValuesToController(eAmpBassboy_KnobTypes.TrebleVolume, mod.treble);

        // This also sets the enabled flag, so a full load sends it twice: here and again in
        // SetValuesToNative.
        Gear_AmpBassboy_setEnabled(mod.isEnabled);
    }

    //-------------------------------------------------------------
    private void setControllerValue(int knobToEnum, float val)
    {
        // Turns the event's int into the enum with no range check and forwards it to the
        // engine-and-model switch.
        eAmpBassboy_KnobTypes knobType = (eAmpBassboy_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knobType, val);
    } 
}
