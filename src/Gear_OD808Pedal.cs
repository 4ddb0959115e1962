/*
 * Links a three-knob overdrive pedal's UI to the native engine through Managers.AUM, and keeps a
 * Gear_OD808PedalModel matching what was sent. Awake subscribes the switch and all three knobs. A
 * knob's index picks an eGear_OD808KnobTypes case, whose native setter is called before the value
 * is stored. Preset and default loading first positions the views, then sends the same values to
 * native.
 */
using UnityEngine;

public enum eGear_OD808KnobTypes {
    Tone,
    Overdrive,
    Balance,
}

public class Gear_OD808Pedal : DPBaseProcessorUI {
    public DPOnOffController onOffSwitch;
    public DPKnobController knobTone;
    public DPKnobController knobOverdrive;
    public DPKnobController knobBalance;

    /// <summary>
    /// Current settings, replaced by baseModel in Start when one is set, and written on each native
    /// update from a knob or the switch.
    /// </summary>
    public Gear_OD808PedalModel model = new Gear_OD808PedalModel();

    /// <summary>
    /// Awake precedes Start, so the knobs are wired before the preset is applied.
    /// </summary>
    void Awake() {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
        knobTone.eventOnChangeValue += setControllerValue;
        knobOverdrive.eventOnChangeValue += setControllerValue;
        knobBalance.eventOnChangeValue += setControllerValue;
    }

    void Start() {
        if (baseModel != null) {
            // The cast throws InvalidCastException if baseModel is another model type.
            model = (Gear_OD808PedalModel)baseModel;
            applyPresetValues(model);
        }
    }

    #region Native Methods

    /// <summary>
    /// Native uses an int for the on/off flag, so bools are converted by DPUtils.
    /// </summary>
    public void Gear_OD808Pedal_setEnabled(bool isEnabled) {
        Managers.AUM.OD808Pedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public bool Gear_OD808Pedal_isEnabled() {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.OD808Pedal_isEnabled());
    }

    public void Gear_OD808Pedal_setTone(float val) {
        Managers.AUM.OD808Pedal_setTone(val);
    }

    public float Gear_OD808Pedal_getTone() {
        return Managers.AUM.OD808Pedal_getTone();
    }

    public void Gear_OD808Pedal_setOverdrive(float val) {
        Managers.AUM.OD808Pedal_setOverdrive(val);
    }

    public float Gear_OD808Pedal_getOverdrive() {
        return Managers.AUM.OD808Pedal_getOverdrive();
    }
    
    public void Gear_OD808Pedal_setBalance(float val) {
        Managers.AUM.OD808Pedal_setBalance(val);
    }

    public float Gear_OD808Pedal_getBalance() {
        return Managers.AUM.OD808Pedal_getBalance();
    }
    #endregion
    #region Controller and Native Connector Methods

    /// <summary>
    /// The cast relies on the enum order: 0 Tone, 1 Overdrive, 2 Balance. For example, index 2 with
    /// 0.3 calls the native balance setter with 0.3 and sets model.balance to 0.3.
    /// </summary>
    private void setControllerValue(int knobToEnum, float val) {
        eGear_OD808KnobTypes knobToEnumType = (eGear_OD808KnobTypes) knobToEnum;
        SetKnobValuesToNative(knobToEnumType, val);
    }

    private void SetKnobValuesToNative(eGear_OD808KnobTypes types, float val) {
        // With no default case, an int outside the enum changes neither native nor model.
        switch (types) {
            case eGear_OD808KnobTypes.Tone:
                Gear_OD808Pedal_setTone(val);
                model.tone = val;
                break;
            case eGear_OD808KnobTypes.Overdrive:
                Gear_OD808Pedal_setOverdrive(val);
                model.overdrive = val;
                break;
            case eGear_OD808KnobTypes.Balance:
                Gear_OD808Pedal_setBalance(val);
                model.balance = val;
                break;
        }
    }

    /// <summary>
    /// Updates only the view. Native and model are not touched.
    /// </summary>
    public void SetKnobValuesToController(eGear_OD808KnobTypes types, float val) {
        switch (types) {
            case eGear_OD808KnobTypes.Tone:
                knobTone.Value = val;
                knobTone.setValueToKnobUI(knobTone.Value);
                break;
            case eGear_OD808KnobTypes.Overdrive:
                knobOverdrive.Value = val;
                knobOverdrive.setValueToKnobUI(knobOverdrive.Value);
                break;
            case eGear_OD808KnobTypes.Balance:
                knobBalance.Value = val;
                knobBalance.setValueToKnobUI(knobBalance.Value);
                break;
        }
    }

    /// <summary>
    /// Switch handler: native state, then model, then the gear icon.
    /// </summary>
    public void setControllerOnOffState(bool isEnabled) {
        Gear_OD808Pedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }

    /// <summary>
    /// Shows the state on the switch and icon without calling native, for use while loading values.
    /// </summary>
    public void setOnOffStateToView(bool isEnabled) {
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }
    #endregion
    #region DPProcessorHelperMethVal

    /// <summary>
    /// Only a Gear_OD808PedalModel argument is applied, with the views set before native.
    /// </summary>
    public override void applyPresetValues<T>(T currentModel) {
        base.applyPresetValues(model);
        if (currentModel is Gear_OD808PedalModel tempModel) {
            SetValuesToUIControllers(tempModel);
            SetValuesToNative(tempModel);
        }
    }
    /// <summary>
    /// The argument reaches only the base call. The defaults come from a new model, which becomes
    /// baseModel before the views and native are set.
    /// </summary>
    public override void applyDefaultValues<T>(T model) {
        base.applyDefaultValues(model);
        Gear_OD808PedalModel tempmodel = new Gear_OD808PedalModel();
        this.baseModel = tempmodel;
        SetValuesToUIControllers(tempmodel);
        SetValuesToNative(tempmodel);
    }
    public override void SetValuesToNative<T>(T model) {
        base.SetValuesToNative(model);
        if (model is Gear_OD808PedalModel od808) {
            // The enabled state is sent first, then the knobs in enum order.
            setControllerOnOffState(od808.isEnabled);
            SetKnobValuesToNative(eGear_OD808KnobTypes.Tone, od808.tone);
            SetKnobValuesToNative(eGear_OD808KnobTypes.Overdrive, od808.overdrive);
            SetKnobValuesToNative(eGear_OD808KnobTypes.Balance, od808.balance);
        }
    }
    public override void SetValuesToUIControllers<T>(T model) {
        base.SetValuesToUIControllers(model);
        if (model is Gear_OD808PedalModel od808) {
            setOnOffStateToView(od808.isEnabled);
            SetKnobValuesToController(eGear_OD808KnobTypes.Tone, od808.tone);
            SetKnobValuesToController(eGear_OD808KnobTypes.Overdrive, od808.overdrive);
            SetKnobValuesToController(eGear_OD808KnobTypes.Balance,od808.balance);
        }
    }

    #endregion
}
