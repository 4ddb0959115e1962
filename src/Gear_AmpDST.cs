/*
 * Ties six knob controls to amp parameters in native code reached through Managers.AUM, and
 * mirrors each value it sends in the model field. A knob raises an (int, float) event.
 * setControllerValue casts the int to eAmpDst_KnobTypes, and SetKnobValuesToNative calls the
 * matching native setter and then writes the model field. Loading a model runs the other way.
 * SetValuesToUIControllers moves the knob graphics without touching native, then SetValuesToNative
 * replays every value through setControllerValue and sends the enabled flag last. Awake wires the
 * events, and Start applies baseModel if one is set.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// The int a knob raises is cast straight to this enum, so a member's position (Gain 0 through
/// Presence 5) is the index its knob must send. Reordering the members would remap the knobs.
/// </summary>
public enum eAmpDst_KnobTypes
{
    Gain,
    Bass, 
    Middle,
    Treble,
    Volume,
    Presence,
}

public class Gear_AmpDST : DPBaseProcessorUI
{
    /// <summary>
    /// Holds the values last sent to native. Start replaces it with baseModel when that is set, and
    /// each SetKnobValuesToNative case writes one of its fields.
    /// </summary>
    public Gear_AmpDSTModel model = new Gear_AmpDSTModel();
    public DPKnobController knobGain;
    public DPKnobController knobBass;
    public DPKnobController knobMiddle;
    public DPKnobController knobTreble;
    public DPKnobController knobVolume;
    public DPKnobController knobPresence;

    void Awake()
    {
        // Every knob shares one handler, and only the int carried in each event tells them apart.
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
        if (baseModel != null)
        {
            // This is a hard cast, so baseModel must be a Gear_AmpDSTModel here or it throws
            // InvalidCastException. The overrides below use as and skip other types instead.
            model = (Gear_AmpDSTModel)baseModel;
            // mod is now the same object as model, so the model writes inside SetValuesToNative
            // assign each field its own value.
            applyPresetValues(model);
        }
    }

    #region Call Native Functions
    //actions
    public void Gear_AmpDST_setEnabled(bool isEnabled)
    {
          // The native side takes an int, so the bool is converted through DPUtils before the
          // call.
          Managers.AUM.AndAmp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
      }

    public bool Gear_AmpDST_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.AndAmp_isEnabled());
    }

    public void Gear_AmpDST_setGain(float val)
    {
        Managers.AUM.AndAmp_setGain(val);
    }

    public float Gear_AmpDST_getGain()
    {
        // Reads the value back from native; model.gain is not consulted.
        return Managers.AUM.AndAmp_getGain();
    }

    public void Gear_AmpDST_setBass(float val)
    {
        Managers.AUM.AndAmp_setBass(val);
    }

    public float Gear_AmpDST_getBass()
    {
        return Managers.AUM.AndAmp_getBass();
    }

    public void Gear_AmpDST_setMiddle(float val)
    {
        Managers.AUM.AndAmp_setMiddle(val);
    }

    public float Gear_AmpDST_getMiddle()
    {
        return Managers.AUM.AndAmp_getMiddle();
    }

    public void Gear_AmpDST_setTreble(float val)
    {
        Managers.AUM.AndAmp_setTreble(val);
    }

    public float Gear_AmpDST_getTreble()
    {
        return Managers.AUM.AndAmp_getTreble();
    }

    public void Gear_AmpDST_setVolume(float val)
    {
        Managers.AUM.AndAmp_setVolume(val);
    }

    public float Gear_AmpDST_getVolume()
    {
        return Managers.AUM.AndAmp_getVolume();
    }

    public void Gear_AmpDST_setPresence(float val)
    {
        Managers.AUM.AndAmp_setPresence(val);
    }

    public float Gear_AmpDST_getPresence()
    {
        return Managers.AUM.AndAmp_getPresence();
    }

    /// <summary>
    /// Only moves the on-screen knob. Nothing is sent to native and model is untouched.
    /// </summary>
    public void SetKnobValuesToController(eAmpDst_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpDst_KnobTypes.Gain:
                // The knob is drawn from Value as read back after assignment, so the graphic shows
                // whatever the Value setter made of val.
                knobGain.Value = val;
                knobGain.setValueToKnobUI(knobGain.Value);
                break;
            case eAmpDst_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(knobBass.Value);
                break;
            case eAmpDst_KnobTypes.Middle:
                knobMiddle.Value = val;
                knobMiddle.setValueToKnobUI(knobMiddle.Value);
                break;
            case eAmpDst_KnobTypes.Treble:
                knobTreble.Value = val;
                knobTreble.setValueToKnobUI(knobTreble.Value);
                break;
            case eAmpDst_KnobTypes.Volume:
                knobVolume.Value = val;
                knobVolume.setValueToKnobUI(knobVolume.Value);
                break;
            case eAmpDst_KnobTypes.Presence:
                knobPresence.Value = val;
                knobPresence.setValueToKnobUI(knobPresence.Value);
                break;
            // An enum value outside Gain..Presence, such as one cast from int 9, falls here and is
            // ignored.
            default:
                break;
        }
    }

    /// <summary>
    /// Native gets the value first and the matching model field second, so model records each value
    /// that went to a native setter.
    /// </summary>
    public void SetKnobValuesToNative(eAmpDst_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpDst_KnobTypes.Gain:
                Gear_AmpDST_setGain(val);
                model.gain = val;
                break;
            case eAmpDst_KnobTypes.Bass:
                Gear_AmpDST_setBass(val);
                model.bass = val;
                break;
            case eAmpDst_KnobTypes.Middle:
                Gear_AmpDST_setMiddle(val);
                model.mid = val;
                break;
            case eAmpDst_KnobTypes.Treble:
                Gear_AmpDST_setTreble(val);
                model.treble = val;
                break;
            case eAmpDst_KnobTypes.Volume:
                Gear_AmpDST_setVolume(val);
                model.volume = val;
                break;
            case eAmpDst_KnobTypes.Presence:
                Gear_AmpDST_setPresence(val);
                model.presence = val;
                break;
            // Unmatched values leave both native and model unchanged; an event carrying 6, for
            // example, does nothing.
            default:
                break;
        }
    }

    #endregion

    #region Overrides

    public override void applyPresetValues<T>(T mod)
    {
        // Base handling runs with the current model field. mod itself is applied below only if it
        // is a Gear_AmpDSTModel, and otherwise the call ends after the base.
        base.applyPresetValues(model);
        Gear_AmpDSTModel tempModel = mod as Gear_AmpDSTModel;
        if (tempModel != null)
        {
                // The UI comes first and native second, so the knobs show the preset before its
                // values are replayed to native.
                SetValuesToUIControllers(tempModel);
                SetValuesToNative(tempModel);
        }
    }

    public override void applyDefaultValues<T> (T model)
    {
        base.applyDefaultValues(model);
        // A new model carries the type's default values and becomes baseModel. The model field
        // keeps its old object, and SetValuesToNative copies m's six knob values into it.
        Gear_AmpDSTModel m = new Gear_AmpDSTModel();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        Gear_AmpDSTModel tempModel = model as Gear_AmpDSTModel;
        if (tempModel == null)
        {
            return;
        }

        // Routing through setControllerValue also updates model.
        setControllerValue((int)eAmpDst_KnobTypes.Gain, tempModel.gain);
        setControllerValue((int)eAmpDst_KnobTypes.Bass, tempModel.bass);
        setControllerValue((int)eAmpDst_KnobTypes.Middle, tempModel.mid);
        setControllerValue((int)eAmpDst_KnobTypes.Treble, tempModel.treble);
        setControllerValue((int)eAmpDst_KnobTypes.Volume, tempModel.volume);
        setControllerValue((int)eAmpDst_KnobTypes.Presence, tempModel.presence);
        // The enabled flag goes out last, after all six knob values have been sent.
        Gear_AmpDST_setEnabled(tempModel.isEnabled);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_AmpDSTModel tempModel = model as Gear_AmpDSTModel;
        if (tempModel == null)
        {
            return;
        }

        // Uses the same six knobs in the same order as SetValuesToNative, but only the graphics
        // change.
        SetKnobValuesToController(eAmpDst_KnobTypes.Gain, tempModel.gain);
        SetKnobValuesToController(eAmpDst_KnobTypes.Bass, tempModel.bass);
        SetKnobValuesToController(eAmpDst_KnobTypes.Middle, tempModel.mid);
        SetKnobValuesToController(eAmpDst_KnobTypes.Treble, tempModel.treble);
        SetKnobValuesToController(eAmpDst_KnobTypes.Volume, tempModel.volume);
        SetKnobValuesToController(eAmpDst_KnobTypes.Presence, tempModel.presence);
    }

    /// <summary>
    /// This is the single entry point for knob events and for SetValuesToNative. For example, an
    /// int of 2 becomes Middle, which goes to Gear_AmpDST_setMiddle and model.mid.
    /// </summary>
    void setControllerValue(int knobToEnum, float val)
    {
        eAmpDst_KnobTypes knob = (eAmpDst_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knob,val);
    }
    #endregion
}
