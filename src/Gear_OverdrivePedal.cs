/*
 * Ties an overdrive pedal's on/off switch and its distortion, level and tone knobs to the audio
 * engine behind Managers.AUM, and keeps a Gear_OverdrivePedalModel of the values last sent. Awake
 * hooks the widget events to setControllerValue and setControllerOnOffState, which call the engine
 * and then record the value in model. SetValuesToUIControllers goes the other way and only redraws
 * the widgets. applyPresetValues and applyDefaultValues run both directions for a whole model,
 * widgets first and engine second.
 */
using System;
using UnityEngine.UI;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Order must match the knob index ints: Distortion 0, Level 1, Tone 2.
/// </summary>
public enum eGear_OverdriveKnobTypes {
    Distortion,
    Level,
    Tone,
}

public class Gear_OverdrivePedal : DPBaseProcessorUI {
		
    /* Inst Variable */
	public DPOnOffController onOffSwitch;
	public DPKnobController knobDistortion;
	public DPKnobController knobLevel;
	public DPKnobController knobTone;
	/// <summary>
	/// Starts as a fresh instance. Start swaps in baseModel when one exists, after which model and
	/// baseModel are the same object and every engine write also lands in it.
	/// </summary>
	public Gear_OverdrivePedalModel model = new Gear_OverdrivePedalModel();


    /* Awake Method   */
	private void Awake()
	{
        //Assign Event Method
		onOffSwitch.eventOnOffAction += new Action<bool> (setControllerOnOffState);
        // All three knobs share one handler that ignores which knob fired, so only the int the
        // knob passes decides which parameter changes.
        knobDistortion.eventOnChangeValue += new Action<int, float>(setControllerValue);
        knobLevel.eventOnChangeValue += new Action<int, float>(setControllerValue);
        knobTone.eventOnChangeValue += new Action<int, float>(setControllerValue);
    }

	void Start()
    {
		// The cast throws InvalidCastException if baseModel is another model type. On a match,
		// SetValuesToNative writes model's own values back into model itself.
		if(baseModel != null){
			model = (Gear_OverdrivePedalModel)baseModel;
			applyPresetValues(model);
		}
	}

    //Native Method
    public void Gear_OverdrivePedal_setEnabled(bool isEnabled)
    {
        Managers.AUM.OverdrivePedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_OverdrivePedal_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.OverdrivePedal_isEnabled());
    }
    public void Gear_OverdrivePedal_setDistortion(float val)
    {
        Managers.AUM.OverdrivePedal_setDistortion(val);
    }
    public float Gear_OverdrivePedal_getDistortion()
    {
        return Managers.AUM.OverdrivePedal_getDistortion();
    }
    public void Gear_OverdrivePedal_setLevel(float val)
    {
        Managers.AUM.OverdrivePedal_setLevel(val);
    }
    public float Gear_OverdrivePedal_getLevel()
    {
        return Managers.AUM.OverdrivePedal_getLevel();
    }
    public void Gear_OverdrivePedal_setTone(float val)
    {
        Managers.AUM.OverdrivePedal_setTone(val);
    }
    public float Gear_OverdrivePedal_getTone()
    {
        return Managers.AUM.OverdrivePedal_getTone();
    }

    //Independent Controller
    private void setControllerValue(int knobToEnum, float val)
    {
        // Any int casts without error. An index outside 0 to 2, say 5, matches no case in
        // SetKnobValuesToNative, so neither the engine nor model changes.
        eGear_OverdriveKnobTypes knobToType = (eGear_OverdriveKnobTypes)knobToEnum;
        SetKnobValuesToNative(knobToType, val);
    }


    /// <summary>
    /// Each case calls the engine before storing the value, so model holds the last value handed to
    /// AUM; the get methods are never consulted.
    /// </summary>
    private void SetKnobValuesToNative(eGear_OverdriveKnobTypes types, float val){
        switch (types)
        {
            case eGear_OverdriveKnobTypes.Distortion:
                Gear_OverdrivePedal_setDistortion(val);
                model.distortion = val;
                break;
            case eGear_OverdriveKnobTypes.Level:
                Gear_OverdrivePedal_setLevel(val);
                model.level = val;
                break;
            case eGear_OverdriveKnobTypes.Tone:
                Gear_OverdrivePedal_setTone(val);
                model.tone = val;
                break;
        }
    }

    /// <summary>
    /// Redraws a knob only and leaves the engine and model as they are, so a caller that wants the
    /// sound to follow must also use SetValuesToNative.
    /// </summary>
    public void SetKnobValuesToController(eGear_OverdriveKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_OverdriveKnobTypes.Distortion:
                knobDistortion.Value = val;
                knobDistortion.setValueToKnobUI(knobDistortion.Value);
                break;
            case eGear_OverdriveKnobTypes.Level:
                knobLevel.Value = val;
                knobLevel.setValueToKnobUI(knobLevel.Value);
                break;
            case eGear_OverdriveKnobTypes.Tone:
                knobTone.Value = val;
                knobTone.setValueToKnobUI(knobTone.Value);
                break;
        }
    }

    /// <summary>
    /// Sets the engine, model and gear icon but leaves the switch graphic alone;
    /// setOnOffStateToView is the method that redraws the switch.
    /// </summary>
    public void setControllerOnOffState(bool isEnabled){
        Gear_OverdrivePedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
		this.GearIcon.setGearActiveViewState(isEnabled);
    }

    public void setOnOffStateToView(bool isEnabled)
    {
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
		this.GearIcon.setGearActiveViewState(isEnabled);
    }


	public override void applyPresetValues<T>(T currentModel)
	{
		// The base call gets this pedal's model field, not the argument. An argument that is not a
		// Gear_OverdrivePedalModel, null included, changes no widget or engine value.
		base.applyPresetValues(model);
		Gear_OverdrivePedalModel currentModels = currentModel as Gear_OverdrivePedalModel;
		if(currentModels != null){
			this.SetValuesToUIControllers(currentModels);
			this.SetValuesToNative(currentModels);
		}
	}

	public override void applyDefaultValues<T> (T model){
		base.applyDefaultValues (model);
		// The new defaults become baseModel, while the model field keeps its own instance.
		// SetValuesToNative overwrites that instance field by field, leaving two separate objects
		// with equal values.
		Gear_OverdrivePedalModel defaultsModel = new Gear_OverdrivePedalModel();
		this.baseModel = defaultsModel;
		this.SetValuesToUIControllers(defaultsModel);
		this.SetValuesToNative(defaultsModel);
	}

    public override void SetValuesToNative<T>(T model)
    {
		base.SetValuesToNative(model);
		Gear_OverdrivePedalModel overdrive = model as Gear_OverdrivePedalModel;
		if(overdrive == null){return;}
        // Writing through SetKnobValuesToNative also copies each value into model, so after this
        // call model matches overdrive field by field.
        setControllerOnOffState(overdrive.isEnabled);

        SetKnobValuesToNative(eGear_OverdriveKnobTypes.Distortion, overdrive.distortion);
        SetKnobValuesToNative(eGear_OverdriveKnobTypes.Level, overdrive.level);
        SetKnobValuesToNative(eGear_OverdriveKnobTypes.Tone, overdrive.tone);
	}

	public override void SetValuesToUIControllers<T>(T model){
		base.SetValuesToUIControllers(model);
		Gear_OverdrivePedalModel overdrive = model as Gear_OverdrivePedalModel;
		if(overdrive == null){return;}
        setOnOffStateToView(overdrive.isEnabled);

        SetKnobValuesToController(eGear_OverdriveKnobTypes.Distortion, overdrive.distortion);
        SetKnobValuesToController(eGear_OverdriveKnobTypes.Level, overdrive.level);
        SetKnobValuesToController(eGear_OverdriveKnobTypes.Tone, overdrive.tone);
	}
}
