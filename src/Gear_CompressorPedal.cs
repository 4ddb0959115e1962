/*
 * Connects a compressor pedal's on/off switch, its five knobs and two lamp sprites to the native
 * engine through Managers.AUM, keeping a Gear_CompressorPedalModel matching what was sent. Each
 * knob's change event carries an index int, which is cast to eGear_CompressorKnobTypes.
 * SetKnobValuesToNative then calls the matching native setter and writes the model field. Loading
 * a preset or defaults first moves the switch, lamps and knob visuals, then sends on/off and all
 * five values to native in a fixed order. On both paths the lamps follow the enabled flag, so
 * exactly one of lampOn and lampOff is active.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Order must match the knob index ints: Threshold 0, MakeupGain 1, Release 2, Attack 3, Ratio 4.
/// </summary>
public enum eGear_CompressorKnobTypes
{
    Threshold,
    MakeupGain,
    Release,
    Attack,
    Ratio
}

public class Gear_CompressorPedal : DPBaseProcessorUI
{
    /// <summary>
    /// The switch event goes to setControllerOnOffState, which also drives the lamps.
    /// </summary>
    public DPOnOffController onOffSwitch;
    public DPKnobController knobThreshold;
    public DPKnobController knobMakeupGain;
    /// <summary>
    /// Drives the Release parameter and the model's release field.
    /// </summary>
    public DPKnobController knobReleaseValue;
    public DPKnobController knobAttack;
    public DPKnobController knobRatio;
    /// <summary>
    /// Shown only while the pedal is enabled; lampOff is its opposite, both switched by
    /// setOnOffLambState.
    /// </summary>
    public SpriteRenderer lampOn;
    public SpriteRenderer lampOff;
    /// <summary>
    /// Awake subscribes all six handlers before Start can apply a preset. Each knob lambda forwards
    /// the knob's own index int unchanged.
    /// </summary>
    private void Awake()
    {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;

        knobThreshold.eventOnChangeValue += (knobToEnum, val) => setControllerValue(knobToEnum, val);
        knobMakeupGain.eventOnChangeValue += (knobToEnum, val) => setControllerValue(knobToEnum, val);
        knobReleaseValue.eventOnChangeValue += (knobToEnum, val) => setControllerValue(knobToEnum, val);
        knobAttack.eventOnChangeValue += (knobToEnum, val) => setControllerValue(knobToEnum, val);
        knobRatio.eventOnChangeValue += (knobToEnum, val) => setControllerValue(knobToEnum, val);
    }
    private void Start()
    {
        // When there is no baseModel, the default model field stays and native receives nothing at
        // start.
        if(baseModel != null)
        {
            // Because of the as cast, a baseModel of another type leaves model null.
            model = baseModel as Gear_CompressorPedalModel;
            applyPresetValues(model);
        }
    }
    /// <summary>
    /// Each knob or switch change writes here right after the native call, so the fields track
    /// native as last set from this class.
    /// </summary>
    [HideInInspector]
    public Gear_CompressorPedalModel model = new Gear_CompressorPedalModel();

    /// <summary>
    /// set / get CompressorPedal On/Off state to /from native
    /// </summary>
    public void Gear_CompressorPedal_setEnabled(bool isEnabled)
    {
        // Native expects an int flag, produced from the bool by DPUtils.
        Managers.AUM.CompressorPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CompressorPedal_isEnabled()
    {
        // Reads the int flag from native and converts it back; the model is not consulted.
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.CompressorPedal_isEnabled());
    }

    /// <summary>
    /// set / get threshold to /from native.
    /// </summary>
    public void Gear_CompressorPedal_setThreshold(float val)
    {
        // Each setter in this group passes its value straight to native, with no clamping and no
        // model write.
        Managers.AUM.CompressorPedal_setThreshold(val);
    }
    public float Gear_CompressorPedal_getThreshold()
    {
        return Managers.AUM.CompressorPedal_getThreshold();
    }

    /// <summary>
    /// set / get gain to /from native
    /// </summary>
    public void Gear_CompressorPedal_setMakeupGain(float val)
    {
        // The native makeup-gain setter pairs with the model field named gain.
        Managers.AUM.CompressorPedal_setMakeupGain(val);
    }
    public float Gear_CompressorPedal_getMakeupGain()
    {
        return Managers.AUM.CompressorPedal_getMakeupGain();
    }


    /// <summary>
    /// set / get releaseValue to /from native
    /// </summary>
    public void Gear_CompressorPedal_setReleaseValue(float val)
    {
        // The native release setter pairs with the model field named release and the
        // knobReleaseValue knob.
        Managers.AUM.CompressorPedal_setReleaseValue(val);
    }
    public float Gear_CompressorPedal_getReleaseValue()
    {
        return Managers.AUM.CompressorPedal_getReleaseValue();
    }

    /// <summary>
    /// set / get attack to /from native
    /// </summary>
    public void Gear_CompressorPedal_setAttack(float val)
    {
        Managers.AUM.CompressorPedal_setAttack(val);
    }
    public float Gear_CompressorPedal_getAttack()
    {
        return Managers.AUM.CompressorPedal_getAttack();
    }


    /// <summary>
    /// set / get ratio to /from native.
    /// </summary>
    public void Gear_CompressorPedal_setRatio(float val)
    {
        Managers.AUM.CompressorPedal_setRatio(val);
    }
    public float Gear_CompressorPedal_getRatio()
    {
        return Managers.AUM.CompressorPedal_getRatio();
    }

    #region CompressorPedal_Controller KnobValues Communicator
    /// <summary>
    /// Receive Value from KnobController and Pass to SetKnobValuesToNative (Right Update KnobUI -> KnobController)
    /// </summary>
    void setControllerValue(int knobToEnum, float val)
    {
        // Indexes 0 to 4 map to Threshold, MakeupGain, Release, Attack and Ratio. Any other int
        // casts without error and is dropped by the default branch, so each knob's index must
        // match this order.
        var knobType = (eGear_CompressorKnobTypes)knobToEnum;
        SetKnobValuesToNative(knobType, val);
    }

    /// <summary>
    /// Set Knob Controller value from KnobController
    /// </summary>
    /// <param name="types"> Type of Knob. (eGear_CompressorKnobTypes)</param>
    /// <param name="val"> Value</param>
    void SetKnobValuesToNative(eGear_CompressorKnobTypes types, float val)
    {
        // Native is called before the model field is written in every branch, and the object
        // written is whatever model holds now.
        switch (types)
        {
            case eGear_CompressorKnobTypes.Threshold:
                {
                    Gear_CompressorPedal_setThreshold(val);
                    model.threshold = val;
                }
                break;
            case eGear_CompressorKnobTypes.MakeupGain:
                {
                    Gear_CompressorPedal_setMakeupGain(val);
                    // MakeupGain is stored in gain, so preset code must read gain to restore this
                    // knob.
                    model.gain = val;
                }
                break;
            case eGear_CompressorKnobTypes.Release:
                {
                    Gear_CompressorPedal_setReleaseValue(val);
                    // Release is stored in release, matching the read in SetValuesToNative.
                    model.release = val;
                }
                break;
            case eGear_CompressorKnobTypes.Attack:
                {
                    Gear_CompressorPedal_setAttack(val);
                    model.attack = val;
                }
                break;
            case eGear_CompressorKnobTypes.Ratio:
                {
                    Gear_CompressorPedal_setRatio(val);
                    model.ratio = val;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Set Values to KnobController on UI (Pass value to KnobController for rotation of knob ui)
    /// </summary>
    /// <param name="types"> Type of Knob. (eGear_CompressorKnobTypes)</param>
    /// <param name="val"> Value</param>
    public void SetKnobValuesToController(eGear_CompressorKnobTypes types, float val)
    {
        // Each branch assigns Value, then passes Value back so the knob rotates to the value the
        // controller holds after assignment.
        switch (types)
        {
            case eGear_CompressorKnobTypes.Threshold:
                {
                    knobThreshold.Value = val;
                    knobThreshold.setValueToKnobUI(knobThreshold.Value);
                }
                break;
            case eGear_CompressorKnobTypes.MakeupGain:
                {
                    knobMakeupGain.Value = val;
                    knobMakeupGain.setValueToKnobUI(knobMakeupGain.Value);
                }
                break;
            case eGear_CompressorKnobTypes.Release:
                {
                    knobReleaseValue.Value = val;
                    knobReleaseValue.setValueToKnobUI(knobReleaseValue.Value);
                }
                break;
            case eGear_CompressorKnobTypes.Attack:
                {
                    knobAttack.Value = val;
                    knobAttack.setValueToKnobUI(knobAttack.Value);
                }
                break;
            case eGear_CompressorKnobTypes.Ratio:
                {
                    knobRatio.Value = val;
                    knobRatio.setValueToKnobUI(knobRatio.Value);
                }
                break;
            default:
                break;
        }
    }
    #endregion

    /// <summary>
    /// On/Off state for Compressor Pedal Gear
    /// </summary>
    public void setControllerOnOffState(bool isEnabled)
    {
        // Native, then the model flag, then the lamps, then GearIcon's enabled look.
        Gear_CompressorPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        setOnOffLambState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }

    public void setOnOffStateToView(bool isEnabled)
    {
        // Visual counterpart: switch, lamps and icon change, but native and the model do not.
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        setOnOffLambState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }



    public override void applyPresetValues<T>(T currentModel)
    {
        base.applyPresetValues(model);
        Gear_CompressorPedalModel compressor = currentModel as Gear_CompressorPedalModel;
        // A model of another type stops after the base call, leaving view and native as they were.
        if (compressor != null)
        {
            // View first, then native, so the controls show the preset before the same values
            // reach native and the model field.
            SetValuesToUIControllers(compressor);
            SetValuesToNative(compressor);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        // The argument reaches only the base call; the defaults applied come from a new model that
        // also becomes baseModel.
        base.applyDefaultValues<T>(model);
        Gear_CompressorPedalModel compressor = new Gear_CompressorPedalModel();
        base.baseModel = compressor;
        SetValuesToUIControllers(compressor);
        SetValuesToNative(compressor);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        Gear_CompressorPedalModel compressor = model as Gear_CompressorPedalModel;
        if (compressor == null)
        {
            return;
        }

        // On/off first, then Threshold, MakeupGain, Release, Attack and Ratio, each also written
        // into the model field.
        setControllerOnOffState(compressor.isEnabled);
        SetKnobValuesToNative(eGear_CompressorKnobTypes.Threshold, compressor.threshold);
        SetKnobValuesToNative(eGear_CompressorKnobTypes.MakeupGain, compressor.gain);
        SetKnobValuesToNative(eGear_CompressorKnobTypes.Release, compressor.release);
        SetKnobValuesToNative(eGear_CompressorKnobTypes.Attack, compressor.attack);
        SetKnobValuesToNative(eGear_CompressorKnobTypes.Ratio, compressor.ratio);

    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_CompressorPedalModel compressor = model as Gear_CompressorPedalModel;
        if (compressor == null)
        {
            return;
        }

        // Same sequence as SetValuesToNative but limited to switch, lamps, icon and knob visuals.
        setOnOffStateToView(compressor.isEnabled);
        SetKnobValuesToController(eGear_CompressorKnobTypes.Threshold, compressor.threshold);
        SetKnobValuesToController(eGear_CompressorKnobTypes.MakeupGain, compressor.gain);
        SetKnobValuesToController(eGear_CompressorKnobTypes.Release, compressor.release);
        SetKnobValuesToController(eGear_CompressorKnobTypes.Attack, compressor.attack);
        SetKnobValuesToController(eGear_CompressorKnobTypes.Ratio, compressor.ratio);

    }

    private void setOnOffLambState(bool isEnabled)
    {
        // The two lamps are always set to opposite states: true shows lampOn and hides lampOff,
        // false does the reverse.
        if (isEnabled)
        {
            lampOn.gameObject.SetActive(true);
            lampOff.gameObject.SetActive(false);
        }
        else
        {
            lampOn.gameObject.SetActive(false);
            lampOff.gameObject.SetActive(true);
        }
    }

}
