/*
 * Drives a noise gate's single threshold knob and on/off switch, forwarding both to the native
 * engine through Managers.AUM. It also records them in a Gear_NoiseGatePedalModel. Awake wires the
 * knob and switch to their handlers. Presets and defaults are pushed into the views first and then
 * to native, and the native pass reuses the knob handler.
 */
using UnityEngine;

public class Gear_NoiseGatePedal : DPBaseProcessorUI {
    public DPKnobController knobThreshold;
    public DPOnOffController onoffSwitch;
    /// <summary>
    /// Current settings. Start replaces it with baseModel when one is present, and the knob and
    /// switch handlers write into it.
    /// </summary>
    public Gear_NoiseGatePedalModel model = new Gear_NoiseGatePedalModel();

    void Awake() {
       knobThreshold.eventOnChangeValue += SetControllerValue;
       onoffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    void Start() {
        if (baseModel != null) {
            // Direct cast, so a baseModel of any other model type throws InvalidCastException.
            model = (Gear_NoiseGatePedalModel)baseModel;
            applyPresetValues(model);
        }
    }

    #region Native Calls
    /// <summary>
    /// The enabled flag is exchanged with native as an int through the DPUtils converters.
    /// </summary>
    public bool NoiseGate_isEnabled() {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.NoiseGatePedal_isEnabled());
    }

    public void NoiseGate_setEnabled(bool isEnabled) {
        Managers.AUM.NoiseGatePedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public void NoiseGate_setAttack(float val) {
        Managers.AUM.NoiseGatePedal_setAttack(val);
    }

    public void NoiseGate_setReleaseValue(float val) {
        Managers.AUM.NoiseGatePedal_setReleaseValue(val);
    }

    public void NoiseGate_setThreshold(float val) {
        Managers.AUM.NoiseGatePedal_setThreshold(val);
    }

    public float NoiseGate_getAttack() {
        return Managers.AUM.NoiseGatePedal_getAttack();
    }

    public float NoiseGate_getReleaseValue() {
        return Managers.AUM.NoiseGatePedal_getReleaseValue();
    }

    public float NoiseGate_getThreshold() {
        return Managers.AUM.NoiseGatePedal_getThreshold();
    }
    #endregion
    #region Controller and System Connection Methods
    /// <summary>
    /// The index is ignored because only the threshold knob feeds this handler. The value goes to
    /// native first and is then stored as model.threshold.
    /// </summary>
    private void SetControllerValue(int index, float val) {
        SetKnobValuesToNative(val);
        model.threshold = val;
    }

    private void SetKnobValuesToNative(float val) {
        NoiseGate_setThreshold(val);
    }

    /// <summary>
    /// Switch handler that sets native, stores the flag in model and updates the gear icon.
    /// </summary>
    public void setControllerOnOffState(bool active) {
        NoiseGate_setEnabled(active);
        model.isEnabled = active;
        GearIcon.setGearActiveViewState(active);
    }
    #endregion
    #region DPProcessorHelperMethVal

    public void setOnOffStateToView(bool isEnabled) {
        onoffSwitch.isActive = isEnabled;
        onoffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }

    /// <summary>
    /// View-only update. The value read back from Value is what the knob draws.
    /// </summary>
    public void SetKnobValuesToController(float val) {
        knobThreshold.Value = val;
        knobThreshold.setValueToKnobUI(knobThreshold.Value);
    }

    /// <summary>
    /// Acts only on a Gear_NoiseGatePedalModel argument, setting the views before native.
    /// </summary>
    public override void applyPresetValues<T>(T currentModel) {
        base.applyPresetValues(model);
        if (currentModel is Gear_NoiseGatePedalModel tempModel) {
            SetValuesToUIControllers(tempModel);
            SetValuesToNative(tempModel);
        }
    }

    /// <summary>
    /// Defaults come from a new model regardless of the argument. baseModel and model are replaced.
    /// </summary>
    public override void applyDefaultValues<T>(T model) {
        base.applyDefaultValues(model);
        Gear_NoiseGatePedalModel tempmodel = new Gear_NoiseGatePedalModel();
        // Because model is assigned too, the native pass below writes its values into this new
        // instance.
        this.baseModel = this.model = tempmodel;
        SetValuesToUIControllers(tempmodel);
        SetValuesToNative(tempmodel);
    }
    
    public override void SetValuesToNative<T>(T model) {
        base.SetValuesToNative(model);
        if (model is Gear_NoiseGatePedalModel noiseGate) {
            setControllerOnOffState(noiseGate.isEnabled);
            // Passes index 0, which SetControllerValue ignores, so the threshold reaches native
            // and model the same way a knob turn does.
            SetControllerValue(0, noiseGate.threshold);
        }
    }

    public override void SetValuesToUIControllers<T>(T model) {
        base.SetValuesToUIControllers(model);
        if (model is Gear_NoiseGatePedalModel noiseGate) {
            setOnOffStateToView(noiseGate.isEnabled);
            SetKnobValuesToController(noiseGate.threshold);
        }
    }
    #endregion
}
