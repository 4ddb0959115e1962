/*
 * Drives a reverb pedal's on/off switch and its damp, wet/dry and room size knobs through the
 * audio engine behind Managers.AUM. A Gear_ReverbPedalModel in model holds what was last sent.
 * User changes enter at setControllerOnOffState and setControllerValue and end in an engine call
 * followed by a model write. SetValuesToUIControllers only redraws onoffSwitch, the gear icon and
 * the knobs. applyPresetValues and applyDefaultValues combine the two for a full model, view
 * before engine.
 */
using System;
using UnityEngine.UI;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Order must match the knob index ints: Damp 0, WetDry 1, RoomSize 2.
/// </summary>
public enum eGear_ReverbKnobTypes {
    Damp,
    WetDry,
    RoomSize,
}

public class Gear_ReverbPedal : DPBaseProcessorUI {
		
    /* Inst Variable  */
	public DPOnOffController onoffSwitch;
	public DPKnobController knobDamp;
	public DPKnobController knobWetDry;
    public DPKnobController knobRoomSize;

	/// <summary>
	/// After Start this becomes the same object as baseModel when baseModel is set, so knob changes
	/// then update baseModel's fields too.
	/// </summary>
	public Gear_ReverbPedalModel model = new Gear_ReverbPedalModel();


    /* Awake Method   */
	private void Awake()
	{
        //Assign Event Method
		onoffSwitch.eventOnOffAction += new Action<bool> (setControllerOnOffState);
        // Knob identity is lost in the shared handler; only the int each knob passes chooses
        // between damp, wet/dry and room size.
        knobDamp.eventOnChangeValue += new Action<int, float>(setControllerValue);
        knobWetDry.eventOnChangeValue += new Action<int, float>(setControllerValue);
        knobRoomSize.eventOnChangeValue += new Action<int, float>(setControllerValue);
    }

	void Start()
    {
		// A baseModel of another model type makes this cast throw. A matching one is applied to
		// the widgets and the engine once here.
		if(baseModel != null){
			model = (Gear_ReverbPedalModel)baseModel;
			applyPresetValues(model);
		}
	}

    //Native Method
    public bool Gear_ReverbPedal_isEnabled()
    {
        // The engine reports on/off as an int, which DPUtils turns into a bool; setEnabled below
        // converts the other way.
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.ReverbPedal_isEnabled());
    }
    public void Gear_ReverbPedal_setEnabled(bool isEnabled)
    {
        Managers.AUM.ReverbPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public float Gear_ReverbPedal_getRoomSize()
    {
        return Managers.AUM.ReverbPedal_getRoomSize();
    }
    public void Gear_ReverbPedal_setRoomSize(float val)
    {
        Managers.AUM.ReverbPedal_setRoomSize(val);
    }

    public float Gear_ReverbPedal_getWetDry()
    {
        return Managers.AUM.ReverbPedal_getWetDry();
    }
    public void Gear_ReverbPedal_setWetDry(float val)
    {
        Managers.AUM.ReverbPedal_setWetDry(val);
    }

    public float Gear_ReverbPedal_getDamp()
    {
        return Managers.AUM.ReverbPedal_getDamp();
    }
    public void Gear_ReverbPedal_setDamp(float val)
    {
        Managers.AUM.ReverbPedal_setDamp(val);
    }


	//Method
	public void setControllerOnOffState(bool isEnabled){
        // Used by the switch event and by SetValuesToNative. It does not redraw the switch, which
        // setOnOffStateToView does.
        Gear_ReverbPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
		this.GearIcon.setGearActiveViewState(isEnabled);
	}

    private void setControllerValue(int knobToEnum, float val)
    {
        // An int outside 0 to 2 casts without error and reaches no case, so the engine and model
        // keep their values.
        eGear_ReverbKnobTypes knobToType = (eGear_ReverbKnobTypes)knobToEnum;
        SetKnobValuesToNative(knobToType, val);
    }

    public void setOnOffStateToView(bool isEnabled)
    {
        onoffSwitch.isActive = isEnabled;
        onoffSwitch.ChangeUIState(isEnabled);
		this.GearIcon.setGearActiveViewState(isEnabled);
    }



    /// <summary>
    /// Model is written only after its engine call, so it lists the last value sent for each knob.
    /// </summary>
    private void SetKnobValuesToNative(eGear_ReverbKnobTypes en, float val)
    {
        switch (en)
        {
            case eGear_ReverbKnobTypes.Damp:
                Gear_ReverbPedal_setDamp(val);
                model.damp = val;
                break;
            case eGear_ReverbKnobTypes.WetDry:
                Gear_ReverbPedal_setWetDry(val);
                model.wetDry = val;
                break;
            case eGear_ReverbKnobTypes.RoomSize:
                Gear_ReverbPedal_setRoomSize(val);
                model.roomSize = val;
                break;
        }
    }

	public void SetKnobValuesToController(eGear_ReverbKnobTypes types, float val)
    {
        switch (types)
        {
            // Nothing here calls the engine; setting Value and redrawing the knob from it is
            // purely visual.
            case eGear_ReverbKnobTypes.Damp:
                knobDamp.Value = val;
                knobDamp.setValueToKnobUI(knobDamp.Value);
                break;
            case eGear_ReverbKnobTypes.WetDry:
                knobWetDry.Value = val;
                knobWetDry.setValueToKnobUI(knobWetDry.Value);
                break;
            case eGear_ReverbKnobTypes.RoomSize:
                knobRoomSize.Value = val;
                knobRoomSize.setValueToKnobUI(knobRoomSize.Value);
                break;
        }
    }


public override void applyPresetValues<T>(T mod)
	{
		// The base method receives the model field, while presetModel is what gets applied. A null
		// or non-reverb argument leaves everything unchanged.
		base.applyPresetValues(model);
		Gear_ReverbPedalModel presetModel = mod as Gear_ReverbPedalModel;
		if(presetModel != null){
			this.SetValuesToUIControllers(presetModel);
			this.SetValuesToNative(presetModel);
		}
	}

	public override void applyDefaultValues<T> (T model){
		base.applyDefaultValues (model);
		// model is not reassigned, so it stays a separate object from the new baseModel.
		// SetValuesToNative copies the default values into it.
		Gear_ReverbPedalModel defaultsModel = new Gear_ReverbPedalModel();
		this.baseModel = defaultsModel;
		this.SetValuesToUIControllers(defaultsModel);
		this.SetValuesToNative(defaultsModel);
	}

    public override void SetValuesToNative<T>(T model)
    {
		base.SetValuesToNative(model);
		Gear_ReverbPedalModel reverb = model as Gear_ReverbPedalModel;
		if(reverb == null){return;}
        // After these calls model holds the same values as reverb.
        setControllerOnOffState(reverb.isEnabled);
		    SetKnobValuesToNative(eGear_ReverbKnobTypes.Damp, reverb.damp);
        SetKnobValuesToNative(eGear_ReverbKnobTypes.WetDry, reverb.wetDry);
        SetKnobValuesToNative(eGear_ReverbKnobTypes.RoomSize, reverb.roomSize);

	}

	public override void SetValuesToUIControllers<T>(T model){
		base.SetValuesToUIControllers(model);
		Gear_ReverbPedalModel reverb = model as Gear_ReverbPedalModel;
		if(reverb == null){return;}
        setOnOffStateToView(reverb.isEnabled);
        SetKnobValuesToController(eGear_ReverbKnobTypes.Damp, reverb.damp);
        SetKnobValuesToController(eGear_ReverbKnobTypes.WetDry, reverb.wetDry);
        SetKnobValuesToController(eGear_ReverbKnobTypes.RoomSize, reverb.roomSize);
	}
}
