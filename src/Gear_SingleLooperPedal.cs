/*
 * Connects the single looper pedal's gain slider and state switch to the audio manager and keeps
 * the pedal model in step. Slider changes arrive as an index and value, are cast to
 * eGear_SingleLooperKnobTypes, sent to native and stored in model.gain. State switch changes and
 * the reset button send a looper state index to native, store it in model.state and save the
 * preset. Start resets the looper, then, if a base model was assigned, adopts it and pushes its
 * gain to the slider and native side.
 */
using UnityEngine;

/// <summary>
/// Only the gain slider goes through this enum (index 0); the looper state has its own handler.
/// </summary>
public enum eGear_SingleLooperKnobTypes
{
	Gain
}

public class Gear_SingleLooperPedal : DPBaseProcessorUI
{	
	public Gear_SingleLooperPedalModel model = new Gear_SingleLooperPedalModel();
	public DPSliderController sliderGain;
	public DPStateSwitchController stateSwitch;
    
    void Awake() {
        sliderGain.eventOnChangeValue += setControllerValue;
		stateSwitch.eventSwitchState += setStateSwitch;
		stateSwitch.eventResetBtnClick += setLooperStateToReset;
    }    

	void Start()
	{
		// Runs before the preset is adopted, so the reset state is written into the freshly
		// constructed model and a preset save happens on every start; the preset path below
		// restores gain but not state.
		setLooperStateToReset();
		if(baseModel != null){
			model = (Gear_SingleLooperPedalModel) baseModel;
			applyPresetValues<Gear_SingleLooperPedalModel> (model);
		}
	}

	void setLooperStateToReset() 
	{
		this.setStateSwitch((int)eLooperStates.Reset);
	}

	private void setStateSwitch(int enumIndex){
		Gear_SingleLooperPedal_setLooperStateSwitch(enumIndex);
		// model.state is set before the save so the saved preset includes the state just sent.
		model.state = enumIndex;
		Managers.PRE.SaveCurrentPreset();
	}

	void Gear_SingleLooperPedal_setLooperStateSwitch(int enumIndex)
	{
		Managers.AUM.SingleLooperPedal_setLooperStateSwitch(enumIndex);
	}

	// Sets the enabled state of the Single Looper node.
	public void Gear_SingleLooperPedal_setEnabled(bool isEnabled)
	{
		Managers.AUM.SingleLooperPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
	}
	public bool Gear_SingleLooperPedal_isEnabled()
	{
		return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.SingleLooperPedal_isEnabled());
	}
	
	// Sets the Gain of the Single Looper node.
	public void Gear_SingleLooperPedal_setGain( float val)
	{
		Managers.AUM.SingleLooperPedal_setGain(val);		
	}
	public float Gear_SingleLooperPedal_getGain()
	{
		return Managers.AUM.SingleLooperPedal_getGain();
	}

	void setControllerValue(int knobToEnum, float val) {
		// Only index 0 maps to Gain; any other index reaches the default branch and is ignored.
		eGear_SingleLooperKnobTypes type = (eGear_SingleLooperKnobTypes)knobToEnum;
		SetKnobValuesToNative (type, val );
	}

	void SetKnobValuesToNative(eGear_SingleLooperKnobTypes types, float val) {
		switch (types) {
		case eGear_SingleLooperKnobTypes.Gain:
			Gear_SingleLooperPedal_setGain (val);
			model.gain = val;
			break;
		default:
			break;
		}
	}

	public void SetKnobValuesToController(eGear_SingleLooperKnobTypes types, float val) {
		switch (types) {
		case eGear_SingleLooperKnobTypes.Gain:
			// Updates only the slider; native is set separately by SetValuesToNative.
			sliderGain.Value = val;
			sliderGain.setValueToSliderUI (sliderGain.Value);
			break;
		default:
			break;
		}
	}

	public void setControllerOnOffState(bool isEnabled) {
		Gear_SingleLooperPedal_setEnabled (isEnabled);
		model.isEnabled = isEnabled;
	}

	/*****************************************************************/
	/*****************************PRESETS*****************************/
	/*****************************************************************/

	public override void applyPresetValues<T> (T currentModel)
	{
		// The base receives the model field, not currentModel; a currentModel that is null or of
		// another type is skipped, otherwise the UI is updated before native.
		base.applyPresetValues<Gear_SingleLooperPedalModel> (model);
		Gear_SingleLooperPedalModel m = currentModel as Gear_SingleLooperPedalModel;
		if (m != null) 
		{
			SetValuesToUIControllers<Gear_SingleLooperPedalModel> (m);
			SetValuesToNative<Gear_SingleLooperPedalModel> (m);
		}
	}		 	

	public override void applyDefaultValues<T> (T model)
	{
		base.applyDefaultValues<T> (model);
		Gear_SingleLooperPedalModel m = new Gear_SingleLooperPedalModel ();
		// The fresh default model becomes baseModel, and its gain goes to the slider and then
		// native.
		baseModel = m;
		SetValuesToUIControllers<Gear_SingleLooperPedalModel> (m);
		SetValuesToNative<Gear_SingleLooperPedalModel> (m);
	}

	override public void SetValuesToNative<T>(T model)
	{
		base.SetValuesToNative (model);
		Gear_SingleLooperPedalModel m = model as Gear_SingleLooperPedalModel;

		if (m == null) {
			return;
		}

		SetKnobValuesToNative (eGear_SingleLooperKnobTypes.Gain, m.gain);
	}

	override public void SetValuesToUIControllers<T>(T model)
	{
		base.SetValuesToUIControllers<T>(model);
		Gear_SingleLooperPedalModel m = model as Gear_SingleLooperPedalModel;

		if (m == null)
		{
			return;
		}

		SetKnobValuesToController (eGear_SingleLooperKnobTypes.Gain, m.gain);
	}
}
