/*
 * Connects the flanger pedal's on/off switch and three knobs, for depth, level and rate, to the
 * native engine via Managers.AUM, keeping a Gear_FlangumXPedalModel as the record of what was
 * sent. Knob and switch events run through setControllerValue and setControllerOnOffState to the
 * engine and then the model. Loading a preset or defaults shows the model on the controls first
 * and then sends it to the engine. Start does this with baseModel after Awake has wired the
 * events.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Order must match the knob index ints: Depth 0, Level 1, Rate 2.
/// </summary>
public enum eGear_FlangumXKnobTypes
{
    Depth,
    Level,
    Rate
}

public class Gear_FlangumXPedal : DPBaseProcessorUI
{
    /// <summary>
    /// Start points this at baseModel when one is set; every handler writes its value into
    /// whichever instance it holds.
    /// </summary>
    public Gear_FlangumXPedalModel  model           =   new Gear_FlangumXPedalModel();
    
    public DPOnOffController        onOffSwitch     =   null;
    public DPKnobController         knobDepth       =   null;
    public DPKnobController         knobLevel       =   null;
    public DPKnobController         knobRate        =   null;

    #region Interface
    
    private void Awake()
    {
        onOffSwitch.eventOnOffAction    +=   setControllerOnOffState;
        knobDepth.eventOnChangeValue    +=   setControllerValue;
        knobLevel.eventOnChangeValue    +=   setControllerValue;
        knobRate.eventOnChangeValue     +=   setControllerValue;
    }

    private void Start()
    {
        if (baseModel != null) {
            // A direct cast, so a baseModel of the wrong type throws InvalidCastException rather
            // than being ignored.
            model = (Gear_FlangumXPedalModel) baseModel;
            applyPresetValues(model);
        }
    }
    
    #endregion

    #region Native calls
    
    /// <summary>
    /// The enabled flag crosses to the engine as an int; DPUtils turns it into a bool and back, and
    /// the getter reports the engine's state.
    /// </summary>
    public void Gear_FlangumXPedal_setEnabled(bool isEnabled)  { Managers.AUM.FlangumXPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled)); }
    public bool Gear_FlangumXPedal_isEnabled()                 { return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.FlangumXPedal_isEnabled()); }
    
    public void Gear_FlangumXPedal_setDepth(float val)         { Managers.AUM.FlangumXPedal_setDepth(val); }
    public float Gear_FlangumXPedal_getDepth()                 { return Managers.AUM.FlangumXPedal_getDepth(); }

    public void Gear_FlangumXPedal_setLevel(float val)         { Managers.AUM.FlangumXPedal_setLevel(val); }
    public float Gear_FlangumXPedal_getLevel()                 { return Managers.AUM.FlangumXPedal_getLevel(); }

    public void Gear_FlangumXPedal_setRate(float val)          { Managers.AUM.FlangumXPedal_setRate(val); }
    public float Gear_FlangumXPedal_getRate()                  { return Managers.AUM.FlangumXPedal_getRate(); }

    #endregion
    #region Controls callback
    
    
    
    /// <summary>
    /// Example: knob index 0 with 0.9 maps to Depth, giving setDepth(0.9) on the engine and
    /// model.depth = 0.9.
    /// </summary>
    void setControllerValue(int knobToEnum, float val)
    {
        eGear_FlangumXKnobTypes type = (eGear_FlangumXKnobTypes)knobToEnum;
        SetKnobValuesToNative(type, val);
    }
    
    /// <summary>
    /// The value is sent before it is stored; an index past 2 reaches no case, so neither happens.
    /// </summary>
    private void SetKnobValuesToNative(eGear_FlangumXKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_FlangumXKnobTypes.Depth:         Gear_FlangumXPedal_setDepth(val); model.depth = val; break;
            case eGear_FlangumXKnobTypes.Level:         Gear_FlangumXPedal_setLevel(val); model.level = val; break;
            case eGear_FlangumXKnobTypes.Rate:          Gear_FlangumXPedal_setRate(val); model.rate = val; break;
        }
    }
    
    /// <summary>
    /// Touches only the knob: its Value is set and the knob is redrawn from that Value, with no
    /// call to the engine.
    /// </summary>
    public void SetKnobValuesToController(eGear_FlangumXKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_FlangumXKnobTypes.Depth:         knobDepth.Value = val; knobDepth.setValueToKnobUI(knobDepth.Value); break;
            case eGear_FlangumXKnobTypes.Level:         knobLevel.Value = val; knobLevel.setValueToKnobUI(knobLevel.Value); break;
            case eGear_FlangumXKnobTypes.Rate:          knobRate.Value = val; knobRate.setValueToKnobUI(knobRate.Value); break;
        }
    }
    
    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_FlangumXPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        
        GearIcon.setGearActiveViewState(isEnabled);
    }
    
    /// <summary>
    /// Unlike setControllerOnOffState, this leaves the engine and the model alone and updates just
    /// the switch and gear icon.
    /// </summary>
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
        
        Gear_FlangumXPedalModel _model = currentModel as Gear_FlangumXPedalModel;
        if (_model != null) {
            SetValuesToUIControllers(_model);
            SetValuesToNative(_model);
        }
    }

    /// <summary>
    /// Defaults become the new baseModel; the model field still refers to its earlier instance, and
    /// SetValuesToNative copies the defaults into it. The parameter is used only by the base call.
    /// </summary>
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);

        Gear_FlangumXPedalModel _model = new Gear_FlangumXPedalModel();
        baseModel = _model;
        SetValuesToUIControllers(_model);
        SetValuesToNative(_model);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);

        Gear_FlangumXPedalModel flanger = model as Gear_FlangumXPedalModel;
        if (flanger == null) {
            return;
        }
        // The on/off state is sent before the knob values, which follow in enum order.
        setControllerOnOffState(flanger.isEnabled);
        SetKnobValuesToNative(eGear_FlangumXKnobTypes.Depth,    flanger.depth);
        SetKnobValuesToNative(eGear_FlangumXKnobTypes.Level,    flanger.level);
        SetKnobValuesToNative(eGear_FlangumXKnobTypes.Rate,   flanger.rate);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        
        Gear_FlangumXPedalModel flanger = model as Gear_FlangumXPedalModel;
        if (flanger == null) {
            return;
        }
        setOnOffStateToView(flanger.isEnabled);
        SetKnobValuesToController(eGear_FlangumXKnobTypes.Depth, flanger.depth);
        SetKnobValuesToController(eGear_FlangumXKnobTypes.Level, flanger.level);
        SetKnobValuesToController(eGear_FlangumXKnobTypes.Rate, flanger.rate);
    }

    #endregion
}
