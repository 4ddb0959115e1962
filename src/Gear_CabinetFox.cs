/*
 * Drives a native cabinet stage on and off from a switch, a preset model or the defaults. Switch
 * toggles go through setControllerOnOffState, which calls native and then mirrors the flag into
 * model, baseModel and the gear icon. Preset paths first refresh the view through
 * SetValuesToUIControllers, then SetValuesToNative. That native step uses the same handler, so the
 * models end up holding the applied flag.
 */
using UnityEngine;

public class Gear_CabinetFox : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;
    public Gear_CabinetFoxModel model = new Gear_CabinetFoxModel();
    void Start()
    {
        if (baseModel != null)
        {
            // From here on, model is the same object as baseModel, so preset changes land in both.
            model = (Gear_CabinetFoxModel)baseModel;
            applyPresetValues(model);
        }
    }

    private void Awake()
    {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_CabinetFox_setEnabled(isEnabled);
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
    public void Gear_CabinetFox_setEnabled(bool isEnabled)
    {
        // The native side takes an int flag, so the bool is converted first, and the int result of
        // the query is converted back to a bool.
        Managers.AUM.FoxCabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CabinetFox_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.FoxCabinet_isEnable());
    }
    #endregion
    #region P R E S E T
    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        if (model is Gear_CabinetFoxModel)
        {
            SetValuesToUIControllers((Gear_CabinetFoxModel)(object)model);
            SetValuesToNative((Gear_CabinetFoxModel)(object)model);
        }
    }
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        Gear_CabinetFoxModel m = new Gear_CabinetFoxModel();
        // baseModel becomes this new default model, while the model field keeps referring to the
        // instance it had before.
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        if (!(model is Gear_CabinetFoxModel))
            return;
        // After the is check, the as conversion cannot produce null, so m is always set here.
        Gear_CabinetFoxModel m = model as Gear_CabinetFoxModel;
        setControllerOnOffState(m.isEnabled);
    }
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        if (!(model is Gear_CabinetFoxModel))
            return;
        Gear_CabinetFoxModel m = (Gear_CabinetFoxModel)(object)model;
        setOnOffStateToView(m.isEnabled);
    }
    #endregion
}
