/*
 * Links a chorus pedal's on/off switch and its Depth, Mix and Speed knobs to the native engine
 * through Managers.AUM, keeping a Gear_ChorusPedalModel in line with what was sent. Each knob's
 * change event hands over an index int that is cast to eGear_ChorusKnobTypes.
 * SetKnobValuesToNative then calls the matching native setter and stores the value in the model
 * field. Applying a preset or defaults first moves the switch and knob visuals, then sends on/off,
 * Depth, Mix and Speed to native in that order. Start applies baseModel this way once Awake has
 * subscribed the handlers.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Order must match the knob index ints: Depth 0, Mix 1, Speed 2.
/// </summary>
public enum eGear_ChorusKnobTypes
{
    Depth,
    Mix,
    Speed
}

public class Gear_ChorusPedal : DPBaseProcessorUI
{
    /// <summary>
    /// Toggling it calls setControllerOnOffState; setOnOffStateToView changes its state from code
    /// without native calls.
    /// </summary>
    public DPOnOffController onOffSwitch;
    public DPKnobController knobDepth;
    public DPKnobController knobMix;
    public DPKnobController knobSpeed;

    /// <summary>
    /// The three knob lambdas differ only in which knob raises them; the reported index int alone
    /// picks the parameter.
    /// </summary>
    private void Awake()
    {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;

        knobDepth.eventOnChangeValue += (knobToEnum, val) => setControllerValue(knobToEnum, val);
        knobMix.eventOnChangeValue += (knobToEnum, val) => setControllerValue(knobToEnum, val);
        knobSpeed.eventOnChangeValue += (knobToEnum, val) => setControllerValue(knobToEnum, val);
    }
    private void Start()
    {
        // No baseModel means no native call at start, and the field keeps its new default
        // instance.
        if(baseModel != null)
        {
            // An as cast, so a baseModel of another type makes model null.
            model = baseModel as Gear_ChorusPedalModel;
            applyPresetValues(model);
        }
    }
    /// <summary>
    /// Target of every knob and switch write, each made just after the native call for the same
    /// value.
    /// </summary>
    [HideInInspector]
    public Gear_ChorusPedalModel model = new Gear_ChorusPedalModel();

    /// <summary>
    /// set / get Chorus On/off state to /from native.
    /// </summary>
    public bool Gear_ChorusPedal_isEnabled()
    {
        // Converts the native int flag into a bool; the model is not read.
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.ChorusPedal_isEnabled());
    }
    public void Gear_ChorusPedal_setEnabled(bool isEnabled)
    {
        // DPUtils turns the bool into the int flag native takes.
        Managers.AUM.ChorusPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    /// <summary>
    /// set / Get chorus depth to /from native.
    /// </summary>
    public float Gear_ChorusPedal_getDepth()
    {
        return Managers.AUM.ChorusPedal_getDepth();
    }
    public void Gear_ChorusPedal_setDepth(float val)
    {
        // Values go to native unchanged, with no clamping here and no model write.
        Managers.AUM.ChorusPedal_setDepth(val);
    }

    /// <summary>
    /// set / Get chorus speed to /from native.
    /// </summary>
    public float Gear_ChorusPedal_getSpeed()
    {
        return Managers.AUM.ChorusPedal_getSpeed();
    }
    public void Gear_ChorusPedal_setSpeed(float val)
    {
        Managers.AUM.ChorusPedal_setSpeed(val);
    }


    /// <summary>
    /// get / set mix to /from native
    /// </summary>
    public float Gear_ChorusPedal_getMix()
    {
        return Managers.AUM.ChorusPedal_getMix();
    }
    public void Gear_ChorusPedal_setMix(float val)
    {
        Managers.AUM.ChorusPedal_setMix(val);
    }


    #region ChorusPedal_Controller KnobValues Communicator
    /// <summary>
    /// Receive Value from KnobController and Pass to SetKnobValuesToNative (Right Update KnobUI -> KnobController)
    /// </summary>
    void setControllerValue(int knobToEnum, float val)
    {
        // Indexes 0 to 2 map to Depth, Mix and Speed; any other int casts silently and is ignored
        // by the default branch.
        var knobType = (eGear_ChorusKnobTypes)knobToEnum;
        SetKnobValuesToNative(knobType, val);
    }

    /// <summary>
    /// Set Knob Controller value from KnobController
    /// </summary>
    /// <param name="types"> Type of Knob.(eGear_ChorusKnobTypes)</param>
    /// <param name="val"> Value</param>
    void SetKnobValuesToNative(eGear_ChorusKnobTypes types, float val)
    {
        // Each branch calls native first, then stores the same value in the matching field of the
        // current model object.
        switch (types)
        {
            case eGear_ChorusKnobTypes.Depth:
                {
                    Gear_ChorusPedal_setDepth(val);
                    model.depth = val;
                }
                break;
            case eGear_ChorusKnobTypes.Mix:
                {
                    Gear_ChorusPedal_setMix(val);
                    model.mix = val;
                }
                break;
            case eGear_ChorusKnobTypes.Speed:
                {
                    Gear_ChorusPedal_setSpeed(val);
                    model.speed = val;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Set Values to KnobController on UI (Pass value to KnobController for rotation of knob ui)
    /// </summary>
    /// <param name="types"> Type of Knob.(eGear_ChorusKnobTypes)</param>
    /// <param name="val"> Value</param>
    public void SetKnobValuesToController(eGear_ChorusKnobTypes types, float val)
    {
        // Assigning Value and then passing Value back makes the rotation follow whatever the
        // controller holds after assignment.
        switch (types)
        {
            case eGear_ChorusKnobTypes.Depth:
                {
                    knobDepth.Value = val;
                    knobDepth.setValueToKnobUI(knobDepth.Value);
                }
                break;
            case eGear_ChorusKnobTypes.Mix:
                {
                    knobMix.Value = val;
                    knobMix.setValueToKnobUI(knobMix.Value);
                }
                break;
            case eGear_ChorusKnobTypes.Speed:
                {
                    knobSpeed.Value = val;
                    knobSpeed.setValueToKnobUI(knobSpeed.Value);
                }
                break;
            default:
                break;
        }
    }
    #endregion


    /// <summary>
    /// On/Off state for Chorus Gear
    /// </summary>
    public void setControllerOnOffState(bool isEnabled)
    {
        // Native first, then the model flag, then GearIcon's enabled look.
        Gear_ChorusPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }

    public void setOnOffStateToView(bool isEnabled)
    {
        // Switch and icon only; native and the model are untouched.
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }


    public override void applyPresetValues<T>(T currentModel)
    {
        base.applyPresetValues(model);
        Gear_ChorusPedalModel chorus = currentModel as Gear_ChorusPedalModel;
        // If currentModel is not a chorus model, only the base call runs.
        if(chorus != null)
        {
            // View before native: the knobs and switch show the preset, then the same values go to
            // native and the model field.
            SetValuesToUIControllers(chorus);
            SetValuesToNative(chorus);
        }
    }

    public override void applyDefaultValues<T>(T defaultModel)
    {
        // The argument reaches only the base call; the values applied come from the new model
        // below.
        base.applyDefaultValues<T>(defaultModel);
        // The reset uses a fresh model as baseModel and as the model field.
        Gear_ChorusPedalModel chorus = new Gear_ChorusPedalModel();
        base.baseModel = model = chorus;
        // The new model is also the model field, so the native writes below store into it.
        SetValuesToUIControllers(chorus);
        SetValuesToNative(chorus);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        Gear_ChorusPedalModel chorus = model as Gear_ChorusPedalModel;
        if(chorus == null)
        {
            return;
        }

        // Fixed order: on/off, Depth, Mix, Speed.
        setControllerOnOffState(chorus.isEnabled);
        SetKnobValuesToNative(eGear_ChorusKnobTypes.Depth, chorus.depth);
        SetKnobValuesToNative(eGear_ChorusKnobTypes.Mix, chorus.mix);
        SetKnobValuesToNative(eGear_ChorusKnobTypes.Speed, chorus.speed);

    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_ChorusPedalModel chorus = model as Gear_ChorusPedalModel;
        if (chorus == null)
        {
            return;
        }

        // Same order as SetValuesToNative but only the switch, icon and knob visuals move.
        setOnOffStateToView(chorus.isEnabled);
        SetKnobValuesToController(eGear_ChorusKnobTypes.Depth, chorus.depth);
        SetKnobValuesToController(eGear_ChorusKnobTypes.Mix, chorus.mix);
        SetKnobValuesToController(eGear_ChorusKnobTypes.Speed, chorus.speed);
    }

}
