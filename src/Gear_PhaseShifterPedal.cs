/*
 * Connects a phase shifter pedal's on/off switch and its depth, level and rate knobs to the audio
 * engine behind Managers.AUM. The model field holds a Gear_PhaseShifterPedalModel that records
 * what was last sent. Knob and switch events run through setControllerValue or
 * setControllerOnOffState, and each of these calls the engine and then writes model. The view
 * side, SetValuesToUIControllers, only moves the switch, gear icon and knobs. Presets and defaults
 * are applied by calling the view side and then the engine side with the same model.
 */
using System;
using UnityEngine.UI;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;


/// <summary>
/// Order must match the knob index ints: Depth 0, Level 1, Rate 2.
/// </summary>
public enum eGear_PhaseShifterKnobTypes {
    Depth,
    Level,
    Rate,
}

public class Gear_PhaseShifterPedal : DPBaseProcessorUI {
	
    //Inst Variable
	public DPOnOffController onOffSwitch;
	public DPKnobController knobDepth;
    public DPKnobController knobLevel;
    public DPKnobController knobRate;
	/// <summary>
	/// Start replaces this with baseModel when one is set. From then on the knob handlers write
	/// straight into the object held as baseModel.
	/// </summary>
	public Gear_PhaseShifterPedalModel model = new Gear_PhaseShifterPedalModel();

	//Awake
	private void Awake()
    {
        //Assign Event Method
		onOffSwitch.eventOnOffAction += new Action<bool> (setControllerOnOffState) ;
        // This is a shared handler: the int a knob sends is cast to eGear_PhaseShifterKnobTypes,
        // and which knob sent it plays no part.
        knobDepth.eventOnChangeValue += new Action<int, float>(setControllerValue);
        knobLevel.eventOnChangeValue += new Action<int, float>(setControllerValue);
        knobRate.eventOnChangeValue += new Action<int, float>(setControllerValue);
	}

	void Start()
    {
		// The cast throws if baseModel is not a Gear_PhaseShifterPedalModel. When it is, the
		// stored values are pushed to the widgets and the engine once at startup.
		if(baseModel != null){
			model = (Gear_PhaseShifterPedalModel)baseModel;
			applyPresetValues(model);
		}
	}

    //Native Method
    public void Gear_PhaseShifterPedal_setEnabled(bool isEnabled)
    {
        Managers.AUM.PhaseShifterPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_PhaseShifterPedal_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.PhaseShifterPedal_isEnabled());
    }
    public void Gear_PhaseShifterPedal_setDepth(float val)
    {
        Managers.AUM.PhaseShifterPedal_setDepth(val);
    }
    public float Gear_PhaseShifterPedal_getDepth()
    {
        return Managers.AUM.PhaseShifterPedal_getDepth();
    }
    public void Gear_PhaseShifterPedal_setLevel(float val)
    {
        Managers.AUM.PhaseShifterPedal_setLevel(val);
    }
    public float Gear_PhaseShifterPedal_getLevel()
    {
        return Managers.AUM.PhaseShifterPedal_getLevel();
    }
    public void Gear_PhaseShifterPedal_setRate(float val)
    {
        Managers.AUM.PhaseShifterPedal_setRate(val);
    }
    public float Gear_PhaseShifterPedal_getRate()
    {
        return Managers.AUM.PhaseShifterPedal_getRate();
    }

	//With Controller
    //1 Independent Controller
    private void setControllerValue(int knobToEnum, float val)
    {
        // An int with no enum member, such as -1 or 3, is still a legal cast and simply falls
        // through the switch without effect.
        eGear_PhaseShifterKnobTypes knobToType = (eGear_PhaseShifterKnobTypes)knobToEnum;
        SetKnobValuesToNative(knobToType, val);
    }

    //2 Native
    private void SetKnobValuesToNative(eGear_PhaseShifterKnobTypes types, float val){
        // For each of the three parameters the engine call comes first and the model write second,
        // so model mirrors what AUM was told rather than values read back through the get methods.
        switch (types)
        {
            case eGear_PhaseShifterKnobTypes.Depth:
                Gear_PhaseShifterPedal_setDepth(val);
                model.depth = val;
				break;
            case eGear_PhaseShifterKnobTypes.Level:
                Gear_PhaseShifterPedal_setLevel(val);
                model.level = val;
				break;
            case eGear_PhaseShifterKnobTypes.Rate:
                Gear_PhaseShifterPedal_setRate(val);
                model.rate = val;
                break;
        }
    }

    //3. Controller
    public void SetKnobValuesToController(eGear_PhaseShifterKnobTypes types, float val)
    {
        // This is the widget-only counterpart of SetKnobValuesToNative: it sets knob.Value,
        // redraws the knob from that Value, and sends nothing to the engine.
        switch (types)
        {
            case eGear_PhaseShifterKnobTypes.Depth:
                knobDepth.Value = val;
                knobDepth.setValueToKnobUI(knobDepth.Value);
				break;
            case eGear_PhaseShifterKnobTypes.Level:
                knobLevel.Value = val;
                knobLevel.setValueToKnobUI(knobLevel.Value);
				break;
            case eGear_PhaseShifterKnobTypes.Rate:
                knobRate.Value = val;
                knobRate.setValueToKnobUI(knobRate.Value);
				break;
        }
    }

    //OnOff switch
    public void setControllerOnOffState(bool isEnabled){
        // Sends the state to the engine, stores it and updates the gear icon. The switch graphic
        // is left to setOnOffStateToView.
        Gear_PhaseShifterPedal_setEnabled(isEnabled);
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
		// The base method is given the model field, while the typed argument drives the rest. A
		// null or differently typed argument leaves the widgets and the engine untouched.
		base.applyPresetValues(model);
		Gear_PhaseShifterPedalModel currentModels = currentModel as Gear_PhaseShifterPedalModel;
		if(currentModels != null){
			this.SetValuesToUIControllers(currentModels);
			this.SetValuesToNative(currentModels);
		}
	}

	public override void applyDefaultValues<T> (T model){
		base.applyDefaultValues (model);
		// baseModel now points at the new defaults, but the model field is a different object.
		// SetValuesToNative copies the default values into it.
		Gear_PhaseShifterPedalModel defaultsModel = new Gear_PhaseShifterPedalModel();
		this.baseModel = defaultsModel;
		this.SetValuesToUIControllers(defaultsModel);
		this.SetValuesToNative(defaultsModel);
	}

    public override void SetValuesToNative<T>(T model)
    {
		base.SetValuesToNative(model);
		Gear_PhaseShifterPedalModel phaseShifter = model as Gear_PhaseShifterPedalModel;
		if(phaseShifter == null){return;}
        // Each call also writes into model, making model a copy of phaseShifter afterwards.
        setControllerOnOffState(phaseShifter.isEnabled);
        SetKnobValuesToNative(eGear_PhaseShifterKnobTypes.Depth, phaseShifter.depth);
        SetKnobValuesToNative(eGear_PhaseShifterKnobTypes.Level, phaseShifter.level);
        SetKnobValuesToNative(eGear_PhaseShifterKnobTypes.Rate, phaseShifter.rate);
	}

	public override void SetValuesToUIControllers<T>(T model){
		base.SetValuesToUIControllers(model);
		Gear_PhaseShifterPedalModel phaseShifter = model as Gear_PhaseShifterPedalModel;
		if(phaseShifter == null){return;}
        setOnOffStateToView(phaseShifter.isEnabled);
        SetKnobValuesToController(eGear_PhaseShifterKnobTypes.Depth, phaseShifter.depth);
        SetKnobValuesToController(eGear_PhaseShifterKnobTypes.Level, phaseShifter.level);
        SetKnobValuesToController(eGear_PhaseShifterKnobTypes.Rate, phaseShifter.rate);
	}
}
