/*
 * Connects a three-knob distortion pedal's on-screen controls to the audio engine behind
 * Managers.AUM, and keeps a Gear_FullblastPedalModel in step with both. User input comes in
 * through events subscribed in Awake. The switch goes to setControllerOnOffState, and each knob
 * goes to setControllerValue, which turns the knob index into an enum and calls the native setter
 * before writing the model. Loading a preset or the defaults runs the other way: the model's
 * values go first into the knob and switch views, then to native, and from there back into the
 * model.
 */
using UnityEngine;

public enum eGear_FullBlastKnobTypes {
    Distortion,
    Level,
    Tone,
}

public class Gear_FullBlastPedal : DPBaseProcessorUI {
    public DPOnOffController onOffSwitch;
    public DPKnobController knobDistortion;
    public DPKnobController knobLevel;
    public DPKnobController knobTone;
    /// <summary>
    /// Holds the current settings. Each knob or switch change that reaches native is also stored
    /// here, and Start replaces this instance with baseModel when one is set.
    /// </summary>
    public Gear_FullblastPedalModel model = new Gear_FullblastPedalModel();

    /// <summary>
    /// Awake runs before Start, so these handlers are attached before any preset is applied.
    /// </summary>
    void Awake() {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
        knobDistortion.eventOnChangeValue += setControllerValue;
        knobLevel.eventOnChangeValue += setControllerValue;
        knobTone.eventOnChangeValue += setControllerValue;
    }

    void Start() {
        if (baseModel != null) {
            // This is a direct cast, so a baseModel of another model type throws
            // InvalidCastException here rather than being skipped.
            model = (Gear_FullblastPedalModel)baseModel;
            applyPresetValues(model);
        }
    }

    #region Native Methods
    /// <summary>
    /// The native side takes and returns its on/off flag as an int, so bools pass through the
    /// DPUtils converters in both directions.
    /// </summary>
    public void Gear_FullBlastPedal_setEnabled(bool isEnabled) {
        Managers.AUM.FullBlastPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public bool Gear_FullBlastPedal_isEnabled() {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.FullBlastPedal_isEnabled());
    }

    public void Gear_FullBlastPedal_setDistortion(float val) {
        Managers.AUM.FullBlastPedal_setDistortion(val);
    }

    public float Gear_FullBlastPedal_getDistortion() {
        return Managers.AUM.FullBlastPedal_getDistortion();
    }
    
    public void Gear_FullBlastPedal_setLevel(float val) {
        Managers.AUM.FullBlastPedal_setLevel(val);
    }

    public float Gear_FullBlastPedal_getLevel() {
        return Managers.AUM.FullBlastPedal_getLevel();
    }
    
    public void Gear_FullBlastPedal_setTone(float val) {
        Managers.AUM.FullBlastPedal_setTone(val);
    }

    public float Gear_FullBlastPedal_getTone() {
        return Managers.AUM.FullBlastPedal_getTone();
    }
    #endregion
    #region Controller and Native Connector Methods

    /// <summary>
    /// The knob's int is cast straight to the enum, so it must follow the declaration order: 0
    /// Distortion, 1 Level, 2 Tone. For example, index 1 with 0.5 sends 0.5 to the native level
    /// setter and sets model.level to 0.5.
    /// </summary>
    private void setControllerValue(int knobToEnum, float val) {
        eGear_FullBlastKnobTypes knobToEnumType = (eGear_FullBlastKnobTypes)knobToEnum;
        SetKnobValuesToNative(knobToEnumType, val);
    }

    private void SetKnobValuesToNative(eGear_FullBlastKnobTypes types, float val) {
        // There is no default case, so an int outside the enum matches nothing and leaves both
        // native and model unchanged.
        switch (types) {
            case eGear_FullBlastKnobTypes.Distortion:
                Gear_FullBlastPedal_setDistortion(val);
                model.distortion = val;
                break;
            case eGear_FullBlastKnobTypes.Level:
                Gear_FullBlastPedal_setLevel(val);
                model.level = val;
                break;
            case eGear_FullBlastKnobTypes.Tone:
                Gear_FullBlastPedal_setTone(val);
                model.tone = val;
                break;
        }
    }

    /// <summary>
    /// Changes only the view, with no native call and no model write. The UI is drawn from Value as
    /// read back after the assignment.
    /// </summary>
    public void SetKnobValuesToController(eGear_FullBlastKnobTypes types, float val) {
        switch (types) {
            case eGear_FullBlastKnobTypes.Distortion:
                knobDistortion.Value = val;
                knobDistortion.setValueToKnobUI(knobDistortion.Value);
                break;
            case eGear_FullBlastKnobTypes.Level:
                knobLevel.Value = val;
                knobLevel.setValueToKnobUI(knobLevel.Value);
                break;
            case eGear_FullBlastKnobTypes.Tone:
                knobTone.Value = val;
                knobTone.setValueToKnobUI(knobTone.Value);
                break;
        }
    }

    public void setControllerOnOffState(bool isEnabled) {
        Gear_FullBlastPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }

    /// <summary>
    /// View-only counterpart of setControllerOnOffState, used when loading values. It leaves the
    /// native state as it is.
    /// </summary>
    public void setOnOffStateToView(bool isEnabled) {
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }
    #endregion
    #region DPProcessorHelperMethVal
    /// <summary>
    /// The views are set before native, and only when the argument is a Gear_FullblastPedalModel.
    /// From Start, the argument is the model field itself, so the native pass writes each value
    /// back onto the same object.
    /// </summary>
    public override void applyPresetValues<T>(T currentModel) {
        base.applyPresetValues(model);
        if (currentModel is Gear_FullblastPedalModel tempModel) {
            SetValuesToUIControllers(tempModel);
            SetValuesToNative(tempModel);
        }
    }
    /// <summary>
    /// The argument goes only to the base call. The defaults come from a new model, which becomes
    /// baseModel and is then pushed to the views and to native.
    /// </summary>
    public override void applyDefaultValues<T>(T model) {
        base.applyDefaultValues(model);
        Gear_FullblastPedalModel fullBlast = new Gear_FullblastPedalModel();
        this.baseModel = fullBlast;
        SetValuesToUIControllers(fullBlast);
        SetValuesToNative(fullBlast);
    }
    public override void SetValuesToNative<T>(T model) {
        base.SetValuesToNative(model);
        if (model is Gear_FullblastPedalModel fullBlast) {
            setControllerOnOffState(fullBlast.isEnabled);
            SetKnobValuesToNative(eGear_FullBlastKnobTypes.Distortion, fullBlast.distortion);
            SetKnobValuesToNative(eGear_FullBlastKnobTypes.Level, fullBlast.level);
            SetKnobValuesToNative(eGear_FullBlastKnobTypes.Tone, fullBlast.tone);
        }
    }
    public override void SetValuesToUIControllers<T>(T model) {
        base.SetValuesToUIControllers(model);
        if (model is Gear_FullblastPedalModel fullBlast) {
            setOnOffStateToView(fullBlast.isEnabled);
            SetKnobValuesToController(eGear_FullBlastKnobTypes.Distortion, fullBlast.distortion);
            SetKnobValuesToController(eGear_FullBlastKnobTypes.Level, fullBlast.level);
            SetKnobValuesToController(eGear_FullBlastKnobTypes.Tone, fullBlast.tone);
        }
    }

    #endregion
}
