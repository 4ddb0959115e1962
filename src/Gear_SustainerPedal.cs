/*
 * Connects the sustainer pedal's on/off switch and sustain knob to the audio manager and keeps its
 * model and gear icon in step. Switch toggles enable or disable the native node, record isEnabled
 * and update the icon. Knob changes arrive as an index, are cast to eGear_SustainerKnobTypes, sent
 * to native and stored in model.sustain. Start adopts an assigned base model and applies it to the
 * view and native side, and applyDefaultValues does the same with a new model.
 */
using UnityEngine;

/// <summary>
/// The single sustain knob sends index 0.
/// </summary>
public enum eGear_SustainerKnobTypes
{
	Sustain
}

public class Gear_SustainerPedal : DPBaseProcessorUI
{	
	public Gear_SustainerPedalModel model = new Gear_SustainerPedalModel();
	public DPOnOffController onOffSwitch;
    public DPKnobController knobSustain;
    
    void Awake() {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
		// The knob must carry controllerEnumIndex 0 so its events map to Sustain.
		knobSustain.eventOnChangeValue += setControllerValue;
    }    

	void Start()
	{
		if(baseModel != null){
			model = (Gear_SustainerPedalModel) baseModel;
			applyPresetValues<Gear_SustainerPedalModel> (model);
		}
	}    

	// Sets the enabled state of the Sustainer node.
	public void Gear_SustainerPedal_setEnabled(bool isEnabled)
	{
		Managers.AUM.SustainerPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
	}
	public bool Gear_SustainerPedal_isEnabled()
	{
		return DPUtils.inst.NativeIntToUnityBoolConverter (Managers.AUM.SustainerPedal_isEnabled());
	}

	// Sets the sustain of the Sustainer node.
	public void Gear_SustainerPedal_setSustain( float val)
	{
		Managers.AUM.SustainerPedal_setSustain(val);
	}	
	public float Gear_SustainerPedal_getSustain()
	{
		return Managers.AUM.SustainerPedal_getSustain();
	}
    
    void setControllerValue(int knobToEnum, float val) {
        // Any index other than 0 falls through to the default branch and is ignored.
        eGear_SustainerKnobTypes type = (eGear_SustainerKnobTypes)knobToEnum;
        SetKnobValuesToNative(type, val );
    }

    void SetKnobValuesToNative(eGear_SustainerKnobTypes types, float val) {
        switch (types) {
            case eGear_SustainerKnobTypes.Sustain:
            Gear_SustainerPedal_setSustain( val );
			model.sustain = val;
            break;
        default:
            break;
        }
    }

	public void SetKnobValuesToController(eGear_SustainerKnobTypes types, float val) {
		switch (types) {
		case eGear_SustainerKnobTypes.Sustain:
			knobSustain.Value = val;
			// setValueToKnobUI clamps the value into the knob's range and rotates its handle
			// without raising eventOnChangeValue, so this does not loop back into native.
			knobSustain.setValueToKnobUI (knobSustain.Value);
			break;
		default:
			break;
		}
	}
   
    /// <summary>
    /// Called both by the switch's event and by SetValuesToNative, so in both paths native state,
    /// model and icon change together.
    /// </summary>
    public void setControllerOnOffState(bool isEnabled) {
        Gear_SustainerPedal_setEnabled(isEnabled);
		model.isEnabled = isEnabled;
		GearIcon.setGearActiveViewState (isEnabled);
    }

	/// <summary>
	/// Changes only the switch visuals and icon; the native node is set through
	/// setControllerOnOffState.
	/// </summary>
	public void setOnOffStateToView(bool isEnabled)
	{
		onOffSwitch.isActive = isEnabled;
		onOffSwitch.ChangeUIState(isEnabled);
		GearIcon.setGearActiveViewState (isEnabled);
	}

	/*****************************************************************/
	/*****************************PRESETS*****************************/
	/*****************************************************************/  

	public override void applyPresetValues<T> (T currentModel)
	{
		// The base receives the model field rather than currentModel; a null or differently typed
		// currentModel is skipped, otherwise the UI is applied before native.
		base.applyPresetValues<Gear_SustainerPedalModel> (model);
		Gear_SustainerPedalModel m = currentModel as Gear_SustainerPedalModel;
		if (m != null) 
		{
			SetValuesToUIControllers<Gear_SustainerPedalModel> (m);
			SetValuesToNative<Gear_SustainerPedalModel> (m);
		}
	}		 	

	public override void applyDefaultValues<T> (T model)
	{
		base.applyDefaultValues<T> (model);
		Gear_SustainerPedalModel m = new Gear_SustainerPedalModel ();
		baseModel = m;
		SetValuesToUIControllers<Gear_SustainerPedalModel> (m);
		SetValuesToNative<Gear_SustainerPedalModel> (m);
	}

	override public void SetValuesToNative<T>(T model)
	{
		base.SetValuesToNative (model);
		Gear_SustainerPedalModel m = model as Gear_SustainerPedalModel;

		if (m == null) {
			return;
		}

		// Enable state is sent before the sustain value.
		setControllerOnOffState (m.isEnabled);

		SetKnobValuesToNative (eGear_SustainerKnobTypes.Sustain, m.sustain);
	}

	override public void SetValuesToUIControllers<T>(T model)
	{
		base.SetValuesToUIControllers<T>(model);
		Gear_SustainerPedalModel m = model as Gear_SustainerPedalModel;

		if (m == null)
		{
			return;
		}

		setOnOffStateToView (m.isEnabled);
		SetKnobValuesToController (eGear_SustainerKnobTypes.Sustain, m.sustain);
	}
}
