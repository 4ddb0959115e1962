/*
 * Turns the BRARALIN cabinet on or off. The switch event reaches setControllerOnOffState, which
 * enables or disables the cabinet in native through Managers.AUM, records the flag in both the
 * model field and baseModel, and updates the gear icon. Loading a preset or the defaults sets the
 * switch view first and then replays the flag through that same handler.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Gear_CabinetBRARALIN : DPBaseProcessorUI
{
    // DP CONTROLLERS
    public DPOnOffController onOffSwitch;

    public Gear_CabinetBRARALINModel model = new Gear_CabinetBRARALINModel();

    // Mark: Default Methods
    void Start()
    {
        // If baseModel is not a Gear_CabinetBRARALINModel, this cast throws.
        if ((baseModel != null))
        {
            model = (Gear_CabinetBRARALINModel) baseModel;
            applyPresetValues(model);
        }
    }

    void Awake()
    {
        // The switch's bool goes straight to setControllerOnOffState.
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        // Native is updated before either model or the icon.
        Gear_CabinetBRARALIN_setEnabled(isEnabled);

        model.isEnabled = isEnabled;
        // The field model and baseModel can be separate objects, for example after
        // applyDefaultValues, so each is written. This needs baseModel to be set.
        baseModel.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }

    public void setOnOffStateToView(bool isEnabled)
    {
        // Moves the switch and icon to match the flag without telling native.
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }

    public void Gear_CabinetBRARALIN_setEnabled(bool isEnabled)
    {
        Managers.AUM.BRARALINCabinet_setEnable( DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public bool Gear_CabinetBRARALIN_isEnabled()
    {
        return (DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.BRARALINCabinet_isEnable()));
    }

    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        
        var cabinetModel = model as Gear_CabinetBRARALINModel;
        if (cabinetModel != null)
        {
            SetValuesToUIControllers(cabinetModel);
            SetValuesToNative(cabinetModel);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);

        // A new model supplies the default flag and becomes baseModel; the model field keeps its
        // old object.
        var cabinetModel = new Gear_CabinetBRARALINModel();
        baseModel = cabinetModel;

        SetValuesToUIControllers(cabinetModel);
        SetValuesToNative(cabinetModel);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        
        var cabinetModel = model as Gear_CabinetBRARALINModel;
        if (cabinetModel == null)
        {
            return;
        }

        // The same handler as a switch flip, so native, both models and the icon all follow the
        // loaded flag.
        setControllerOnOffState(cabinetModel.isEnabled);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        
        var cabinetModel = model as Gear_CabinetBRARALINModel;
        if (cabinetModel == null)
        {
            return;
        }

        setOnOffStateToView(cabinetModel.isEnabled);
    }
}
