/*
 * Keeps the Crafter amp panel's five knobs, its model field and the native engine parameters on
 * Managers.AUM in step. When a knob changes, its event int is cast to eAmpCrafter_KnobTypes, the
 * engine setter is called and the model field is updated. On a load, the knobs are positioned
 * first, then every value is replayed through the knob handler so the engine and model follow. In
 * this class only SetValuesToNative sets the enabled flag. Loading defaults does not assign
 * baseModel here; the fresh model is handed to the base method instead.
 */
using UnityEngine;

/// <summary>
/// The enum index comes straight from the knob event's int: PreAmp 0, Bass 1, Middle 2, Treble 3,
/// Volume 4. The knob field for PreAmp is knobPreamp and the model field is preamp.
/// </summary>
public enum eAmpCrafter_KnobTypes
{
    PreAmp,
    Bass,
    Middle,
    Treble,
    Volume
}

public class Gear_AmpCrafter : DPBaseProcessorUI
{
    //main knobs
    public DPKnobController knobPreamp;
    public DPKnobController knobBass;
    public DPKnobController knobMiddle;
    public DPKnobController knobTreble;
    public DPKnobController knobVolume;

    /// <summary>
    /// Written by every knob change through SetKnobValuesToNative. Start points it at baseModel
    /// when one is set, so edits then land in that shared object.
    /// </summary>
    public Gear_AmpCrafterModel model = new Gear_AmpCrafterModel();

    //-------------------------------------------------------------
    private void Awake()
    {
        // Each of the five knobs uses the same handler, so each knob must send its own enum index
        // as the event's int.
        knobPreamp.eventOnChangeValue += setControllerValue;
        knobBass.eventOnChangeValue += setControllerValue;
        knobMiddle.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobVolume.eventOnChangeValue += setControllerValue;

        this.RescaleProcessor(_tr);
    }
    //-------------------------------------------------------------
    private void Start()
    {
        // With no baseModel, the scene's knob values stand and the engine is not touched. A
        // baseModel of another type makes the cast throw InvalidCastException.
        if (baseModel != null)
        {
            model = (Gear_AmpCrafterModel)baseModel;
            applyPresetValues(model);
        }
    }

    #region NATIVE_FUNCTIONS==============================================================================================  
    //-------------------------------------------------------------
    public void Gear_AmpCrafter_setEnabled(bool isEnabled)
    {
        // The flag crosses into the engine as an int via DPUtils; Gear_AmpCrafter_isEnabled
        // converts it back to a bool.
        Managers.AUM.CrafterAmp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    //-------------------------------------------------------------
    public bool Gear_AmpCrafter_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.CrafterAmp_isEnabled());
    }
    //-------------------------------------------------------------
    public void Gear_AmpCrafter_setPreamp(float val)
    {
        // The float goes to the engine unscaled, so whatever range the knob produces is what the
        // engine receives. The same holds for each setter in this region.
        Managers.AUM.CrafterAmp_setPreamp(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpCrafter_getPreamp()
    {
        return Managers.AUM.CrafterAmp_getPreamp();
    }
    //-------------------------------------------------------------
    public void Gear_AmpCrafter_setBass(float val)
    {
        Managers.AUM.CrafterAmp_setBass(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpCrafter_getBass()
    {
        return Managers.AUM.CrafterAmp_getBass();
    }
    //-------------------------------------------------------------
    public void Gear_AmpCrafter_setMiddle(float val)
    {
        Managers.AUM.CrafterAmp_setMiddle(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpCrafter_getMiddle()
    {
        return Managers.AUM.CrafterAmp_getMiddle();
    }
    //-------------------------------------------------------------
    public void Gear_AmpCrafter_setTreble(float val)
    {
        Managers.AUM.CrafterAmp_setTreble(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpCrafter_getTreble()
    {
        return Managers.AUM.CrafterAmp_getTreble();
    }
    //-------------------------------------------------------------
    public void Gear_AmpCrafter_setVolume(float val)
    {
        Managers.AUM.CrafterAmp_setVolume(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpCrafter_getVolume()
    {
        return Managers.AUM.CrafterAmp_getVolume();
    }
    #endregion

    //-------------------------------------------------------------
    public void SetKnobValuesToController(eAmpCrafter_KnobTypes knobType, float val)
    {
        // Updates the knob's stored value and its drawing only; the engine and the model are not
        // changed here.
        switch (knobType)
        {
            case eAmpCrafter_KnobTypes.PreAmp:
                knobPreamp.Value = val;
                knobPreamp.setValueToKnobUI(knobPreamp.Value);
                break;

            case eAmpCrafter_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(knobBass.Value);
                break;

            case eAmpCrafter_KnobTypes.Middle:
                knobMiddle.Value = val;    
                knobMiddle.setValueToKnobUI(knobMiddle.Value);
                break;

            case eAmpCrafter_KnobTypes.Treble:
                knobTreble.Value = val;    
                knobTreble.setValueToKnobUI(knobTreble.Value);
                break;

            case eAmpCrafter_KnobTypes.Volume:
                knobVolume.Value = val;    
                knobVolume.setValueToKnobUI(knobVolume.Value);
                break;

            // Only an int outside 0 to 4 forced into the enum, for example 5, lands here, and it
            // is ignored.
            default:
                break;
        }
    }
    //-------------------------------------------------------------
    public void SetKnobValuesToNative(eAmpCrafter_KnobTypes knobType, float val)
    {
        // Sends one parameter to the engine and records it in the model field. During a preset
        // load this copies the preset's values into that field.
        switch (knobType)
        {
            case eAmpCrafter_KnobTypes.PreAmp:
                Gear_AmpCrafter_setPreamp(val);
                model.preamp = val;
                break;

            case eAmpCrafter_KnobTypes.Bass:
                Gear_AmpCrafter_setBass(val);
                model.bass = val;
                break;

            case eAmpCrafter_KnobTypes.Middle:
                Gear_AmpCrafter_setMiddle(val);
                model.mid = val;    
                break;

            case eAmpCrafter_KnobTypes.Treble:
                Gear_AmpCrafter_setTreble(val);
                model.treble = val;    
                break;

            case eAmpCrafter_KnobTypes.Volume:
                Gear_AmpCrafter_setVolume(val);
                model.volume = val;
                break;

            default:
                break;
        }   
    }

    /// <summary>
    /// Only a non-null Gear_AmpCrafterModel is applied beyond the base call. The knobs are
    /// positioned before the engine and model are updated.
    /// </summary>
    public override void applyPresetValues<T>(T mod)
    {
        base.applyPresetValues(model);
        Gear_AmpCrafterModel curMod = mod as Gear_AmpCrafterModel;

        if (curMod != null)
        {
            SetValuesToUIControllers(curMod);
            SetValuesToNative(curMod);
        }
    }
    //-------------------------------------------------------------
    public override void applyDefaultValues<T>(T mod)
    {
        // Unlike the other amps, the default model is passed to base.applyDefaultValues and is not
        // stored in baseModel by this method. SetValuesToNative then copies the defaults into the
        // existing model field.
        Gear_AmpCrafterModel defModel = new Gear_AmpCrafterModel();
        base.applyDefaultValues(defModel);

        SetValuesToUIControllers(defModel);
        SetValuesToNative(defModel);
    }

    //-------------------------------------------------------------
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        Gear_AmpCrafterModel mod = model as Gear_AmpCrafterModel;
        
        if (mod == null) return;

        // Each value takes the knob-event route, so the engine and the model are updated together,
        // exactly as for a user's knob turn.
        setControllerValue((int)eAmpCrafter_KnobTypes.PreAmp, mod.preamp); 
        setControllerValue((int)eAmpCrafter_KnobTypes.Bass, mod.bass); 
        setControllerValue((int)eAmpCrafter_KnobTypes.Middle, mod.mid); 
        setControllerValue((int)eAmpCrafter_KnobTypes.Treble, mod.treble);
        setControllerValue((int)eAmpCrafter_KnobTypes.Volume, mod.volume);

        // The only place in this class where a load sets the engine's enabled flag; it runs after
        // all five values.
        Gear_AmpCrafter_setEnabled(mod.isEnabled);
    }

    //-------------------------------------------------------------
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_AmpCrafterModel mod = model as Gear_AmpCrafterModel;
        
        if (mod == null) return;

        // Moves the knobs only; unlike SetValuesToNative, this method does not send the enabled
        // flag.
        SetKnobValuesToController(eAmpCrafter_KnobTypes.PreAmp, mod.preamp);
        SetKnobValuesToController(eAmpCrafter_KnobTypes.Bass, mod.bass); 
        SetKnobValuesToController(eAmpCrafter_KnobTypes.Middle, mod.mid);
        SetKnobValuesToController(eAmpCrafter_KnobTypes.Treble, mod.treble); 
        SetKnobValuesToController(eAmpCrafter_KnobTypes.Volume, mod.volume);
    }

    //-------------------------------------------------------------
    private void setControllerValue(int knobToEnum, float val)
    {
        // Maps the knob event's int onto the enum without checking its range, then passes it to
        // the engine-and-model switch.
        eAmpCrafter_KnobTypes knobType = (eAmpCrafter_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knobType, val);
    }
}
