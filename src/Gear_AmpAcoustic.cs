/*
 * Keeps the acoustic amp panel's five knobs, its preset model and the native audio engine in step.
 * When a knob changes, its event passes an int and a float. The int is cast to
 * eAmpAcoustic_KnobTypes, and the float goes to the matching Managers.AUM setter and into the
 * model field. Loading runs the other way: applyPresetValues and applyDefaultValues first position
 * every knob, then replay each value through that same knob-change handler, so the engine and the
 * model end up matching the knobs. Both loading halves also push the enabled flag. Start adopts
 * baseModel as the model when one has been assigned.
 */
using UnityEngine;

/// <summary>
/// The declaration order is the contract with the knobs. setControllerValue casts the event's int
/// straight to this enum, so Volume is 0, Bass 1, Middle 2, Treble 3 and AntiFeedback 4. Reordering
/// members changes which parameter each knob drives.
/// </summary>
public enum eAmpAcoustic_KnobTypes
{
    Volume,
    Bass,
    Middle,
    Treble,
    AntiFeedback
}

public class Gear_AmpAcoustic : DPBaseProcessorUI
{
    //main knobs
    public DPKnobController knobVolume;
    public DPKnobController knobBass;
    public DPKnobController knobMiddle;
    public DPKnobController knobTreble;
    public DPKnobController knobAntiFeedback;

    /// <summary>
    /// Live state of the panel: SetKnobValuesToNative writes every value into this object. When
    /// baseModel exists, Start replaces this instance with it, so afterwards knob changes land in
    /// baseModel itself.
    /// </summary>
    public Gear_AmpAcousticModel model = new Gear_AmpAcousticModel();

    //-------------------------------------------------------------
    private void Awake()
    {
        // All five knobs share one handler. Only the int the event carries tells them apart, so
        // each knob must report its own enum index.
        knobVolume.eventOnChangeValue += setControllerValue;
        knobBass.eventOnChangeValue += setControllerValue;
        knobMiddle.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobAntiFeedback.eventOnChangeValue += setControllerValue;
        this.RescaleProcessor(_tr);
    }
    //-------------------------------------------------------------
    private void Start()
    {
        // With no baseModel, nothing is applied and the knobs keep their scene values. If
        // baseModel is another model type, the direct cast throws InvalidCastException.
        if (baseModel != null)
        {
            model = (Gear_AmpAcousticModel)baseModel;
            applyPresetValues(model);
        }
    }

    #region NATIVE_FUNCTIONS=============================================================================================  
    //-------------------------------------------------------------
    public void Gear_AmpAcoustic_setEnabled(bool isEnabled)
    {
        // The engine takes the flag as an int, so the bool goes through DPUtils' converter;
        // Gear_AmpAcoustic_isEnabled reverses the conversion.
        Managers.AUM.AcousticAmp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    //-------------------------------------------------------------
    public bool Gear_AmpAcoustic_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.AcousticAmp_isEnabled());
    }
    //-------------------------------------------------------------
    public void Gear_AmpAcoustic_setVolume(float val)
    {
        // The value is forwarded unchanged, with no clamping or scaling, so the engine sees
        // exactly the range the knob produces. The other setters in this region behave the same
        // way.
        Managers.AUM.AcousticAmp_setVolume(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpAcoustic_getVolume()
    {
        return Managers.AUM.AcousticAmp_getVolume();
    }
    //-------------------------------------------------------------
    public void Gear_AmpAcoustic_setBass(float val)
    {
        Managers.AUM.AcousticAmp_setBass(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpAcoustic_getBass()
    {
        return Managers.AUM.AcousticAmp_getBass();
    }
    //-------------------------------------------------------------
    public void Gear_AmpAcoustic_setMiddle(float val)
    {
        Managers.AUM.AcousticAmp_setMiddle(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpAcoustic_getMiddle()
    {
        return Managers.AUM.AcousticAmp_getMiddle();
    }
    //-------------------------------------------------------------
    public void Gear_AmpAcoustic_setTreble(float val)
    {
        Managers.AUM.AcousticAmp_setTreble(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpAcoustic_getTreble()
    {
        return Managers.AUM.AcousticAmp_getTreble();
    }
    //-------------------------------------------------------------
    public void Gear_AmpAcoustic_setAntiFeedback(float val)
    {
        Managers.AUM.AcousticAmp_setAntiFeedback(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpAcoustic_getAntiFeedback()
    {
        return Managers.AUM.AcousticAmp_getAntiFeedback();
    }
    #endregion
    
    //-------------------------------------------------------------
    public void SetKnobValuesToController(eAmpAcoustic_KnobTypes knobType, float val)
    {
        // Moves only the on-screen knob; neither the engine nor the model changes here. The knob
        // is redrawn from its own Value read back after the assignment, so the UI shows whatever
        // the Value property stores.
        switch (knobType)
        {
            case eAmpAcoustic_KnobTypes.Volume:
                knobVolume.Value = val;
                knobVolume.setValueToKnobUI(knobVolume.Value);
                break;

            case eAmpAcoustic_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(knobBass.Value);
                break;

            case eAmpAcoustic_KnobTypes.Middle:
                knobMiddle.Value = val;    
                knobMiddle.setValueToKnobUI(knobMiddle.Value);
                break;

            case eAmpAcoustic_KnobTypes.Treble:
                knobTreble.Value = val;    
                knobTreble.setValueToKnobUI(knobTreble.Value);
                break;

            case eAmpAcoustic_KnobTypes.AntiFeedback:
                knobAntiFeedback.Value = val;    
                knobAntiFeedback.setValueToKnobUI(knobAntiFeedback.Value);
                break;

            // Reached only when an int outside 0 to 4 is cast to the enum, for example 7; such a
            // value is silently ignored.
            default:
                break;
        }
    }
    //-------------------------------------------------------------
    public void SetKnobValuesToNative(eAmpAcoustic_KnobTypes knobType, float val)
    {
        // For the one parameter named, the engine is set first and then the model. The target is
        // always the model field, not whichever model a preset came from, so applying a preset
        // copies its values into that field.
        switch (knobType)
        {
            case eAmpAcoustic_KnobTypes.Volume:
                Gear_AmpAcoustic_setVolume(val);
                model.volume = val;
                break;

            case eAmpAcoustic_KnobTypes.Bass:
                Gear_AmpAcoustic_setBass(val);
                model.bass = val;
                break;

            case eAmpAcoustic_KnobTypes.Middle:
                Gear_AmpAcoustic_setMiddle(val);
                model.mid = val;
                break;

            case eAmpAcoustic_KnobTypes.Treble:
                Gear_AmpAcoustic_setTreble(val);
                model.treble = val;
                break;

            case eAmpAcoustic_KnobTypes.AntiFeedback:
                Gear_AmpAcoustic_setAntiFeedback(val);
                model.antiFeedback = val;
                break;

            default:
                break;
        }   
    }

    /// <summary>
    /// A null or non-acoustic argument gives null from the as cast, and nothing beyond the base
    /// call runs. Otherwise the knobs are positioned before the engine and model are updated.
    /// </summary>
    public override void applyPresetValues<T>(T mod)
    {
        base.applyPresetValues(model);
        Gear_AmpAcousticModel curMod = mod as Gear_AmpAcousticModel;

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
        // A fresh model carries the defaults and becomes baseModel. The model field keeps its old
        // object, which SetValuesToNative then overwrites knob by knob with those defaults.
        Gear_AmpAcousticModel defModel = new Gear_AmpAcousticModel();
        baseModel = defModel;

        SetValuesToUIControllers(defModel);
        SetValuesToNative(defModel);
    }

    //-------------------------------------------------------------
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        Gear_AmpAcousticModel mod = model as Gear_AmpAcousticModel;
        
        if (mod == null) return;

        // Values go through the knob-event handler with the enum cast to int. Loading therefore
        // takes exactly the path of a user turning a knob, updating engine and model together.
        setControllerValue((int)eAmpAcoustic_KnobTypes.Volume, mod.volume); 
        setControllerValue((int)eAmpAcoustic_KnobTypes.Bass, mod.bass); 
        setControllerValue((int)eAmpAcoustic_KnobTypes.Middle, mod.mid); 
        setControllerValue((int)eAmpAcoustic_KnobTypes.Treble, mod.treble);
        setControllerValue((int)eAmpAcoustic_KnobTypes.AntiFeedback, mod.antiFeedback);

        // The enabled flag is pushed after all knob values have been sent.
        Gear_AmpAcoustic_setEnabled(mod.isEnabled);
    }

    //-------------------------------------------------------------
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_AmpAcousticModel mod = model as Gear_AmpAcousticModel;
        
        if (mod == null) return;

        SetKnobValuesToController(eAmpAcoustic_KnobTypes.Volume, mod.volume);
        SetKnobValuesToController(eAmpAcoustic_KnobTypes.Bass, mod.bass);
        SetKnobValuesToController(eAmpAcoustic_KnobTypes.Middle, mod.mid);
        SetKnobValuesToController(eAmpAcoustic_KnobTypes.Treble, mod.treble);
        SetKnobValuesToController(eAmpAcoustic_KnobTypes.AntiFeedback, mod.antiFeedback);

        // This UI pass also sets the engine's enabled flag, so a preset or default load sends the
        // flag twice, once from each half.
        Gear_AmpAcoustic_setEnabled(mod.isEnabled);
    }

    //-------------------------------------------------------------
    private void setControllerValue(int knobToEnum, float val)
    {
        // Bridges the knob event's (int, float) signature to the typed switch; the cast does no
        // range check.
        eAmpAcoustic_KnobTypes knobType = (eAmpAcoustic_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knobType, val);
    }
}
