/*
 * Binds one native cabinet stage to an on/off switch, a gear icon and a preset model. Awake
 * subscribes setControllerOnOffState to the switch, which enables or disables native, then copies
 * the flag into model and baseModel and updates the icon. Start, applyPresetValues and
 * applyDefaultValues drive the same state from a model instead. They set the view with
 * setOnOffStateToView and then the native side through SetValuesToNative.
 */
using UnityEngine;

public class Gear_CabinetDST : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;
    public Gear_CabinetDSTModel model = new Gear_CabinetDSTModel();
    void Start()
    {
        if (baseModel != null)
        {
            // Only runs when baseModel was set before Start; a baseModel of another type makes
            // this cast throw.
            model = (Gear_CabinetDSTModel)baseModel;
            applyPresetValues(model);
        }
    }

    private void Awake()
    {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        // Native is switched before the models change. Before Start, model and baseModel can be
        // two separate objects, so both are written.
        Gear_CabinetDST_setEnabled(isEnabled);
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
    public void Gear_CabinetDST_setEnabled(bool isEnabled)
    {
        Managers.AUM.DSTCabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CabinetDST_isEnabled()
    {
        // This reads the engine's own flag rather than either model, so it reflects native state
        // even if the models differ.
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.DSTCabinet_isEnable());
    }
    #endregion
    #region P R E S E T
    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        if (model is Gear_CabinetDSTModel)
        {
            SetValuesToUIControllers((Gear_CabinetDSTModel)(object)model);
            SetValuesToNative((Gear_CabinetDSTModel)(object)model);
        }
    }
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        // The incoming argument is not used here; whatever the new model's initial isEnabled is
        // gets applied. The model field is left pointing at its old instance.
        Gear_CabinetDSTModel m = new Gear_CabinetDSTModel();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        if (!(model is Gear_CabinetDSTModel))
            return;
        Gear_CabinetDSTModel m = (Gear_CabinetDSTModel)(object)model;
        setControllerOnOffState(m.isEnabled);
    }
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        if (!(model is Gear_CabinetDSTModel))
            return;
        Gear_CabinetDSTModel m = (Gear_CabinetDSTModel)(object)model;
        setOnOffStateToView(m.isEnabled);
    }
    #endregion
}
