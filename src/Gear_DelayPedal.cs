/*
 * Connects the delay pedal's on/off switch and three knobs to the native audio engine behind
 * Managers.AUM and keeps a Gear_DelayPedalModel in step with both. A knob turn arrives as an index
 * and a value, becomes an eGear_DelayKnobTypes, is sent to the engine and is then stored in the
 * model field. Loading a preset or defaults runs the other way: the model is first shown on the
 * switch and knobs, then sent to the engine. Awake attaches the handlers, and Start applies
 * baseModel when one is set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Order must match the knob index ints: DelayTime 0, Feedback 1, Mix 2.
/// </summary>
public enum eGear_DelayKnobTypes
{
    DelayTime,
    Feedback,
    Mix
}

public class Gear_DelayPedal : DPBaseProcessorUI
{
    public Gear_DelayPedalModel     model               =   new Gear_DelayPedalModel();
    
    public DPOnOffController        onOffSwitch         =   null;
    public DPKnobController         knobDelayTime       =   null;
    public DPKnobController         knobFeedback        =   null;
    public DPKnobController         knobMix             =   null;

    #region Interface
    
    
    private void Awake()
    {
        onOffSwitch.eventOnOffAction        +=   setControllerOnOffState;
        knobDelayTime.eventOnChangeValue    +=   setControllerValue;
        knobFeedback.eventOnChangeValue     +=   setControllerValue;
        knobMix.eventOnChangeValue          +=   setControllerValue;
    }

    private void Start()
    {
        if (baseModel != null) {
            // An explicit cast, so a baseModel of another type throws InvalidCastException here,
            // unlike the as casts further down, which just skip it.
            model = (Gear_DelayPedalModel) baseModel;
            applyPresetValues(model);
        }
    }
    
    #endregion

    #region Native calls
    
    public void Gear_DelayPedal_setEnabled(bool isEnabled)     { Managers.AUM.DelayPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled)); }
    public bool Gear_DelayPedal_isEnabled()                    { return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.DelayPedal_isEnabled()); }

    public void Gear_DelayPedal_setDelayTime(float val)        { Managers.AUM.DelayPedal_setDelayTime(val); }
    public float Gear_DelayPedal_getDelayTime()                { return Managers.AUM.DelayPedal_getDelayTime(); }

    public void Gear_DelayPedal_setFeedback(float val)         { Managers.AUM.DelayPedal_setFeedback(val); }
    public float Gear_DelayPedal_getFeedback()                 { return Managers.AUM.DelayPedal_getFeedback(); }
    
    public void Gear_DelayPedal_setMix(float val)         { Managers.AUM.DelayPedal_setMix(val); }
    public float Gear_DelayPedal_getMix()                 { return Managers.AUM.DelayPedal_getMix(); }

    #endregion
    #region Controls callback
    
    
    
    /// <summary>
    /// Example: the knob passing index 1 with 0.4 maps to Feedback, so the engine receives
    /// setFeedback(0.4) and model.feedback becomes 0.4.
    /// </summary>
    void setControllerValue(int knobToEnum, float val)
    {
        eGear_DelayKnobTypes type = (eGear_DelayKnobTypes)knobToEnum;
        SetKnobValuesToNative(type, val);
    }
    
    /// <summary>
    /// The engine is called before the model is written; an int outside 0 to 2 matches no case, so
    /// nothing is sent or stored.
    /// </summary>
    private void SetKnobValuesToNative(eGear_DelayKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_DelayKnobTypes.DelayTime:            Gear_DelayPedal_setDelayTime(val); model.delayTime = val; break;
            case eGear_DelayKnobTypes.Feedback:             Gear_DelayPedal_setFeedback(val); model.feedback = val; break;
            case eGear_DelayKnobTypes.Mix:                  Gear_DelayPedal_setMix(val); model.mix = val; break;
        }
    }

    /// <summary>
    /// Changes only the view: the knob's Value is set and the knob is redrawn from Value as read
    /// back, while engine and model stay untouched.
    /// </summary>
    public void SetKnobValuesToController(eGear_DelayKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_DelayKnobTypes.DelayTime:            knobDelayTime.Value = val; knobDelayTime.setValueToKnobUI(knobDelayTime.Value); break;
            case eGear_DelayKnobTypes.Feedback:             knobFeedback.Value = val; knobFeedback.setValueToKnobUI(knobFeedback.Value); break;
            case eGear_DelayKnobTypes.Mix:                  knobMix.Value = val; knobMix.setValueToKnobUI(knobMix.Value); break;
        }
    }
    
    /// <summary>
    /// Used by the switch itself: engine, model and gear icon all change, whereas
    /// setOnOffStateToView below changes only the switch and icon.
    /// </summary>
    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_DelayPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }
    
    public void setOnOffStateToView(bool isEnabled)
    {
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }

    #endregion

    #region Common inits
    
    public override void applyPresetValues<T>(T currentModel)
    {
        base.applyPresetValues(model);
        
        Gear_DelayPedalModel _model = currentModel as Gear_DelayPedalModel;
        if (_model != null) {
            SetValuesToUIControllers(_model);
            SetValuesToNative(_model);
        }
    }

    /// <summary>
    /// The new instance becomes baseModel, but the model field keeps its own instance, which
    /// SetValuesToNative then fills with the same defaults; the parameter reaches only the base
    /// call.
    /// </summary>
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);

        Gear_DelayPedalModel _model = new Gear_DelayPedalModel();
        baseModel = _model;
        SetValuesToUIControllers(_model);
        SetValuesToNative(_model);
    }

    /// <summary>
    /// Here the parameter named model hides the field, yet SetKnobValuesToNative writes to the
    /// field. On/off is sent first, then the knobs in enum order; another model type stops after
    /// the base call.
    /// </summary>
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);

        Gear_DelayPedalModel delay = model as Gear_DelayPedalModel;
        if (delay == null) {
            return;
        }
        setControllerOnOffState(delay.isEnabled);
        SetKnobValuesToNative(eGear_DelayKnobTypes.DelayTime,   delay.delayTime);
        SetKnobValuesToNative(eGear_DelayKnobTypes.Feedback,   delay.feedback);
        SetKnobValuesToNative(eGear_DelayKnobTypes.Mix,   delay.mix);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        
        Gear_DelayPedalModel delay = model as Gear_DelayPedalModel;
        if (delay == null) {
            return;
        }
        setOnOffStateToView(delay.isEnabled);
        SetKnobValuesToController(eGear_DelayKnobTypes.DelayTime, delay.delayTime);
        SetKnobValuesToController(eGear_DelayKnobTypes.Feedback, delay.feedback);
        SetKnobValuesToController(eGear_DelayKnobTypes.Mix, delay.mix);
    }

    #endregion
}
