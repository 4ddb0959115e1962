/*
 * Connects the tape delay pedal's on/off switch and four knobs to the audio manager, keeping the
 * model and gear icon in step. All four knobs report to one handler, which casts each knob's
 * controllerEnumIndex to eGear_TapeDelayKnobTypes to choose the native setter and model field.
 * Switch changes enable or disable the native node, record isEnabled and update the icon. Presets
 * and defaults are applied by first positioning the view, meaning switch, icon and knobs, and then
 * pushing the same values to native.
 */
using UnityEngine;

/// <summary>
/// Order must match the knob index ints: TapeSpeed 0, DelayGain 1, Feedback 2, TapeAge 3.
/// </summary>
public enum eGear_TapeDelayKnobTypes
{
	TapeSpeed,
	DelayGain,
	Feedback,
	TapeAge
}

public class Gear_TapeDelayPedal : DPBaseProcessorUI
{	
	public Gear_TapeDelayPedalModel model = new Gear_TapeDelayPedalModel();
	public DPOnOffController onOffSwitch;
	public DPKnobController knobTapeSpeed;
	public DPKnobController knobDelayGain;
	public DPKnobController knobFeedback;
	public DPKnobController knobTapeAge;

    void Awake() {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
		// Sharing one handler means each knob's controllerEnumIndex must match its enum position,
		// or its value is sent to another parameter.
		knobTapeSpeed.eventOnChangeValue += setControllerValue;
		knobDelayGain.eventOnChangeValue += setControllerValue;
		knobFeedback.eventOnChangeValue += setControllerValue;
		knobTapeAge.eventOnChangeValue += setControllerValue;
    } 

	void Start()
	{
		if(baseModel != null){
			model = (Gear_TapeDelayPedalModel) baseModel;
			applyPresetValues<Gear_TapeDelayPedalModel> (model);
		}
	}    

	// Sets the enabled state of the TapeDelay node.
	public void Gear_TapeDelayPedal_setEnabled(bool isEnabled)
	{
		Managers.AUM.TapeDelayPedal_setEnabled (DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
	}
	public bool Gear_TapeDelayPedal_isEnabled()
	{
		return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.TapeDelayPedal_isEnabled());
	}
    
    // Sets the tape speed of the TapeDelay node.
    public void Gear_TapeDelayPedal_setTapeSpeed( float val){
		Managers.AUM.TapeDelayPedal_setTapeSpeed (val);
    }
	public float Gear_TapeDelayPedal_getTapeSpeed()
	{
		return Managers.AUM.TapeDelayPedal_getTapeSpeed ();
	}
    
    // Sets the delay gain of the TapeDelay node.
    public void Gear_TapeDelayPedal_setDelayGain( float val){
		Managers.AUM.TapeDelayPedal_setDelayGain (val);
    }
	public float Gear_TapeDelayPedal_getDelayGain()
	{
		return Managers.AUM.TapeDelayPedal_getDelayGain ();
	}

    // Sets the feedback of the TapeDelay node.
    public void Gear_TapeDelayPedal_setFeedback( float val){
		Managers.AUM.TapeDelayPedal_setFeedback (val);
    }
	public float Gear_TapeDelayPedal_getFeedback()
	{
		return Managers.AUM.TapeDelayPedal_getFeedback();
	}
		
    // Sets the age of the TapeDelay node.
    public void Gear_TapeDelayPedal_setTapeAge( float val){
		Managers.AUM.TapeDelayPedal_setTapeAge (val);
    }
	public float Gear_TapeDelayPedal_getTapeAge()
	{
		return Managers.AUM.TapeDelayPedal_getTapeAge ();
	}

	void setControllerValue(int knobToEnum, float val) {
		// For example a knob with index 2 becomes Feedback, calling setFeedback and writing
		// model.feedback; indices outside 0..3 reach the default branch and are ignored.
		eGear_TapeDelayKnobTypes type = (eGear_TapeDelayKnobTypes)knobToEnum;
		SetKnobValuesToNative (type, val );
	}

	void SetKnobValuesToNative(eGear_TapeDelayKnobTypes types, float val) {
		switch (types) {
		case eGear_TapeDelayKnobTypes.TapeSpeed:
			Gear_TapeDelayPedal_setTapeSpeed( val );
			// The model mirrors each value sent, so a later preset save holds what native
			// received.
			model.tapeSpeed = val;
			break;
		case eGear_TapeDelayKnobTypes.DelayGain:
			Gear_TapeDelayPedal_setDelayGain( val );
			model.delayGain = val;
			break;		
		case eGear_TapeDelayKnobTypes.Feedback:
			Gear_TapeDelayPedal_setFeedback( val );
			model.feedback = val;
			break;
		case eGear_TapeDelayKnobTypes.TapeAge:
			Gear_TapeDelayPedal_setTapeAge( val );
			model.tapeAge = val;
			break;
		default:
			break;
		}
	}

	public void SetKnobValuesToController(eGear_TapeDelayKnobTypes types, float val) {
		switch (types) {
		case eGear_TapeDelayKnobTypes.TapeSpeed:
			knobTapeSpeed.Value = val;
			// setValueToKnobUI clamps into the knob's range and rotates the handle without raising
			// eventOnChangeValue, so restoring a preset does not re-enter setControllerValue.
			knobTapeSpeed.setValueToKnobUI (knobTapeSpeed.Value);
			break;
		case eGear_TapeDelayKnobTypes.DelayGain:
			knobDelayGain.Value = val;
			knobDelayGain.setValueToKnobUI (knobDelayGain.Value);
			break;
		case eGear_TapeDelayKnobTypes.Feedback:
			knobFeedback.Value = val;
			knobFeedback.setValueToKnobUI (knobFeedback.Value);
			break;
		case eGear_TapeDelayKnobTypes.TapeAge:
			knobTapeAge.Value = val;
			knobTapeAge.setValueToKnobUI (knobTapeAge.Value);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Used by the switch event and by SetValuesToNative, so native state, model and gear icon
	/// change together.
	/// </summary>
	public void setControllerOnOffState(bool isEnabled) {
		Gear_TapeDelayPedal_setEnabled (isEnabled);
		model.isEnabled = isEnabled;
		GearIcon.setGearActiveViewState (isEnabled);
	}

	/// <summary>
	/// View only: sets the switch's flag, sprites and the icon without touching native or the
	/// model.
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
		// currentModel skips the rest.
		base.applyPresetValues<Gear_TapeDelayPedalModel> (model);
		Gear_TapeDelayPedalModel m = currentModel as Gear_TapeDelayPedalModel;
		if (m != null) 
		{
			SetValuesToUIControllers<Gear_TapeDelayPedalModel> (m);
			SetValuesToNative<Gear_TapeDelayPedalModel> (m);
		}
	}		 	

	public override void applyDefaultValues<T> (T model)
	{
		base.applyDefaultValues<T> (model);
		// The fresh model becomes baseModel, then its default values go to the view and native.
		Gear_TapeDelayPedalModel m = new Gear_TapeDelayPedalModel ();
		baseModel = m;
		SetValuesToUIControllers<Gear_TapeDelayPedalModel> (m);
		SetValuesToNative<Gear_TapeDelayPedalModel> (m);
	}

	override public void SetValuesToNative<T>(T model)
	{
		base.SetValuesToNative (model);
		Gear_TapeDelayPedalModel m = model as Gear_TapeDelayPedalModel;

		if (m == null) {
			return;
		}

		// Enable state goes first, then the four parameters in enum order, each also written into
		// the model field.
		setControllerOnOffState (m.isEnabled);

		SetKnobValuesToNative (eGear_TapeDelayKnobTypes.TapeSpeed, m.tapeSpeed);
		SetKnobValuesToNative (eGear_TapeDelayKnobTypes.DelayGain, m.delayGain);
		SetKnobValuesToNative (eGear_TapeDelayKnobTypes.Feedback, m.feedback);
		SetKnobValuesToNative (eGear_TapeDelayKnobTypes.TapeAge, m.tapeAge);
	}

	override public void SetValuesToUIControllers<T>(T model)
	{
		base.SetValuesToUIControllers<T>(model);
		Gear_TapeDelayPedalModel m = model as Gear_TapeDelayPedalModel;

		if (m == null)
		{
			return;
		}

		// Only visuals change here; native is updated by SetValuesToNative.
		setOnOffStateToView (m.isEnabled);

		SetKnobValuesToController (eGear_TapeDelayKnobTypes.TapeSpeed, m.tapeSpeed);
		SetKnobValuesToController (eGear_TapeDelayKnobTypes.DelayGain, m.delayGain);
		SetKnobValuesToController (eGear_TapeDelayKnobTypes.Feedback, m.feedback);
		SetKnobValuesToController (eGear_TapeDelayKnobTypes.TapeAge, m.tapeAge);
	}
}
