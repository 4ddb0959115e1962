/*
 * Synchronizes one native cabinet stage's on/off state with its switch, gear icon and preset
 * model. Awake subscribes setControllerOnOffState to the switch. That method calls native with an
 * int-converted flag, then writes the flag to model and baseModel and refreshes the icon. Presets
 * applied at Start or through the overrides update the view first. Native comes second through
 * SetValuesToNative, which routes through the same handler and so rewrites the models.
 */
using UnityEngine;

public class Gear_CabinetSVT : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;
    public Gear_CabinetSVTModel model = new Gear_CabinetSVTModel();
    void Start()
    {
        if (baseModel != null)
        {
            // If baseModel is another model type, this cast throws. Otherwise model and baseModel
            // now share one instance.
            model = (Gear_CabinetSVTModel)baseModel;
            applyPresetValues(model);
        }
    }

    private void Awake()
    {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        // Native is updated before either model. Before Start, or after applyDefaultValues, model
        // and baseModel are separate objects.
        Gear_CabinetSVT_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        baseModel.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }
    public void setOnOffStateToView(bool isEnabled)
    {
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }

    #region NATIVE CALL METHODS
    public void Gear_CabinetSVT_setEnabled(bool isEnabled)
    {
        Managers.AUM.SVTCabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CabinetSVT_isEnabled()
    {
        // The engine's int result is converted back to a bool and does not consult either model.
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.SVTCabinet_isEnable());
    }
    #endregion
    #region P R E S E T
    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        if (model is Gear_CabinetSVTModel)
        {
            SetValuesToUIControllers((Gear_CabinetSVTModel)(object)model);
            SetValuesToNative((Gear_CabinetSVTModel)(object)model);
        }
    }
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        // The argument is ignored. Only baseModel takes this fresh instance, whose initial
        // isEnabled drives view and native.
        Gear_CabinetSVTModel m = new Gear_CabinetSVTModel();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        if (!(model is Gear_CabinetSVTModel))
            return;
        Gear_CabinetSVTModel m = (Gear_CabinetSVTModel)(object)model;
        setControllerOnOffState(m.isEnabled);
    }
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        if (!(model is Gear_CabinetSVTModel))
            return;
        Gear_CabinetSVTModel m = (Gear_CabinetSVTModel)(object)model;
        setOnOffStateToView(m.isEnabled);
    }
    #endregion
}
