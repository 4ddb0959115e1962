/*
 * Links the two-knob lobster pedal, with depth and speed, and its on/off switch to the native
 * engine through Managers.AUM, with a Gear_DizzyLobsterModel recording what was sent. User input
 * flows from controller events through setControllerValue or setControllerOnOffState to the engine
 * and then the model. Presets and defaults flow from a model to the view first and to the engine
 * second. Start replaces the model field with baseModel when one is set, and every handler writes
 * into that field.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Order must match the knob index ints: Depth 0, Speed 1.
/// </summary>
public enum eGear_DizzyLobsterKnobTypes
{
    Depth,
    Speed
}

public class Gear_DizzyLobsterPedal : DPBaseProcessorUI
{
    public Gear_DizzyLobsterModel   model               =   new Gear_DizzyLobsterModel();
    
    public DPOnOffController        onOffSwitch         =   null;
    public DPKnobController         knobDepth           =   null;
    public DPKnobController         knobSpeed           =   null;

    #region Interface

    private void Awake()
    {
        // The switch and both knobs are wired once; the knobs share setControllerValue and differ
        // only in the index they pass.
        onOffSwitch.eventOnOffAction    +=   setControllerOnOffState;
        knobDepth.eventOnChangeValue    +=   setControllerValue;
        knobSpeed.eventOnChangeValue    +=   setControllerValue;
    }

    private void Start()
    {
        if (baseModel != null) {
            model = (Gear_DizzyLobsterModel) baseModel;
            applyPresetValues(model);
        }
    }
    
    #endregion
    
    #region Native calls

    /// <summary>
    /// The engine stores the enabled flag as an int, so DPUtils converts on the way in and out; the
    /// getters ask the engine, not the model.
    /// </summary>
    public void Gear_DizzyLobsterPedal_setEnabled(bool isEnabled)  { Managers.AUM.DizzyLobsterPedal_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled)); }
    public bool Gear_DizzyLobsterPedal_isEnabled()                 { return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.DizzyLobsterPedal_isEnabled()); }

    public void Gear_DizzyLobsterPedal_setDepth(float val)         { Managers.AUM.DizzyLobsterPedal_setDepth(val); }
    public float Gear_DizzyLobsterPedal_getDepth()                 { return Managers.AUM.DizzyLobsterPedal_getDepth(); }

    public void Gear_DizzyLobsterPedal_setSpeed(float val)         { Managers.AUM.DizzyLobsterPedal_setSpeed(val); }
    public float Gear_DizzyLobsterPedal_getSpeed()                 { return Managers.AUM.DizzyLobsterPedal_getSpeed(); }

    #endregion
    #region Controls callback

    /// <summary>
    /// Example: index 1 with 0.7 maps to Speed, which sends setSpeed(0.7) and sets model.speed to
    /// 0.7; index 2 or higher matches no case below and is dropped.
    /// </summary>
    void setControllerValue(int knobToEnum, float val)
    {
        eGear_DizzyLobsterKnobTypes type = (eGear_DizzyLobsterKnobTypes)knobToEnum;
        SetKnobValuesToNative(type, val);
    }
    
    private void SetKnobValuesToNative(eGear_DizzyLobsterKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_DizzyLobsterKnobTypes.Depth:     Gear_DizzyLobsterPedal_setDepth(val); model.depth = val; break;
            case eGear_DizzyLobsterKnobTypes.Speed:     Gear_DizzyLobsterPedal_setSpeed(val); model.speed = val; break;
        }
    }

    /// <summary>
    /// Sets the knob's Value and redraws it from the value read back; neither engine nor model is
    /// touched.
    /// </summary>
    public void SetKnobValuesToController(eGear_DizzyLobsterKnobTypes types, float val)
    {
        switch (types)
        {
            case eGear_DizzyLobsterKnobTypes.Depth:     knobDepth.Value = val; knobDepth.setValueToKnobUI(knobDepth.Value); break;
            case eGear_DizzyLobsterKnobTypes.Speed:     knobSpeed.Value = val; knobSpeed.setValueToKnobUI(knobSpeed.Value); break;
        }
    }
    
    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_DizzyLobsterPedal_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        
        GearIcon.setGearActiveViewState(isEnabled);
    }
    
    /// <summary>
    /// View-only counterpart of setControllerOnOffState: the switch state and gear icon change, the
    /// engine does not.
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
    /// A currentModel of another type leaves only the base call in effect; otherwise the view is
    /// updated before the engine, and the engine path copies each value into the model field.
    /// </summary>
    public override void applyPresetValues<T>(T currentModel)
    {
        base.applyPresetValues(model);
        
        Gear_DizzyLobsterModel _model = currentModel as Gear_DizzyLobsterModel;
        if (_model != null) {
            SetValuesToUIControllers(_model);
            SetValuesToNative(_model);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);

        Gear_DizzyLobsterModel _model = new Gear_DizzyLobsterModel();
        baseModel = _model;
        SetValuesToUIControllers(_model);
        SetValuesToNative(_model);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);

        Gear_DizzyLobsterModel lobster = model as Gear_DizzyLobsterModel;
        if (lobster == null) {
            return;
        }
        setControllerOnOffState(lobster.isEnabled);
        SetKnobValuesToNative(eGear_DizzyLobsterKnobTypes.Depth,    lobster.depth);
        SetKnobValuesToNative(eGear_DizzyLobsterKnobTypes.Speed,    lobster.speed);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        
        Gear_DizzyLobsterModel lobster = model as Gear_DizzyLobsterModel;
        if (lobster == null) {
            return;
        }
        setOnOffStateToView(lobster.isEnabled);
        SetKnobValuesToController(eGear_DizzyLobsterKnobTypes.Depth,    lobster.depth);
        SetKnobValuesToController(eGear_DizzyLobsterKnobTypes.Speed,    lobster.speed);
    }

    #endregion
}
