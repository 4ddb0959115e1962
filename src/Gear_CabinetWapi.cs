/*
 * Wires a second cabinet's on/off switch to the native engine through Managers.AUM. It mirrors the
 * flag into the model field and baseModel whenever the switch fires or a model is applied. Loading
 * a preset or defaults updates the switch visuals first and then sends the flag to native through
 * the same handler the switch uses.
 */
using UnityEngine;
using UnityEngine.Events;

public class Gear_CabinetWapi : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;

    [HideInInspector]
    public Gear_CabinetWapiModel model = new Gear_CabinetWapiModel();
    private void Start()
    {
        // Without a baseModel, nothing is applied at start and the model field keeps its fresh
        // instance.
        if(baseModel != null)
        {
            model = baseModel as Gear_CabinetWapiModel;
            applyPresetValues(model);
        }
    }
    private void Awake()
    {
        // The switch event and preset loading share setControllerOnOffState, so both write native
        // and both models.
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_CabinetWapi_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        // Both model objects receive the flag, so baseModel must not be null here.
        baseModel.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }

    public void setOnOffStateToView(bool isEnabled)
    {
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }


    /// <summary>
    /// 와피 온/오프 상태전달
    /// </summary>
    public void Gear_CabinetWapi_setEnabled(bool isEnabled)
    {
        // The bool is turned into the int flag native takes via DPUtils.
        Managers.AUM.WapiCabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    /// <summary>
    /// 와피 온/오프 상태 획득
    /// </summary>
    public bool Gear_CabinetWapi_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.WapiCabinet_isEnable());
    }


    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues<T>(model);
        Gear_CabinetWapiModel wapi = model as Gear_CabinetWapiModel;
        // Any other model type stops after the base call.
        if (wapi != null)
        {
            SetValuesToUIControllers(wapi);
            SetValuesToNative(wapi);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues<T>(model);
        Gear_CabinetWapiModel cabinetWapi = new Gear_CabinetWapiModel();
        // Defaults always come from a new model, which also becomes baseModel.
        base.baseModel = cabinetWapi;
        SetValuesToUIControllers(cabinetWapi);
        SetValuesToNative(cabinetWapi);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        Gear_CabinetWapiModel wapi = model as Gear_CabinetWapiModel;
        if (wapi == null)
        {
            return;
        }
        setControllerOnOffState(wapi.isEnabled);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_CabinetWapiModel wapi = model as Gear_CabinetWapiModel;
        if (wapi == null)
        {
            return;
        }
        // View only; native and the models are left for SetValuesToNative.
        setOnOffStateToView(wapi.isEnabled);
    }
}
