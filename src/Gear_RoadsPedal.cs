/*
 * Connects a pedal's on/off switch, its damp, mix, room size and frequency knobs, and a stereo
 * toggle to the audio engine behind Managers.AUM. A Gear_RoadsPedalModel in model records what was
 * sent. Knob events share setControllerValue, which maps the knob's int through
 * eGear_RoadsKnobTypes to an engine setter and a model field. The stereo toggle has its own pair
 * of methods: one sends the state to the engine and one redraws the toggle. Presets and defaults
 * apply a whole model to the widgets first and the engine second, with the stereo state handled
 * last in each.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Order must match the knob index ints: Damp 0, Mix 1, RoomSize 2, Freq 3.
/// </summary>
public enum eGear_RoadsKnobTypes {
    Damp,
    Mix,
    RoomSize,
    Freq,
}

public class Gear_RoadsPedal : DPBaseProcessorUI {

    /* Inst Variable  */
	public DPOnOffController onoffSwitch;
	public DPKnobController knobDamp;
	public DPKnobController knobMix;
	public DPKnobController knobRoomSize;
	public DPKnobController knobFreq;
	/// <summary>
	/// This is an on/off controller rather than a knob. Its bool is stored in model.stereoReverb
	/// and sent to the engine as an int.
	/// </summary>
	public DPOnOffController knobStereoReverb;
	public Gear_RoadsPedalModel model = new Gear_RoadsPedalModel();

    /* Awake Method   */
	private void Awake()
	{
        //Assign Event Method
		onoffSwitch.eventOnOffAction += new Action<bool> (setControllerOnOffState);
		 // The knobs share one handler, so the int each knob reports decides whether damp, mix,
		 // room size or frequency is changed.
		 knobDamp.eventOnChangeValue += new Action<int, float>(setControllerValue);
        knobMix.eventOnChangeValue += new Action<int, float>(setControllerValue);
		knobRoomSize.eventOnChangeValue += new Action<int, float>(setControllerValue);
		knobFreq.eventOnChangeValue += new Action<int, float>(setControllerValue);
		knobRoomSize.eventOnChangeValue += new Action<int, float>(setControllerValue);
		// The stereo toggle bypasses the knob enum and goes to its own handler.
		knobStereoReverb.eventOnOffAction += new Action<bool> (setStereoReverbControllerOnOffState);
    }


	void Start()
    {
		if(baseModel != null){
			// The cast throws when baseModel is another model type. A matching one is applied to
			// the widgets and the engine once at startup.
			model = (Gear_RoadsPedalModel)baseModel;
			applyPresetValues(model);
		}
	}

    //Native Method
    public bool Gear_RoadsPedal_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.RoadsReverbPedal_isEnabled());
    }

    public void Gear_RoadsPedal_setEnabled(bool isEnabled)
    {
        Managers.AUM.RoadsReverbPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public float Gear_RoadsPedal_getDamp()
    {
        return Managers.AUM.RoadsReverbPedal_getDamp();
    }
    public void Gear_RoadsPedal_setDamp(float val)
    {
        Managers.AUM.RoadsReverbPedal_setDamp(val);
    }
    public float Gear_RoadsPedal_getMix()
    {
        return Managers.AUM.RoadsReverbPedal_getMix();
    }
    public void Gear_RoadsPedal_setMix(float val)
    {
        Managers.AUM.RoadsReverbPedal_setMix(val);
    }

    public float Gear_RoadsPedal_getRoomSize()
    {
        return Managers.AUM.RoadsReverbPedal_getRoomSize();
    }
    public void Gear_RoadsPedal_setRoomSize(float val)
    {
        Managers.AUM.RoadsReverbPedal_setRoomSize(val);
    }

    public void Gear_RoadsPedal_setFreq(float val)
    {
        Managers.AUM.RoadsReverbPedal_setFreq(val);
    }
    public float Gear_RoadsPedal_getFreq()
    {
        return Managers.AUM.RoadsReverbPedal_getFreq();
    }

    public void Gear_RoadsPedal_setStereoReverb(int val)
    {
        // The stereo state reaches the engine through its IsInvert call, as the int that DPUtils
        // produced from the bool.
        Managers.AUM.RoadsReverbPedal_setIsInvert(val);
    }
    public int Gear_RoadsPedal_getStereoReverb()
    {
        return Managers.AUM.RoadsReverbPedal_getIsInvert();
    }

	//Method
	public void setControllerOnOffState(bool isEnabled){
        Gear_RoadsPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
		this.GearIcon.setGearActiveViewState(isEnabled);
	}
    private void setControllerValue(int knobToEnum, float val)
    {
        // An index of 4 or above, or any negative int, casts without error and matches no case, so
        // nothing is sent.
        eGear_RoadsKnobTypes knobToType = (eGear_RoadsKnobTypes)knobToEnum;
        SetKnobValuesToNative(knobToType, val);
    }

    public void setOnOffStateToView(bool isEnabled)
    {
        onoffSwitch.isActive = isEnabled;
        onoffSwitch.ChangeUIState(isEnabled);
		this.GearIcon.setGearActiveViewState(isEnabled);
    }


    /// <summary>
    /// Each case sends to the engine and then stores the value in model, so model tracks what was
    /// sent.
    /// </summary>
    private void SetKnobValuesToNative(eGear_RoadsKnobTypes en, float val)
    {
        switch (en)
        {
            case eGear_RoadsKnobTypes.Damp:
                Gear_RoadsPedal_setDamp(val);
                model.damp = val;
                break;
            case eGear_RoadsKnobTypes.Mix:
                Gear_RoadsPedal_setMix(val);
                model.mix = val;
                break;
            case eGear_RoadsKnobTypes.RoomSize:
                Gear_RoadsPedal_setRoomSize(val);
                model.roomSize = val;
                break;
            case eGear_RoadsKnobTypes.Freq:
                Gear_RoadsPedal_setFreq(val);
                model.freq = val;
                break;
        }
    }

	/// <summary>
	/// This is view-only: knobs are moved and redrawn, with no engine call and no model write.
	/// </summary>
	public void SetKnobValuesToController(eGear_RoadsKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_RoadsKnobTypes.Damp:
                knobDamp.Value = val;
                knobDamp.setValueToKnobUI(knobDamp.Value);
                break;
            case eGear_RoadsKnobTypes.Mix:
                knobMix.Value = val;
                knobMix.setValueToKnobUI(knobMix.Value);
                break;
            case eGear_RoadsKnobTypes.RoomSize:
                
                knobRoomSize.Value = val;
                knobRoomSize.setValueToKnobUI(knobRoomSize.Value);
                break;
            case eGear_RoadsKnobTypes.Freq:
                knobFreq.Value = val;
                knobFreq.setValueToKnobUI(knobFreq.Value);
                break;
        }
    }


	public override void applyPresetValues<T>(T mod)
	{
		// The base call is given the model field, while presetModel drives the rest. A null or
		// non-Roads argument leaves everything unchanged.
		base.applyPresetValues(model);
		Gear_RoadsPedalModel presetModel = mod as Gear_RoadsPedalModel;
		if(presetModel != null){
			this.SetValuesToUIControllers(presetModel);
			this.SetValuesToNative(presetModel);
		}
	}

	public override void applyDefaultValues<T> (T model){
		base.applyDefaultValues (model);
		// model is not reassigned, so after SetValuesToNative it is a separate object holding the
		// same default values as baseModel.
		Gear_RoadsPedalModel defaultsModel = new Gear_RoadsPedalModel();
		this.baseModel = defaultsModel;
		this.SetValuesToUIControllers(defaultsModel);
		this.SetValuesToNative(defaultsModel);
	}

    public override void SetValuesToNative<T>(T model)
    {
		base.SetValuesToNative(model);
		Gear_RoadsPedalModel roads = model as Gear_RoadsPedalModel;
		if(roads == null){return;}
        setControllerOnOffState(roads.isEnabled);
		    SetKnobValuesToNative(eGear_RoadsKnobTypes.Damp, roads.damp);
        SetKnobValuesToNative(eGear_RoadsKnobTypes.Mix, roads.mix);
        SetKnobValuesToNative(eGear_RoadsKnobTypes.RoomSize, roads.roomSize);
        SetKnobValuesToNative(eGear_RoadsKnobTypes.Freq, roads.freq);
		// The stereo state is sent after the four knobs, through its own bool-to-int path.
		setStereoReverbControllerOnOffState(roads.stereoReverb);
	}

	public override void SetValuesToUIControllers<T>(T model){
		base.SetValuesToUIControllers(model);
		Gear_RoadsPedalModel roads = model as Gear_RoadsPedalModel;
		if(roads == null){return;}
        setOnOffStateToView(roads.isEnabled);
        SetKnobValuesToController(eGear_RoadsKnobTypes.Damp, roads.damp);
        SetKnobValuesToController(eGear_RoadsKnobTypes.Mix, roads.mix);
        SetKnobValuesToController(eGear_RoadsKnobTypes.RoomSize, roads.roomSize);
        SetKnobValuesToController(eGear_RoadsKnobTypes.Freq, roads.freq);
		setStereoReverbOnOffStateToView(roads.stereoReverb);
	}

	/// <summary>
	/// Unlike setControllerOnOffState, this leaves the gear icon alone. It also does not redraw the
	/// toggle; setStereoReverbOnOffStateToView does that.
	/// </summary>
	private void setStereoReverbControllerOnOffState(bool isEnabled)
    {
        Gear_RoadsPedal_setStereoReverb(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
        model.stereoReverb = isEnabled;
    }

	/// <summary>
	/// This is view-only: it sets the toggle's isActive and redraws it, without calling the engine.
	/// </summary>
	public void setStereoReverbOnOffStateToView(bool isEnabled)
        {
            knobStereoReverb.isActive = isEnabled;
            knobStereoReverb.ChangeUIState(isEnabled);
        }
}
