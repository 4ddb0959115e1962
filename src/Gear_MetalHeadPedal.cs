/*
 * Ties a four-knob pedal's switch and knobs to the native audio engine through Managers.AUM, and
 * mirrors every sent value into a Gear_MetalHeadPedalModel. Awake wires the switch to
 * setControllerOnOffState and all four knobs to one handler that maps the knob index to
 * eGearMetalHeadKnobTypes. SetKnobValuesToNative then calls the matching native setter and stores
 * the value. Presets and defaults flow in two steps, first into the views and then to native. This
 * way the knob positions, the engine and the model end with the same numbers.
 */
using UnityEngine;

public enum eGearMetalHeadKnobTypes {
    OddDist,
    Bright,
    Tight,
    Level,
}

public class Gear_MetalHeadPedal : DPBaseProcessorUI {
    public DPOnOffController onOffSwitch;
    public DPKnobController knobOddDist;
    public DPKnobController knobBright;
    public DPKnobController knobTight;
    public DPKnobController knobLevel;

    /// <summary>
    /// Current settings. It is written by every knob or switch change that goes to native, and it
    /// is swapped for baseModel in Start when one is set.
    /// </summary>
    public Gear_MetalHeadPedalModel model = new Gear_MetalHeadPedalModel();

    /// <summary>
    /// Awake runs before Start, so handlers exist before the preset is applied.
    /// </summary>
    void Awake() {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
        knobOddDist.eventOnChangeValue += setControllerValue;
        knobBright.eventOnChangeValue += setControllerValue;
        knobTight.eventOnChangeValue += setControllerValue;
        knobLevel.eventOnChangeValue += setControllerValue;
    }

    void Start() {
        if (baseModel != null) {
            // The cast throws InvalidCastException if baseModel holds a different model type.
            model = (Gear_MetalHeadPedalModel)baseModel;
            applyPresetValues(model);
        }
    }

    #region Native Calls
    /// <summary>
    /// The on/off state crosses to native as an int, converted by DPUtils in each direction.
    /// </summary>
    public bool Gear_MetalHeadPedal_isEnabled() {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.MetalHeadPedal_isEnabled());
    }

    public void Gear_MetalHeadPedal_setEnabled(bool isEnabled) {
        Managers.AUM.MetalHeadPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public float Gear_MetalHeadPedal_getOddDist() {
        return Managers.AUM.MetalHeadPedal_getOddDist();
    }

    public void Gear_MetalHeadPedal_setOddDist(float val) {
        Managers.AUM.MetalHeadPedal_setOddDist(val);
    }

    public float Gear_MetalHeadPedal_getBright() {
        return Managers.AUM.MetalHeadPedal_getBright();
    }

    public void Gear_MetalHeadPedal_setBright(float val) {
        Managers.AUM.MetalHeadPedal_setBright(val);
    }

    public float Gear_MetalHeadPedal_getTight() {
        return Managers.AUM.MetalHeadPedal_getTight();
    }

    public void Gear_MetalHeadPedal_setTight(float val) {
        Managers.AUM.MetalHeadPedal_setTight(val);
    }

    public float Gear_MetalHeadPedal_getDistortion() {
        return Managers.AUM.MetalHeadPedal_getDistortion();
    }

    public void Gear_MetalHeadPedal_setDistortion(float val) {
        Managers.AUM.MetalHeadPedal_setDistortion(val);
    }

    public float Gear_MetalHeadPedal_getLevel() {
        return Managers.AUM.MetalHeadPedal_getLevel();
    }

    public void Gear_MetalHeadPedal_setLevel(float val) {
        Managers.AUM.MetalHeadPedal_setLevel(val);
    }
    #endregion
    #region Controller and Native Connector Methods

    /// <summary>
    /// Handler for the switch. It sends the state to native, records it in model and updates the
    /// gear icon.
    /// </summary>
    public void setControllerOnOffState(bool active) {
        Gear_MetalHeadPedal_setEnabled(active);
        model.isEnabled = active;
        GearIcon.setGearActiveViewState(active);
    }
    /// <summary>
    /// The knob index is cast directly to the enum, so the knobs must report 0 OddDist, 1 Bright, 2
    /// Tight, 3 Level. For example, index 3 with 0.8 calls the native level setter with 0.8 and
    /// sets model.level to 0.8.
    /// </summary>
    private void setControllerValue(int knobToEnum, float val) {
        eGearMetalHeadKnobTypes knobType = (eGearMetalHeadKnobTypes) knobToEnum;
        SetKnobValuesToNative(knobType, val);
    }

    /// <summary>
    /// Shows a state on the switch and icon without calling native. Loading uses it, while user
    /// toggles go through setControllerOnOffState.
    /// </summary>
    public void setOnOffStateToView(bool isEnabled) {
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }

    private void SetKnobValuesToNative(eGearMetalHeadKnobTypes knobType, float val) {
        switch (knobType) {
            case eGearMetalHeadKnobTypes.OddDist:
                Gear_MetalHeadPedal_setOddDist(val);
                model.oddDist = val;
                break;
            case eGearMetalHeadKnobTypes.Bright:
                Gear_MetalHeadPedal_setBright(val);
                model.bright = val;
                break;
            case eGearMetalHeadKnobTypes.Tight:
                Gear_MetalHeadPedal_setTight(val);
                model.tight = val;
                break;
            case eGearMetalHeadKnobTypes.Level:
                Gear_MetalHeadPedal_setLevel(val);
                model.level = val;
                break;
            // An int outside 0 to 3 cast to the enum lands here and changes nothing.
            default:
                return;
        }
    }

    /// <summary>
    /// Moves a knob's view only. Native and model are untouched, and an unknown type matches no
    /// case and is ignored.
    /// </summary>
    public void SetKnobValuesToController(eGearMetalHeadKnobTypes types, float val) {
        switch (types) {
            case eGearMetalHeadKnobTypes.OddDist:
                knobOddDist.Value = val;
                knobOddDist.setValueToKnobUI(knobOddDist.Value);
                break;
            case eGearMetalHeadKnobTypes.Bright:
                knobBright.Value = val;
                knobBright.setValueToKnobUI(knobBright.Value);
                break;
            case eGearMetalHeadKnobTypes.Tight:
                knobTight.Value = val;
                knobTight.setValueToKnobUI(knobTight.Value);
                break;
            case eGearMetalHeadKnobTypes.Level:
                knobLevel.Value = val;
                knobLevel.setValueToKnobUI(knobLevel.Value);
                break;
        }
    }
    #endregion
    #region DPProcessorHelperMethVal

    /// <summary>
    /// Runs only for a Gear_MetalHeadPedalModel argument. It updates the views first, then native,
    /// which also copies each value into the model field.
    /// </summary>
    public override void applyPresetValues<T>(T mod) {
        base.applyPresetValues(model);
        if (mod is Gear_MetalHeadPedalModel tempModel) {
            SetValuesToUIControllers(tempModel);
            SetValuesToNative(tempModel);
        }
    }
    /// <summary>
    /// Whatever is passed in goes only to the base call. A fresh model supplies the defaults and is
    /// stored as baseModel before the two push passes.
    /// </summary>
    public override void applyDefaultValues<T>(T model) {
        base.applyDefaultValues(model);
        Gear_MetalHeadPedalModel tempmodel = new Gear_MetalHeadPedalModel();
        this.baseModel = tempmodel;
        SetValuesToUIControllers(tempmodel);
        SetValuesToNative(tempmodel);
    }

    public override void SetValuesToNative<T>(T model) {
        base.SetValuesToNative(model);
        if (model is Gear_MetalHeadPedalModel metalHead) {
            // The switch state is sent before the four knob values, in enum order.
            setControllerOnOffState(metalHead.isEnabled);
            SetKnobValuesToNative(eGearMetalHeadKnobTypes.OddDist, metalHead.oddDist);
            SetKnobValuesToNative(eGearMetalHeadKnobTypes.Bright, metalHead.bright);
            SetKnobValuesToNative(eGearMetalHeadKnobTypes.Tight, metalHead.tight);
            SetKnobValuesToNative(eGearMetalHeadKnobTypes.Level, metalHead.level);
        }
    }
    public override void SetValuesToUIControllers<T>(T model) {
        base.SetValuesToUIControllers(model);
        if (model is Gear_MetalHeadPedalModel metalHead) {
            setOnOffStateToView(metalHead.isEnabled);
            SetKnobValuesToController(eGearMetalHeadKnobTypes.OddDist, metalHead.oddDist);
            SetKnobValuesToController(eGearMetalHeadKnobTypes.Bright, metalHead.bright);
            SetKnobValuesToController(eGearMetalHeadKnobTypes.Tight, metalHead.tight);
            SetKnobValuesToController(eGearMetalHeadKnobTypes.Level,metalHead.level);
        }
    }

    #endregion
}
