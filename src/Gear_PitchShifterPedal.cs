/*
 * Links a pitch shifter pedal's on/off switch, mix knob and shift control to the audio engine
 * behind Managers.AUM, and records the sent values in a Gear_PitchShifterPedalModel. The mix knob
 * goes through an enum-and-switch path, while the shift control sends an int straight to
 * setShiftValueToNative. Both paths also refresh what shiftController displays. Applying a preset
 * or the defaults redraws the widgets first and then sends the switch, mix and shift to the
 * engine, in that order.
 */
using System;
using UnityEngine.UI;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Only the mix knob goes through this enum (index 0); the shift control has its own handler.
/// </summary>
public enum eGear_PitchShifterKnobTypes {
    Mix,
}

public class Gear_PitchShifterPedal : DPBaseProcessorUI {
	
    //Inst Variable
	public DPOnOffController onOffSwitch;
	public DPKnobController knobMix;
	public DPShiftController shiftController;
	public Gear_PitchShifterPedalModel model = new Gear_PitchShifterPedalModel();

	//Awake
	private void Awake()
    {
        //Assign Event Method
		onOffSwitch.eventOnOffAction += new Action<bool> (setControllerOnOffState) ;
        knobMix.eventOnChangeValue += new Action<int, float>(setControllerValue);
		// The shift control passes a single int rather than an index and a value, so it needs no
		// enum lookup.
		shiftController.eventOnChangeValue += new Action<int>(setShiftValueToNative);
	}

	void Start()
    {
		if(baseModel != null){
			// The cast throws if baseModel is of another model type. Otherwise its stored mix and
			// shift reach the widgets and the engine once at startup.
			model = (Gear_PitchShifterPedalModel)baseModel;
			applyPresetValues(model);
		}
	}

    //Native Method
    public void Gear_PitchShifterPedal_setEnabled(bool isEnabled)
    {
        Managers.AUM.PitchShifterPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_PitchShifterPedal_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.PitchShifterPedal_isEnabled());
    }
    public void Gear_PitchShifterPedal_setMix(float val)
    {
        Managers.AUM.PitchShifterPedal_setMix(val);
    }
    public float Gear_PitchShifterPedal_getMix()
    {
        return Managers.AUM.PitchShifterPedal_getMix();
    }
    public void Gear_PitchShifterPedal_setShift(int val)
    {
        Managers.AUM.PitchShifterPedal_setShift(val);
    }
    public int Gear_PitchShifterPedal_getShift()
    {
        return Managers.AUM.PitchShifterPedal_getShift();
    }

    private void setControllerValue(int knobToEnum, float val)
    {
        // Only index 0 names a member. Any other int casts without error but matches no case, so
        // the mix is left unchanged.
        eGear_PitchShifterKnobTypes knobToType = (eGear_PitchShifterKnobTypes)knobToEnum;
        SetKnobValuesToNative(knobToType, val);
    }

    private void SetKnobValuesToNative(eGear_PitchShifterKnobTypes types, float val){
        switch (types)
        {
            case eGear_PitchShifterKnobTypes.Mix:
                Gear_PitchShifterPedal_setMix(val);
                model.mix = val;
                // The mix is shown on shiftController rounded down to a whole number: 42.7 is
                // shown as 42, and -0.5 as -1, because Floor rounds toward negative infinity.
                shiftController.setMixKnobValueToUIText(Mathf.Floor(val).ToString());
                break;
        }
    }

    public void SetKnobValuesToController(eGear_PitchShifterKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_PitchShifterKnobTypes.Mix:
                knobMix.Value = val;
                knobMix.setValueToKnobUI(knobMix.Value);
                // The view path sets the same rounded text, so the label matches the knob
                // whichever path moved it.
                shiftController.setMixKnobValueToUIText(Mathf.Floor(val).ToString());
                break;
        }
    }


    //OnOff switch
    public void setControllerOnOffState(bool isEnabled){
        Gear_PitchShifterPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
		this.GearIcon.setGearActiveViewState(isEnabled);
    }
    public void setOnOffStateToView(bool isEnabled)
    {
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
		this.GearIcon.setGearActiveViewState(isEnabled);
    }

    //Shift Controller
    public void setShiftValueToNative(int value)
    {
        // Updates the engine, model and shift display, but does not set shiftController.ShiftValue
        // the way setShiftValueToView does.
        Gear_PitchShifterPedal_setShift(value);
        model.shift = value;
        shiftController.setValueToShiftUI(value);
    }
    public void setShiftValueToView(int value)
    {
		// This is view-only: it stores the value in the control and redraws it, with no engine
		// call.
		shiftController.ShiftValue = value;
        shiftController.setValueToShiftUI(value);
    }


	public override void applyPresetValues<T>(T currentModel)
	{
		base.applyPresetValues(model);
		Gear_PitchShifterPedalModel currentModels = currentModel as Gear_PitchShifterPedalModel;
		if(currentModels != null){
			this.SetValuesToUIControllers(currentModels);
			this.SetValuesToNative(currentModels);
		}
	}

	public override void applyDefaultValues<T> (T model){
		base.applyDefaultValues (model);
		Gear_PitchShifterPedalModel defaultsModel = new Gear_PitchShifterPedalModel();
		// The defaults become baseModel, while the model field stays a separate object that
		// SetValuesToNative fills with the same on/off, mix and shift values.
		this.baseModel = defaultsModel;
		this.SetValuesToUIControllers(defaultsModel);
		this.SetValuesToNative(defaultsModel);
	}

    public override void SetValuesToNative<T>(T model)
    {
		base.SetValuesToNative(model);
		Gear_PitchShifterPedalModel pitchShifter = model as Gear_PitchShifterPedalModel;
		if(pitchShifter == null){return;}
        setControllerOnOffState(pitchShifter.isEnabled);
        SetKnobValuesToNative(eGear_PitchShifterKnobTypes.Mix, pitchShifter.mix);
        // The shift is sent after the mix, through the int path rather than the knob enum.
        setShiftValueToNative(pitchShifter.shift);

	}

	public override void SetValuesToUIControllers<T>(T model){
		base.SetValuesToUIControllers(model);
		Gear_PitchShifterPedalModel pitchShifter = model as Gear_PitchShifterPedalModel;
		if(pitchShifter == null){return;}
        setOnOffStateToView(pitchShifter.isEnabled);
        SetKnobValuesToController(eGear_PitchShifterKnobTypes.Mix, pitchShifter.mix);
        setShiftValueToView(pitchShifter.shift);
	}
}
