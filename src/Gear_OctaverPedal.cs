/*
 * Binds a three-knob octave pedal's switch and knobs to the native engine through Managers.AUM,
 * and stores each sent value in a Gear_OctaverPedalModel. Awake wires user input. Each knob's
 * index is mapped to eGear_OctaverKnobTypes, whose case calls the native setter and then writes
 * the model. Presets and defaults travel model to views first, then model to native. The native
 * pass reuses the same per-knob routine as user input.
 */
using UnityEngine;

public enum eGear_OctaverKnobTypes {
    Dry,
    Octave1,
    Octave2,
}

public class Gear_OctaverPedal : DPBaseProcessorUI {

    public DPOnOffController onOffSwitch;
    public DPKnobController knobDry;
    public DPKnobController knobOctave1;
    public DPKnobController knobOctave2;

    /// <summary>
    /// Current settings, swapped for baseModel in Start when one is set, and updated on every knob
    /// or switch change sent to native.
    /// </summary>
    public Gear_OctaverPedalModel model = new Gear_OctaverPedalModel();

    /// <summary>
    /// Handlers are attached here, before Start applies any preset.
    /// </summary>
    void Awake() {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
        knobDry.eventOnChangeValue += setControllerValue;
        knobOctave1.eventOnChangeValue += setControllerValue;
        knobOctave2.eventOnChangeValue += setControllerValue;
    }

    void Start() {
        if (baseModel != null) {
            // A baseModel of another model type makes this cast throw InvalidCastException.
            model = (Gear_OctaverPedalModel)baseModel;
            applyPresetValues(model);
        }
    }

    #region Native Calls

    /// <summary>
    /// The on/off flag crosses to native as an int, via the DPUtils converters.
    /// </summary>
    public void Gear_OctaverPedal_setEnabled(bool isEnabled) {
        Managers.AUM.OctaverPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public bool Gear_OctaverPedal_isEnabled() {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.OctaverPedal_isEnabled());
    }

    public void Gear_OctaverPedal_setDry(float val) {
        Managers.AUM.OctaverPedal_setDry(val);
    }

    public float Gear_OctaverPedal_getDry() {
        return Managers.AUM.OctaverPedal_getDry();
    }
    public void Gear_OctaverPedal_setOctave1(float val) {
        Managers.AUM.OctaverPedal_setOctave1(val);
    }

    public float Gear_OctaverPedal_getOctave1() {
        return Managers.AUM.OctaverPedal_getOctave1();
    }
    public void Gear_OctaverPedal_setOctave2(float val) {
        Managers.AUM.OctaverPedal_setOctave2(val);
    }

    public float Gear_OctaverPedal_getOctave2() {
        return Managers.AUM.OctaverPedal_getOctave2();
    }
    #endregion
    #region Controller and System Connection Methods

    /// <summary>
    /// The index must match the enum order: 0 Dry, 1 Octave1, 2 Octave2. For example, index 2 with
    /// 0.7 calls the native Octave2 setter with 0.7 and sets model.octave2 to 0.7.
    /// </summary>
    private void setControllerValue(int knobToEnum, float val) {
        eGear_OctaverKnobTypes knobToEnumType = (eGear_OctaverKnobTypes) knobToEnum;
        SetKnobValuesToNative(knobToEnumType, val);
    }

    private void SetKnobValuesToNative(eGear_OctaverKnobTypes types, float val) {
        // No default case, so an int outside the enum is silently ignored.
        switch (types) {
            case eGear_OctaverKnobTypes.Dry:
                Gear_OctaverPedal_setDry(val);
                model.dry = val;
                break;
            case eGear_OctaverKnobTypes.Octave1:
                Gear_OctaverPedal_setOctave1(val);
                model.octave1 = val;
                break;
            case eGear_OctaverKnobTypes.Octave2:
                Gear_OctaverPedal_setOctave2(val);
                model.octave2 = val;
                break;
        }
    }

    /// <summary>
    /// View-only update. No native call is made and the model is unchanged.
    /// </summary>
    public void SetKnobValuesToController(eGear_OctaverKnobTypes types, float val) {
        switch (types) {
            case eGear_OctaverKnobTypes.Dry:
                knobDry.Value = val;
                knobDry.setValueToKnobUI(knobDry.Value);
                break;
            case eGear_OctaverKnobTypes.Octave1:
                knobOctave1.Value = val;
                knobOctave1.setValueToKnobUI(knobOctave1.Value);
                break;
            case eGear_OctaverKnobTypes.Octave2:
                knobOctave2.Value = val;
                knobOctave2.setValueToKnobUI(knobOctave2.Value);
                break;
        }
    }

    /// <summary>
    /// Switch handler that updates native, the model and the gear icon in that order.
    /// </summary>
    public void setControllerOnOffState(bool isEnabled) {
        Gear_OctaverPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }

    /// <summary>
    /// Reflects a state on the switch and icon without calling native, for loading values.
    /// </summary>
    public void setOnOffStateToView(bool isEnabled) {
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }
    #endregion
    #region DPProcessorHelperMethVal

    /// <summary>
    /// Applies only a Gear_OctaverPedalModel argument, setting the views before native.
    /// </summary>
    public override void applyPresetValues<T>(T currentModel) {
        base.applyPresetValues(model);
        if (currentModel is Gear_OctaverPedalModel tempModel) {
            SetValuesToUIControllers(tempModel);
            SetValuesToNative(tempModel);
        }
    }
    /// <summary>
    /// The argument is unused. A fresh model gives the defaults and replaces both baseModel and
    /// model.
    /// </summary>
    public override void applyDefaultValues<T>(T model) {
        base.applyDefaultValues(model);
        Gear_OctaverPedalModel tempmodel = new Gear_OctaverPedalModel();
        this.baseModel = this.model = tempmodel;
        SetValuesToUIControllers(tempmodel);
        SetValuesToNative(tempmodel);
    }
    /// <summary>
    /// After applyDefaultValues, model and the argument are the same object, so the knob writes
    /// below store each default back into it.
    /// </summary>
    public override void SetValuesToNative<T>(T model) {
        base.SetValuesToNative(model);
        if (model is Gear_OctaverPedalModel octaver) {
            // The switch state is sent before the knob values, in enum order.
            setControllerOnOffState(octaver.isEnabled);
            SetKnobValuesToNative(eGear_OctaverKnobTypes.Dry, octaver.dry);
            SetKnobValuesToNative(eGear_OctaverKnobTypes.Octave1, octaver.octave1);
            SetKnobValuesToNative(eGear_OctaverKnobTypes.Octave2, octaver.octave2);
        }
    }
    public override void SetValuesToUIControllers<T>(T model) {
        base.SetValuesToUIControllers(model);
        if (model is Gear_OctaverPedalModel octaver) {
            setOnOffStateToView(octaver.isEnabled);
            SetKnobValuesToController(eGear_OctaverKnobTypes.Dry, octaver.dry);
            SetKnobValuesToController(eGear_OctaverKnobTypes.Octave1, octaver.octave1);
            SetKnobValuesToController(eGear_OctaverKnobTypes.Octave2,octaver.octave2);
        }
    }
    #endregion
}
