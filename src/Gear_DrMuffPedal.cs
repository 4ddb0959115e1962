/*
 * Drives the three-knob muff pedal, with sustain, level and tone, and its on/off switch,
 * forwarding every change to the native engine and recording it in a Gear_DrMuffPedalModel. A knob
 * event's index is cast to eGear_DrMuffKnobTypes and dispatched, while the switch event goes
 * straight to setControllerOnOffState. applyPresetValues and applyDefaultValues push a whole model
 * to the UI controllers and then to the engine, and Start calls the first with baseModel when one
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Order must match the knob index ints: Sustain 0, Level 1, Tone 2.
/// </summary>
public enum eGear_DrMuffKnobTypes
{
    Sustain,
    Level,
    Tone
}

public class Gear_DrMuffPedal : DPBaseProcessorUI
{
    public Gear_DrMuffPedalModel model              =   new Gear_DrMuffPedalModel();
    
    public DPOnOffController    onOffSwitch         =   null;
    public DPKnobController     knobSustain         =   null;
    public DPKnobController     knobLevel           =   null;
    public DPKnobController     knobTone            =   null;

    #region Interface
    
    private void Awake()
    {
        onOffSwitch.eventOnOffAction        +=   setControllerOnOffState;
        knobSustain.eventOnChangeValue      +=   setControllerValue;
        knobLevel.eventOnChangeValue        +=   setControllerValue;
        knobTone.eventOnChangeValue         +=   setControllerValue;
    }

    private void Start()
    {
        if (baseModel != null) {
            // Throws InvalidCastException if baseModel is not a Gear_DrMuffPedalModel, since this
            // is a direct cast rather than as.
            model = (Gear_DrMuffPedalModel) baseModel;
            applyPresetValues(model);
        }
    }
    
    #endregion

    #region Native calls
    
    /// <summary>
    /// Each wrapper forwards to a DrMuffinPedal_ entry of Managers.AUM, with the enabled flag
    /// converted between bool and the engine's int.
    /// </summary>
    public void Gear_DrMuffPedal_setEnabled(bool isEnabled)    { Managers.AUM.DrMuffinPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled)); }
    public bool Gear_DrMuffPedal_isEnabled()                   { return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.DrMuffinPedal_isEnabled()); }

    public void Gear_DrMuffPedal_setSustain(float val)         { Managers.AUM.DrMuffinPedal_setSustain(val); }
    public float Gear_DrMuffPedal_getSustain()                 { return Managers.AUM.DrMuffinPedal_getSustain(); }

    public void Gear_DrMuffPedal_setLevel(float val)           { Managers.AUM.DrMuffinPedal_setLevel(val); }
    public float Gear_DrMuffPedal_getLevel()                   { return Managers.AUM.DrMuffinPedal_getLevel(); }

    public void Gear_DrMuffPedal_setTone(float val)            { Managers.AUM.DrMuffinPedal_setTone(val); }
    public float Gear_DrMuffPedal_getTone()                    { return Managers.AUM.DrMuffinPedal_getTone(); }

    #endregion
    #region Controls callback
    
    
    /// <summary>
    /// Example: knob index 2 with 0.25 becomes Tone, so setTone(0.25) reaches the engine and
    /// model.tone is 0.25.
    /// </summary>
    void setControllerValue(int knobToEnum, float val)
    {
        eGear_DrMuffKnobTypes type = (eGear_DrMuffKnobTypes)knobToEnum;
        SetKnobValuesToNative(type, val);
    }
    
    /// <summary>
    /// Engine first, model second; indexes beyond Tone fall through every case and leave both
    /// unchanged.
    /// </summary>
    private void SetKnobValuesToNative(eGear_DrMuffKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_DrMuffKnobTypes.Sustain:         Gear_DrMuffPedal_setSustain(val); model.sustain = val; break;
            case eGear_DrMuffKnobTypes.Level:           Gear_DrMuffPedal_setLevel(val); model.level = val; break;
            case eGear_DrMuffKnobTypes.Tone:            Gear_DrMuffPedal_setTone(val); model.tone = val; break;
        }
    }

    /// <summary>
    /// UI-only: writes Value and redraws the knob from it, sending nothing to the engine.
    /// </summary>
    public void SetKnobValuesToController(eGear_DrMuffKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_DrMuffKnobTypes.Sustain:         knobSustain.Value = val; knobSustain.setValueToKnobUI(knobSustain.Value); break;
            case eGear_DrMuffKnobTypes.Level:           knobLevel.Value = val; knobLevel.setValueToKnobUI(knobLevel.Value); break;
            case eGear_DrMuffKnobTypes.Tone:            knobTone.Value = val; knobTone.setValueToKnobUI(knobTone.Value); break;
        }
    }
    
    /// <summary>
    /// Both this and setOnOffStateToView refresh the gear icon, but only this one reaches the
    /// engine and the model.
    /// </summary>
    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_DrMuffPedal_setEnabled(isEnabled);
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
        
        Gear_DrMuffPedalModel _model = currentModel as Gear_DrMuffPedalModel;
        if (_model != null) {
            SetValuesToUIControllers(_model);
            SetValuesToNative(_model);
        }
    }

    /// <summary>
    /// Creates defaults and stores them as baseModel; the model field is not reassigned, so it
    /// stays a separate instance that receives copies of the defaults through SetValuesToNative.
    /// The model parameter is passed only to the base.
    /// </summary>
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);

        Gear_DrMuffPedalModel _model = new Gear_DrMuffPedalModel();
        baseModel = _model;
        SetValuesToUIControllers(_model);
        SetValuesToNative(_model);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);

        Gear_DrMuffPedalModel muff = model as Gear_DrMuffPedalModel;
        if (muff == null) {
            return;
        }
        // The on/off state is sent before the knob values; a model of another type makes the
        // method return after the base call.
        setControllerOnOffState(muff.isEnabled);
        SetKnobValuesToNative(eGear_DrMuffKnobTypes.Sustain,    muff.sustain);
        SetKnobValuesToNative(eGear_DrMuffKnobTypes.Level,      muff.level);
        SetKnobValuesToNative(eGear_DrMuffKnobTypes.Tone,       muff.tone);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        
        Gear_DrMuffPedalModel muff = model as Gear_DrMuffPedalModel;
        if (muff == null) {
            return;
        }
        // Only the view changes here; the engine and the model field are updated by
        // SetValuesToNative.
        setOnOffStateToView(muff.isEnabled);
        SetKnobValuesToController(eGear_DrMuffKnobTypes.Sustain,    muff.sustain);
        SetKnobValuesToController(eGear_DrMuffKnobTypes.Level,      muff.level);
        SetKnobValuesToController(eGear_DrMuffKnobTypes.Tone,       muff.tone);
    }

    #endregion
}
