/*
 * Drives six knob controls for an amp processor whose parameters live in native code behind
 * Managers.AUM, keeping a Gear_AmpJCM800Model in step with what was last sent. Knob events carry
 * an int and a float. setControllerValue casts the int to eAmpJCM800_KnobTypes, and
 * SetKnobValuesToNative calls the matching native setter before writing the model field. Applying
 * a model first repositions the knob graphics, then replays every value through setControllerValue
 * and sends the enabled flag last. Unlike a knob turn, the UI pass never touches native.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bass is 0 here, not Gain. The knob events use 0 Bass, 1
/// Middle, 2 Treble, 3 Master, 4 Presence, 5 PreAmp, so keep this order.
/// </summary>
public enum eAmpJCM800_KnobTypes
{
    Bass,
    Middle,
    Treble,
    Master,
    Presence,
    PreAmp,
}

public class Gear_AmpJCM800 : DPBaseProcessorUI
{
    /// <summary>
    /// Start replaces it with baseModel, and applyDefaultValues replaces it with the new default
    /// model. Each SetKnobValuesToNative call writes one of its fields.
    /// </summary>
    public Gear_AmpJCM800Model model = new Gear_AmpJCM800Model();
    public DPKnobController knobBass;
    public DPKnobController knobMiddle;
    public DPKnobController knobTreble;
    public DPKnobController knobMaster;
    public DPKnobController knobPresence;
    public DPKnobController knobPreAmp;

    public float resizeModifierValForIPad;

    void Awake()
    {
        // All six knobs call one handler, and the int each event carries selects the parameter.
        knobBass.eventOnChangeValue += setControllerValue;
        knobMiddle.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobMaster.eventOnChangeValue += setControllerValue;
        knobPresence.eventOnChangeValue += setControllerValue;
        knobPreAmp.eventOnChangeValue += setControllerValue;

        RescaleProcessor (_tr);
    }

    private void Start()
    {
        if (baseModel != null)
        {
            // The cast needs baseModel to be a Gear_AmpJCM800Model and throws InvalidCastException
            // otherwise.
            model = (Gear_AmpJCM800Model)baseModel;
            // mod and model are the same object here, so replaying values through
            // SetKnobValuesToNative rewrites model with its own values.
            applyPresetValues<Gear_AmpJCM800Model>(model);
        }
    }

    #region Call Native Functions

    //actions
    public bool Gear_AmpJCM800_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.JCM800Amp_isEnabled());
    }

    public void Gear_AmpJCM800_setEnabled(bool isEnabled)
    {
        // The bool is converted to the native int form before the call.
        Managers.AUM.JCM800Amp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public void Gear_AmpJCM800_setBass(float val)
    {
        Managers.AUM.JCM800Amp_setBass(val);
    }

    public float Gear_AmpJCM800_getBass()
    {
        return Managers.AUM.JCM800Amp_getBass();
    }

    public void Gear_AmpJCM800_setMiddle(float val)
    {
        Managers.AUM.JCM800Amp_setMiddle(val);
    }

    public float Gear_AmpJCM800_getMiddle()
    {
        return Managers.AUM.JCM800Amp_getMiddle();
    }


    public void Gear_AmpJCM800_setTreble(float val)
    {
        Managers.AUM.JCM800Amp_setTreble(val);
    }

    public float Gear_AmpJCM800_getTreble()
    {
        return Managers.AUM.JCM800Amp_getTreble();
    }

    public void Gear_AmpJCM800_setMaster(float val)
    {
        Managers.AUM.JCM800Amp_setMaster(val);
    }

    public float Gear_AmpJCM800_getMaster()
    {
        return Managers.AUM.JCM800Amp_getMaster();
    }

    public void Gear_AmpJCM800_setPresence(float val)
    {
        Managers.AUM.JCM800Amp_setPresence(val);
    }

    public float Gear_AmpJCM800_getPresence()
    {
        return Managers.AUM.JCM800Amp_getPresence();
    }

    public void Gear_AmpJCM800_setPreAmp(float val)
    {
        Managers.AUM.JCM800Amp_setPreamp(val);
    }

    public float Gear_AmpJCM800_getPreAmp()
    {
        return Managers.AUM.JCM800Amp_getPreamp();
    }

    /// <summary>
    /// Moves only the knob graphic for one parameter, leaving native and model alone.
    /// </summary>
    public void SetKnobValuesToController(eAmpJCM800_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpJCM800_KnobTypes.Bass:
                // The knob is drawn from Value as read back after assignment, rather than from
                // val.
                knobBass.Value = val;
                knobBass.setValueToKnobUI(knobBass.Value);
                break;
            case eAmpJCM800_KnobTypes.Middle:
                knobMiddle.Value = val;
                knobMiddle.setValueToKnobUI(knobMiddle.Value);
                break;
            case eAmpJCM800_KnobTypes.Treble:
                knobTreble.Value = val;
                knobTreble.setValueToKnobUI(knobTreble.Value);
                break;
            case eAmpJCM800_KnobTypes.Master:
                knobMaster.Value = val;
                knobMaster.setValueToKnobUI(knobMaster.Value);
                break;
            case eAmpJCM800_KnobTypes.Presence:
                knobPresence.Value = val;
                knobPresence.setValueToKnobUI(knobPresence.Value);
                break;
            case eAmpJCM800_KnobTypes.PreAmp:
                knobPreAmp.Value = val;
                knobPreAmp.setValueToKnobUI(knobPreAmp.Value);
                break;
            // Ints outside 0 to 5, once cast, fall here and change nothing.
            default:
                break;
        }
    }

    /// <summary>
    /// Sends to native first and then writes the model field. The model fields middle and preamp
    /// hold the values for the enum's Middle and PreAmp.
    /// </summary>
    public void SetKnobValuesToNative(eAmpJCM800_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpJCM800_KnobTypes.Bass:
                Gear_AmpJCM800_setBass(val);
                model.bass = val;
                break;
            case eAmpJCM800_KnobTypes.Middle:
                Gear_AmpJCM800_setMiddle(val);
                model.middle = val;
                break;
            case eAmpJCM800_KnobTypes.Treble:
                Gear_AmpJCM800_setTreble(val);
                model.treble = val;
                break;
            case eAmpJCM800_KnobTypes.Master:
                Gear_AmpJCM800_setMaster(val);
                model.master = val;
                break;
            case eAmpJCM800_KnobTypes.Presence:
                Gear_AmpJCM800_setPresence(val);
                model.presence = val;
                break;
            case eAmpJCM800_KnobTypes.PreAmp:
                Gear_AmpJCM800_setPreAmp(val);
                model.preamp = val;
                break;
            // An unmatched knob type leaves native and model untouched.
            default:
                break;
        }
    }

    #endregion

    #region Overrides

    public override void applyPresetValues<T>(T mod)
    {
        // The base gets the current model field, and mod only goes further below when it is a
        // Gear_AmpJCM800Model.
        base.applyPresetValues<Gear_AmpJCM800Model>(model);
        Gear_AmpJCM800Model tempModel = mod as Gear_AmpJCM800Model;
        if (tempModel != null)
        {
            // Graphics are set before native, so the knobs already show the preset when its values
            // are replayed.
            SetValuesToUIControllers<Gear_AmpJCM800Model>(tempModel);
            SetValuesToNative<Gear_AmpJCM800Model>(tempModel);
        }
    }

    /// <summary>
    /// Resets to a new default model, stores it as baseModel and model, and then resyncs the UI and
    /// native from it.
    /// </summary>
    public override void applyDefaultValues<T> (T model)
    {
        base.applyDefaultValues<T> (model);
        Gear_AmpJCM800Model m = new Gear_AmpJCM800Model();
        // Both fields now point at m, so the model writes inside SetValuesToNative copy m's values
        // onto m itself, and later knob turns edit this default model.
        baseModel = this.model = m;
        SetValuesToUIControllers<Gear_AmpJCM800Model>(m);
        SetValuesToNative<Gear_AmpJCM800Model>(m);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        Gear_AmpJCM800Model tempModel = model as Gear_AmpJCM800Model;
        if (tempModel == null)
        {
            return;
        }
        
        // Presence is positioned first, ahead of Bass, in the same order the native pass below
        // uses.
        SetKnobValuesToController(eAmpJCM800_KnobTypes.Presence, tempModel.presence);
        SetKnobValuesToController(eAmpJCM800_KnobTypes.Bass, tempModel.bass);
        SetKnobValuesToController(eAmpJCM800_KnobTypes.Middle, tempModel.middle);
        SetKnobValuesToController(eAmpJCM800_KnobTypes.Treble, tempModel.treble);
        SetKnobValuesToController(eAmpJCM800_KnobTypes.Master, tempModel.master);
        SetKnobValuesToController(eAmpJCM800_KnobTypes.PreAmp, tempModel.preamp);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        Gear_AmpJCM800Model tempModel = model as Gear_AmpJCM800Model;
        if (tempModel == null)
        {
            return;
        }
        
        // Presence is sent first, then Bass through PreAmp. Each call goes through the same
        // handler as a knob turn, so model is updated too.
        setControllerValue((int)eAmpJCM800_KnobTypes.Presence, tempModel.presence);
        setControllerValue((int)eAmpJCM800_KnobTypes.Bass, tempModel.bass);
        setControllerValue((int)eAmpJCM800_KnobTypes.Middle, tempModel.middle);
        setControllerValue((int)eAmpJCM800_KnobTypes.Treble, tempModel.treble);
        setControllerValue((int)eAmpJCM800_KnobTypes.Master, tempModel.master);
        setControllerValue((int)eAmpJCM800_KnobTypes.PreAmp, tempModel.preamp);
        // The enabled flag follows all six parameters.
        Gear_AmpJCM800_setEnabled(tempModel.isEnabled);
    }

    void setControllerValue(int knobToEnum, float val)
    {
        // For example, 5 becomes PreAmp and reaches Gear_AmpJCM800_setPreAmp, which calls the
        // native preamp setter, and model.preamp is set.
        eAmpJCM800_KnobTypes knob = (eAmpJCM800_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knob,val);
    }
    #endregion
}
