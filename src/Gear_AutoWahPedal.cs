/*
 * Connects an auto-wah pedal's on/off switch and its Level and Wah knobs to the native audio
 * engine through Managers.AUM. It keeps a Gear_AutoWahPedalModel matching what was sent. User
 * input goes one way: Awake subscribes to the switch and knob events, each knob event is cast to
 * eGear_AutoWahKnobTypes, and SetKnobValuesToNative calls native and then writes the model field.
 * Presets and defaults go the other way: SetValuesToUIControllers moves the switch and knob
 * visuals, then SetValuesToNative sends the same values to native and the model. Start runs this
 * path when the base class already holds a baseModel.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Order must match the knob index ints: Level 0, Wah 1.
/// </summary>
public enum eGear_AutoWahKnobTypes
{
    Level,
    Wah
}

public class Gear_AutoWahPedal : DPBaseProcessorUI
{
    /// <summary>
    /// Its eventOnOffAction is routed to setControllerOnOffState, while setOnOffStateToView sets
    /// its isActive and look directly.
    /// </summary>
    public DPOnOffController onOffSwitch;
    public DPKnobController knobLevel;
    public DPKnobController knobWah;
    /// <summary>
    /// Unity runs Awake before Start, so these handlers are in place by the time Start applies a
    /// preset. Both lambdas pass on the index int the knob reports, so that index decides which
    /// parameter a knob drives.
    /// </summary>
    private void Awake()
    {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;

        knobLevel.eventOnChangeValue += (knobToEnum, val) => setControllerValue(knobToEnum, val);
        knobWah.eventOnChangeValue += (knobToEnum, val) => setControllerValue(knobToEnum, val);
    }
    private void Start()
    {
        // Without a baseModel the field keeps the freshly constructed model, and nothing is sent
        // to native at start.
        if(baseModel != null)
        {
            // The cast uses as, so model becomes null if baseModel is another model type.
            model = baseModel as Gear_AutoWahPedalModel;
            applyPresetValues(model);
        }
    }
    /// <summary>
    /// Every knob and switch change writes into this model right after the matching native call, so
    /// it mirrors what native was last sent.
    /// </summary>
    [HideInInspector]
    public Gear_AutoWahPedalModel model = new Gear_AutoWahPedalModel();

    /// <summary>
    /// get / set AutoWahPedal On/Off state from/to native
    /// </summary>
    public void Gear_AutoWahPedal_setEnabled(bool isEnabled)
    {
        // Native takes the flag as an int, so the bool is converted through DPUtils before the
        // call.
        Managers.AUM.AutoWahPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_AutoWahPedal_isEnabled()
    {
        // Reads the native int flag and converts it back to a bool; the model is not consulted.
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.AutoWahPedal_isEnabled());
    }

    /// <summary>
    /// get / set level to /from native
    /// </summary>
    public void Gear_AutoWahPedal_setLevel(float val)
    {
        // The value is passed through unchanged; no clamping or scaling happens on this side, and
        // the model is not touched here.
        Managers.AUM.AutoWahPedal_setLevel(val);
    }
    public float Gear_AutoWahPedal_getLevel()
    {
        return Managers.AUM.AutoWahPedal_getLevel();
    }

    /// <summary>
    /// get / set Wah to /from native
    /// </summary>
    public void Gear_AutoWahPedal_setWah(float val)
    {
        Managers.AUM.AutoWahPedal_setWah(val);
    }
    public float Gear_AutoWahPedal_getWah()
    {
        return Managers.AUM.AutoWahPedal_getWah();
    }

    #region AutoWahPedal_Controller KnobValues Communicator
    /// <summary>
    /// Receive Value from KnobController and Pass to SetKnobValuesToNative (Right Update KnobUI -> KnobController)
    /// </summary>
    void setControllerValue(int knobToEnum, float val)
    {
        // An int outside 0 and 1 still casts without error, falls to the default branch, and the
        // change is dropped.
        var knobType = (eGear_AutoWahKnobTypes)knobToEnum;
        SetKnobValuesToNative(knobType, val);
    }

    /// <summary>
    /// Set Knob Controller value from KnobController
    /// </summary>
    /// <param name="types"> Type of Knob.(eGear_AutoWahKnobTypes)</param>
    /// <param name="val"> Value</param>
    void SetKnobValuesToNative(eGear_AutoWahKnobTypes types, float val)
    {
        // In each branch native is written before the model field, and the object written is
        // whatever the model field holds at that moment.
        switch (types)
        {
            case eGear_AutoWahKnobTypes.Level:
                {
                    Gear_AutoWahPedal_setLevel(val);
                    model.level = val;
                }
                break;
            case eGear_AutoWahKnobTypes.Wah:
                {
                    Gear_AutoWahPedal_setWah(val);
                    model.wah = val;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Set Values to KnobController on UI (Pass value to KnobController for rotation of knob ui)
    /// </summary>
    /// <param name="types"> Type of Knob.(eGear_AutoWahKnobTypes)</param>
    /// <param name="val"> Value</param>
    public void SetKnobValuesToController(eGear_AutoWahKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_AutoWahKnobTypes.Level:
                {
                    // Value is assigned first and then read back for the rotation, so the knob UI
                    // shows whatever Value holds after assignment.
                    knobLevel.Value = val;
                    knobLevel.setValueToKnobUI(knobLevel.Value);
                }
                break;
            case eGear_AutoWahKnobTypes.Wah:
                {
                    knobWah.Value = val;
                    knobWah.setValueToKnobUI(knobWah.Value);
                }
                break;
            default:
                break;
        }
    }
    #endregion


    /// <summary>
    /// On/Off state for Wah Gear
    /// </summary>
    public void setControllerOnOffState(bool isEnabled)
    {
        // Native first, then the model flag, then GearIcon's enabled look; setOnOffStateToView is
        // the counterpart that leaves native and the model alone.
        Gear_AutoWahPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }

    public void setOnOffStateToView(bool isEnabled)
    {
        // Only the switch and the icon change here; native and the model are updated by
        // SetValuesToNative.
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }


    public override void applyPresetValues<T>(T currentModel)
    {
        base.applyPresetValues(model);
        Gear_AutoWahPedalModel autowah = currentModel as Gear_AutoWahPedalModel;
        // When currentModel is not a Gear_AutoWahPedalModel, only the base call runs and neither
        // view nor native changes.
        if (autowah != null)
        {
            // The view is set before native, so the switch and knobs show the preset first and
            // then the same values go to native and into the model field.
            SetValuesToUIControllers(autowah);
            SetValuesToNative(autowah);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues<T>(model);
        // Defaults come from a newly constructed model, not from the argument, which only reaches
        // the base call.
        Gear_AutoWahPedalModel autowah = new Gear_AutoWahPedalModel();
        base.baseModel = autowah;
        SetValuesToUIControllers(autowah);
        SetValuesToNative(autowah);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        Gear_AutoWahPedalModel autowah = model as Gear_AutoWahPedalModel;
        if (autowah == null)
        {
            return;
        }
        // Order is enabled flag, then Level, then Wah, and each step also writes into the model
        // field.
        setControllerOnOffState(autowah.isEnabled);
        SetKnobValuesToNative(eGear_AutoWahKnobTypes.Level, autowah.level);
        SetKnobValuesToNative(eGear_AutoWahKnobTypes.Wah, autowah.wah);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_AutoWahPedalModel autowah = model as Gear_AutoWahPedalModel;
        if (autowah == null)
        {
            return;
        }

        // Mirrors SetValuesToNative in the same order but only for the switch, icon and knob
        // visuals.
        setOnOffStateToView(autowah.isEnabled);
        SetKnobValuesToController(eGear_AutoWahKnobTypes.Level, autowah.level);
        SetKnobValuesToController(eGear_AutoWahKnobTypes.Wah, autowah.wah);
    }
}
