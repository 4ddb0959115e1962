/*
 * Drives the five-band equalizer pedal, which has a volume slider plus five band sliders, and its
 * on/off switch. Each change goes to the native engine through Managers.AUM, and a
 * Gear_EqualizerPedalModel records what was sent. A slider event's int index is cast to
 * eGear_EqualizerSliderTypes and dispatched by SetKnobValuesToNative, which in spite of its name
 * serves sliders here. Presets and defaults go the other way: a whole model is drawn onto the
 * switch and sliders, then sent to the engine, which also copies it into the model field. Awake
 * wires the handlers, and Start applies baseModel when one is set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Order must match the slider index ints: Volume 0, then the bands from 80 Hz (1) up to
/// 6600 Hz (5).
/// </summary>
public enum eGear_EqualizerSliderTypes
{
    Volume,
    Band80,
    Band240,
    Band750,
    Band2200,
    Band6600
}

public class Gear_Equalizer5BandPedal : DPBaseProcessorUI
{
    /// <summary>
    /// Replaced by baseModel in Start when one is set; every slider or switch change writes into
    /// whichever instance this field holds.
    /// </summary>
    public Gear_EqualizerPedalModel model               =   new Gear_EqualizerPedalModel();
    
    public DPOnOffController        onOffSwitch         =   null;
    public DPSliderController       sliderVolume        =   null;
    public DPSliderController       sliderBand80        =   null;
    public DPSliderController       sliderBand240       =   null;
    public DPSliderController       sliderBand750       =   null;
    public DPSliderController       sliderBand2200      =   null;
    public DPSliderController       sliderBand6600      =   null;

    #region Interface
    
    private void Awake()
    {
        // All six sliders share setControllerValue, so the index each slider passes is the only
        // thing telling them apart.
        onOffSwitch.eventOnOffAction        +=   setControllerOnOffState;
        sliderVolume.eventOnChangeValue     +=   setControllerValue;
        sliderBand80.eventOnChangeValue     +=   setControllerValue;
        sliderBand240.eventOnChangeValue    +=   setControllerValue;
        sliderBand750.eventOnChangeValue    +=   setControllerValue;
        sliderBand2200.eventOnChangeValue   +=   setControllerValue;
        sliderBand6600.eventOnChangeValue   +=   setControllerValue;
    }

    private void Start()
    {
        if (baseModel != null) {
            // Direct cast: a baseModel of another type throws InvalidCastException instead of
            // being skipped.
            model = (Gear_EqualizerPedalModel) baseModel;
            applyPresetValues(model);
        }
    }
    
    #endregion
    
    #region Native calls

    /// <summary>
    /// The engine takes and returns the enabled flag as an int, hence the DPUtils conversion; each
    /// getter reads the engine's value, not the model's.
    /// </summary>
    public void Gear_Equalizer5BandPedal_setEnabled(bool isEnabled)    { Managers.AUM.Equalizer5BandPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled)); }
    public bool Gear_Equalizer5BandPedal_isEnabled()                   { return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.Equalizer5BandPedal_isEnabled()); }
    
    public void Gear_Equalizer5BandPedal_setVolume(float val)          { Managers.AUM.Equalizer5BandPedal_setVolume(val); }
    public float Gear_Equalizer5BandPedal_getVolume()                  { return Managers.AUM.Equalizer5BandPedal_getVolume(); }

    public void Gear_Equalizer5BandPedal_setBand80(float val)          { Managers.AUM.Equalizer5BandPedal_setBand80(val); }
    public float Gear_Equalizer5BandPedal_getBand80()                  { return Managers.AUM.Equalizer5BandPedal_getBand80(); }

    public void Gear_Equalizer5BandPedal_setBand240(float val)         { Managers.AUM.Equalizer5BandPedal_setBand240(val); }
    public float Gear_Equalizer5BandPedal_getBand240()                 { return Managers.AUM.Equalizer5BandPedal_getBand240(); }

    public void Gear_Equalizer5BandPedal_setBand750(float val)         { Managers.AUM.Equalizer5BandPedal_setBand750(val); }
    public float Gear_Equalizer5BandPedal_getBand750()                 { return Managers.AUM.Equalizer5BandPedal_getBand750(); }

    public void Gear_Equalizer5BandPedal_setBand2200(float val)        { Managers.AUM.Equalizer5BandPedal_setBand2200(val); }
    public float Gear_Equalizer5BandPedal_getBand2200()                { return Managers.AUM.Equalizer5BandPedal_getBand2200(); }

    public void Gear_Equalizer5BandPedal_setBand6600(float val)        { Managers.AUM.Equalizer5BandPedal_setBand6600(val); }
    public float Gear_Equalizer5BandPedal_getBand6600()                { return Managers.AUM.Equalizer5BandPedal_getBand6600(); }

    #endregion
    #region Controls callback
    
    
    
    /// <summary>
    /// Example: the slider passing index 3 with 0.6 maps to Band750, so setBand750(0.6) reaches the
    /// engine and model.band750 becomes 0.6.
    /// </summary>
    void setControllerValue(int knobToEnum, float val)
    {
        eGear_EqualizerSliderTypes type = (eGear_EqualizerSliderTypes)knobToEnum;
        SetKnobValuesToNative(type, val);
    }
    
    /// <summary>
    /// The engine is called before the model is written; an index above 5 matches no case and is
    /// dropped without a send or a store.
    /// </summary>
    private void SetKnobValuesToNative(eGear_EqualizerSliderTypes types, float val)
    {
        switch (types)
        {
            case eGear_EqualizerSliderTypes.Volume:     Gear_Equalizer5BandPedal_setVolume(val); model.volume = val; break;
            case eGear_EqualizerSliderTypes.Band80:     Gear_Equalizer5BandPedal_setBand80(val); model.band80 = val; break;
            case eGear_EqualizerSliderTypes.Band240:    Gear_Equalizer5BandPedal_setBand240(val); model.band240 = val; break;
            case eGear_EqualizerSliderTypes.Band750:    Gear_Equalizer5BandPedal_setBand750(val); model.band750 = val; break;
            case eGear_EqualizerSliderTypes.Band2200:   Gear_Equalizer5BandPedal_setBand2200(val); model.band2200 = val; break;
            case eGear_EqualizerSliderTypes.Band6600:   Gear_Equalizer5BandPedal_setBand6600(val); model.band6600 = val; break;
        }
    }

    /// <summary>
    /// Writes each slider's Value and redraws it with setValueToSliderUI from the value read back;
    /// engine and model stay as they are.
    /// </summary>
    public void SetKnobValuesToController(eGear_EqualizerSliderTypes types, float val)
    {
        switch (types)
        {
            case eGear_EqualizerSliderTypes.Volume:     sliderVolume.Value = val;   sliderVolume.setValueToSliderUI(sliderVolume.Value); break;
            case eGear_EqualizerSliderTypes.Band80:     sliderBand80.Value = val;   sliderBand80.setValueToSliderUI(sliderBand80.Value); break;
            case eGear_EqualizerSliderTypes.Band240:    sliderBand240.Value = val;  sliderBand240.setValueToSliderUI(sliderBand240.Value); break;
            case eGear_EqualizerSliderTypes.Band750:    sliderBand750.Value = val;  sliderBand750.setValueToSliderUI(sliderBand750.Value); break;
            case eGear_EqualizerSliderTypes.Band2200:   sliderBand2200.Value = val; sliderBand2200.setValueToSliderUI(sliderBand2200.Value); break;
            case eGear_EqualizerSliderTypes.Band6600:   sliderBand6600.Value = val; sliderBand6600.setValueToSliderUI(sliderBand6600.Value); break;
        }
    }
    
    /// <summary>
    /// Handler for the switch: engine, model and gear icon all follow the new state.
    /// </summary>
    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_Equalizer5BandPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        
        GearIcon.setGearActiveViewState(isEnabled);
    }
    
    /// <summary>
    /// Changes only what is shown, for use when a model is loaded; the engine is set separately by
    /// setControllerOnOffState.
    /// </summary>
    public void setOnOffStateToView(bool isEnabled)
    {
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        
        GearIcon.setGearActiveViewState(isEnabled);
    }

    #endregion

    #region Common inits
    
    /// <summary>
    /// If currentModel is not a Gear_EqualizerPedalModel, only the base call has any effect.
    /// Otherwise the sliders are drawn before the engine is set, and SetValuesToNative stores each
    /// value into the model field too.
    /// </summary>
    public override void applyPresetValues<T>(T currentModel)
    {
        base.applyPresetValues(model);
        
        Gear_EqualizerPedalModel _model = currentModel as Gear_EqualizerPedalModel;
        if (_model != null) {
            SetValuesToUIControllers(_model);
            SetValuesToNative(_model);
        }
    }

    /// <summary>
    /// The fresh instance becomes baseModel while the model field keeps its own instance, which
    /// SetValuesToNative then overwrites value by value with the defaults; the parameter goes only
    /// to the base.
    /// </summary>
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);

        Gear_EqualizerPedalModel _model = new Gear_EqualizerPedalModel();
        baseModel = _model;
        SetValuesToUIControllers(_model);
        SetValuesToNative(_model);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);

        Gear_EqualizerPedalModel equalizer = model as Gear_EqualizerPedalModel;
        if (equalizer == null) {
            return;
        }
        // On/off goes first, then volume and the bands from lowest to highest; the parameter here
        // hides the field, but SetKnobValuesToNative still writes to the field.
        setControllerOnOffState(equalizer.isEnabled);
        SetKnobValuesToNative(eGear_EqualizerSliderTypes.Volume,    equalizer.volume);
        SetKnobValuesToNative(eGear_EqualizerSliderTypes.Band80,    equalizer.band80);
        SetKnobValuesToNative(eGear_EqualizerSliderTypes.Band240,   equalizer.band240);
        SetKnobValuesToNative(eGear_EqualizerSliderTypes.Band750,   equalizer.band750);
        SetKnobValuesToNative(eGear_EqualizerSliderTypes.Band2200,  equalizer.band2200);
        SetKnobValuesToNative(eGear_EqualizerSliderTypes.Band6600,  equalizer.band6600);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        
        Gear_EqualizerPedalModel equalizer = model as Gear_EqualizerPedalModel;
        if (equalizer == null) {
            return;
        }
        // Same order as SetValuesToNative, but the view is the only thing changed.
        setOnOffStateToView(equalizer.isEnabled);
        SetKnobValuesToController(eGear_EqualizerSliderTypes.Volume,    equalizer.volume);
        SetKnobValuesToController(eGear_EqualizerSliderTypes.Band80,    equalizer.band80);
        SetKnobValuesToController(eGear_EqualizerSliderTypes.Band240,   equalizer.band240);
        SetKnobValuesToController(eGear_EqualizerSliderTypes.Band750,   equalizer.band750);
        SetKnobValuesToController(eGear_EqualizerSliderTypes.Band2200,  equalizer.band2200);
        SetKnobValuesToController(eGear_EqualizerSliderTypes.Band6600,  equalizer.band6600);
    }

    #endregion
}
