/*
 * Turns an acoustic cabinet on or off. The single switch drives native enable through
 * Managers.AUM, both model objects and the gear icon. Applying a preset or the defaults shows the
 * model's state on the switch and icon, then sends it to native through the same handler.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Gear_CabinetAcoustic : DPBaseProcessorUI
{
    // DP CONTROLLERS
    public DPOnOffController onOffSwitch;

    public Gear_CabinetAcousticModel model = new Gear_CabinetAcousticModel();

    // Mark: Default Methods
    void Start()
    {
        if ((baseModel != null))
        {
            model = (Gear_CabinetAcousticModel) baseModel;
            applyPresetValues(model);
        }
    }

    void Awake()
    {
        // Flipping the switch calls setControllerOnOffState with the new bool.
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_CabinetAcoustic_setEnabled(isEnabled);

        model.isEnabled = isEnabled;
        // After applyDefaultValues, model and baseModel are different objects, so both are
        // written. baseModel must be non-null when this runs.
        baseModel.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }

    /// <summary>
    /// Updates only the switch and icon views; native and the models are left unchanged.
    /// </summary>
    public void setOnOffStateToView(bool isEnabled)
    {
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }

    public void Gear_CabinetAcoustic_setEnabled(bool isEnabled)
    {
        Managers.AUM.AcousticCabinet_setEnable( DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public bool Gear_CabinetAcoustic_isEnabled()
    {
        return (DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.AcousticCabinet_isEnable()));
    }

    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        
        var cabinetModel = model as Gear_CabinetAcousticModel;
        if (cabinetModel != null)
        {
            SetValuesToUIControllers(cabinetModel);
            SetValuesToNative(cabinetModel);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);

        // The new default model replaces baseModel. Because setControllerOnOffState then writes
        // baseModel, it updates this new object.
        var cabinetModel = new Gear_CabinetAcousticModel();
        baseModel = cabinetModel;

        SetValuesToUIControllers(cabinetModel);
        SetValuesToNative(cabinetModel);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        
        var cabinetModel = model as Gear_CabinetAcousticModel;
        if (cabinetModel == null)
        {
            return;
        }

        // Sends the flag to native and also writes it back into model, baseModel and the icon.
        setControllerOnOffState(cabinetModel.isEnabled);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        
        var cabinetModel = model as Gear_CabinetAcousticModel;
        if (cabinetModel == null)
        {
            return;
        }

        setOnOffStateToView(cabinetModel.isEnabled);
    }
}
