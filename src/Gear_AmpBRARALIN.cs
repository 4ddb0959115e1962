/*
 * Keeps the BRARALIN amp's six knobs, its model field and the native engine parameters on
 * Managers.AUM in step. When a knob changes, its event int is cast to eAmpBraralin_KnobTypes, and
 * the value goes to the matching engine setter and into the model. The loading work is split
 * against the method names. SetValuesToNative only moves the on-screen knobs and sets the enabled
 * flag. SetValuesToUIControllers feeds every value to the engine and model through the knob
 * handler. applyPresetValues and applyDefaultValues call both halves, so a load still sets knobs,
 * engine, model and the enabled flag.
 */
using UnityEngine;

/// <summary>
/// setControllerValue casts the knob event's int directly to this enum, giving Gain 0, Bass 1,
/// Middle 2, Treble 3, Volume 4 and Presence 5. Indices are per amp: here Volume is 4, while in the
/// acoustic amp it is 0.
/// </summary>
public enum eAmpBraralin_KnobTypes
{
    Gain,
    Bass,
    Middle,
    Treble,
    Volume,
    Presence
}

/// <summary>
/// Panel for the BRARALIN amp. It mirrors the knobs, the preset model and the native engine parameters.
/// </summary>
public class Gear_AmpBRARALIN : DPBaseProcessorUI
{
    //main knobs
    public DPKnobController knobGain;
    public DPKnobController knobBass;
    public DPKnobController knobMiddle;
    public DPKnobController knobTreble;
    public DPKnobController knobVolume;
    public DPKnobController knobPresence;

    /// <summary>
    /// Receives every value written by SetKnobValuesToNative. Start swaps it for baseModel when one
    /// exists, so from then on edits go straight into baseModel.
    /// </summary>
    public Gear_AmpBRARALINModel model = new Gear_AmpBRARALINModel();

    //-------------------------------------------------------------
    private void Awake()
    {
        // One handler serves all six knobs. The int each knob sends must equal its enum index, or
        // a turn drives the wrong parameter.
        knobGain.eventOnChangeValue += setControllerValue;
        knobBass.eventOnChangeValue += setControllerValue;
        knobMiddle.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobVolume.eventOnChangeValue += setControllerValue;
        knobPresence.eventOnChangeValue += setControllerValue;

        this.RescaleProcessor(_tr);
    }
    //-------------------------------------------------------------
    private void Start()
    {
        // Without a baseModel the knobs keep their scene values and nothing is sent. A baseModel
        // of another type makes the direct cast throw InvalidCastException.
        if (baseModel != null)
        {
            model = (Gear_AmpBRARALINModel)baseModel;
            applyPresetValues(model);
        }
    }

    #region NATIVE_FUNCTIONS=============================================================================================
    
    //-------------------------------------------------------------
    public void Gear_AmpBRARALIN_setEnabled(bool isEnabled)
    {
        // The engine's enabled flag is an int, so the bool is converted through DPUtils;
        // Gear_AmpBRARALIN_isEnabled does the reverse conversion.
        Managers.AUM.BraralinAmp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    //-------------------------------------------------------------
    public bool Gear_AmpBRARALIN_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.BraralinAmp_isEnabled());
    }
    //-------------------------------------------------------------
    public void Gear_AmpBRARALIN_setGain(float val)
    {
        // Values reach the engine unchanged, so the knob's range is the engine's range. Each
        // setter below behaves the same way.
        Managers.AUM.BraralinAmp_setGain(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBRARALIN_getGain()
    {
        return Managers.AUM.BraralinAmp_getGain();
    }
    //-------------------------------------------------------------
    public void Gear_AmpBRARALIN_setBass(float val)
    {
        Managers.AUM.BraralinAmp_setBass(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBRARALIN_getBass()
    {
        return Managers.AUM.BraralinAmp_getBass();
    }
    //-------------------------------------------------------------
    public void Gear_AmpBRARALIN_setMiddle(float val)
    {
        Managers.AUM.BraralinAmp_setMiddle(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBRARALIN_getMiddle()
    {
        return Managers.AUM.BraralinAmp_getMiddle();
    }
    //-------------------------------------------------------------
    public void Gear_AmpBRARALIN_setVolume(float val)
    {
        Managers.AUM.BraralinAmp_setVolume(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBRARALIN_getVolume()
    {
        return Managers.AUM.BraralinAmp_getVolume();
    }
    //-------------------------------------------------------------
    public void Gear_AmpBRARALIN_setPresence(float val)
    {
        Managers.AUM.BraralinAmp_setPresence(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBRARALIN_getPresence()
    {
        return Managers.AUM.BraralinAmp_getPresence();
    }
    //-------------------------------------------------------------
    public void Gear_AmpBRARALIN_setTreble(float val)
    {
        Managers.AUM.BraralinAmp_setTreble(val);
    }
    //-------------------------------------------------------------
    public float Gear_AmpBRARALIN_getTreble()
    {
        return Managers.AUM.BraralinAmp_getTreble();
    }
    #endregion

    //-------------------------------------------------------------
    public void SetKnobValuesToController(eAmpBraralin_KnobTypes knobType, float val)
    {
        // Touches only the knob graphics; the engine and the model are left alone. The UI is
        // refreshed from the knob's Value after it is assigned, rather than from val directly.
        switch (knobType)
        {
            case eAmpBraralin_KnobTypes.Gain:
                knobGain.Value = val;
                knobGain.setValueToKnobUI(knobGain.Value);
                break;

            case eAmpBraralin_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(knobBass.Value);
                break;

            case eAmpBraralin_KnobTypes.Middle:
                knobMiddle.Value = val;    
                knobMiddle.setValueToKnobUI(knobMiddle.Value);
                break;

            case eAmpBraralin_KnobTypes.Treble:
                knobTreble.Value = val;    
                knobTreble.setValueToKnobUI(knobTreble.Value);
                break;

            case eAmpBraralin_KnobTypes.Volume:
                knobVolume.Value = val;    
                knobVolume.setValueToKnobUI(knobVolume.Value);
                break;

            case eAmpBraralin_KnobTypes.Presence:
                knobPresence.Value = val;    
                knobPresence.setValueToKnobUI(knobPresence.Value);
                break;

            // Only an int outside 0 to 5 cast to the enum ends up here, for example 6; it is
            // dropped without effect.
            default:
                break;
        }
    }
    //-------------------------------------------------------------
    public void SetKnobValuesToNative(eAmpBraralin_KnobTypes knobType, float val)
    {
        // Sets one engine parameter, then records it in the model field. Because it writes to the
        // field rather than to the model being loaded, applying a preset copies that preset's
        // values into this object.
        switch (knobType)
        {
            case eAmpBraralin_KnobTypes.Gain:
                Gear_AmpBRARALIN_setGain(val);
                model.gain = val;
                break;

            case eAmpBraralin_KnobTypes.Bass:
                Gear_AmpBRARALIN_setBass(val);
                model.bass = val;
                break;

            case eAmpBraralin_KnobTypes.Middle:
                Gear_AmpBRARALIN_setMiddle(val);
                model.mid = val;    
                break;

            case eAmpBraralin_KnobTypes.Treble:
                Gear_AmpBRARALIN_setTreble(val);
                model.treble = val;    
                break;

            case eAmpBraralin_KnobTypes.Volume:
                Gear_AmpBRARALIN_setVolume(val);
                model.volume = val;
                break;

            case eAmpBraralin_KnobTypes.Presence:
                Gear_AmpBRARALIN_setPresence(val);
                model.presence = val;
                break;

            default:
                break;
        }   
    }

    /// <summary>
    /// The knob handler runs inside SetValuesToUIControllers, so engine and model are updated
    /// first. SetValuesToNative then moves the knobs and sets the enabled flag.
    /// </summary>
    public override void applyPresetValues<T>(T mod)
    {
        base.applyPresetValues(model);
        // This gives null when mod is not an BRARALIN model, and then nothing is applied.
        Gear_AmpBRARALINModel curMod = mod as Gear_AmpBRARALINModel;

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
        // The defaults come from a fresh model, which is stored as baseModel. The model field
        // keeps its previous object, and the handler overwrites that object with the default
        // values.
        Gear_AmpBRARALINModel defModel = new Gear_AmpBRARALINModel();
        baseModel = defModel;

        SetValuesToUIControllers(defModel);
        SetValuesToNative(defModel);
    }

    //-------------------------------------------------------------
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        Gear_AmpBRARALINModel mod = model as Gear_AmpBRARALINModel;
        
        if (mod == null) return;

        // Despite the method name, these calls only move the knob graphics. The engine values for
        // a load are sent from SetValuesToUIControllers.
        SetKnobValuesToController(eAmpBraralin_KnobTypes.Gain, mod.gain);    
        SetKnobValuesToController(eAmpBraralin_KnobTypes.Bass, mod.bass);
        SetKnobValuesToController(eAmpBraralin_KnobTypes.Middle, mod.mid);    
        SetKnobValuesToController(eAmpBraralin_KnobTypes.Treble, mod.treble);
        SetKnobValuesToController(eAmpBraralin_KnobTypes.Volume, mod.volume);   
        SetKnobValuesToController(eAmpBraralin_KnobTypes.Presence, mod.presence);

        // In this class the enabled flag is sent from this method alone, after the knobs are
        // positioned.
        Gear_AmpBRARALIN_setEnabled(mod.isEnabled);
    }

    //-------------------------------------------------------------
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_AmpBRARALINModel mod = model as Gear_AmpBRARALINModel;
        
        if (mod == null) return;

        // Each value goes through the knob-event handler, exactly as a user turn would, so it
        // reaches both the engine and the model field. The enum is cast to int to fit the
        // handler's signature.
        setControllerValue((int)eAmpBraralin_KnobTypes.Gain, mod.gain); 
        setControllerValue((int)eAmpBraralin_KnobTypes.Bass, mod.bass); 
        setControllerValue((int)eAmpBraralin_KnobTypes.Middle, mod.mid); 
        setControllerValue((int)eAmpBraralin_KnobTypes.Treble, mod.treble);
        setControllerValue((int)eAmpBraralin_KnobTypes.Volume, mod.volume);
        setControllerValue((int)eAmpBraralin_KnobTypes.Presence, mod.presence);
    }

    //-------------------------------------------------------------
    private void setControllerValue(int knobToEnum, float val)
    {
        // Converts the knob event's int into the typed enum without any range check, then hands
        // off to the engine-and-model switch.
        eAmpBraralin_KnobTypes knobType = (eAmpBraralin_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knobType, val);
    }
}
