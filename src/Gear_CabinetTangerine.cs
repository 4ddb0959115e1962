/*
 * Wires a cabinet's single on/off switch to the native engine through Managers.AUM and keeps both
 * the model field and baseModel in step. The switch event goes to setControllerOnOffState, which
 * tells native, writes the flag to both models and updates GearIcon. Presets and defaults first
 * set the switch visuals and then send the flag to native the same way.
 */
using UnityEngine;
using UnityEngine.Events;

public class Gear_CabinetTangerine : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;

    [HideInInspector]
    public Gear_CabinetTangerineModel model = new Gear_CabinetTangerineModel();
    private void Start()
    {
        // Start applies baseModel only when one is set; Awake has already subscribed the switch by
        // then.
        if(baseModel != null)
        {
            model = baseModel as Gear_CabinetTangerineModel;
            applyPresetValues(model);
        }
    }
    private void Awake()
    {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        // The bool reaches native as an int, and then the flag is copied to both the model field
        // and baseModel.
        Gear_CabinetTangerine_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        // baseModel is written directly, so it must already be set whenever the switch fires or a
        // preset is applied.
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
    /// 沙커비너쿡 온/오프 상태전달
    /// </summary>
    public void Gear_CabinetTangerine_setEnabled(bool isEnabled)
    {
        // DPUtils converts the bool to the int flag native expects.
        Managers.AUM.TangerineCabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    /// <summary>
    /// 서커비너쿡 온/오프 상태 획득
    /// </summary>
    public bool Gear_CabinetTangerine_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.TangerineCabinet_isEnable());
    }


    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues<T>(model);
        Gear_CabinetTangerineModel tangerine = model as Gear_CabinetTangerineModel;
        // A model of another type leaves the view and native unchanged after the base call.
        if(tangerine != null)
        {
            // Visuals first, then native and both models.
            SetValuesToUIControllers(tangerine);
            SetValuesToNative(tangerine);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues<T>(model);
        // A fresh default model replaces baseModel; the argument only reaches the base call.
        Gear_CabinetTangerineModel cabinetTangerine = new Gear_CabinetTangerineModel();
        base.baseModel = cabinetTangerine;
        SetValuesToUIControllers(cabinetTangerine);
        SetValuesToNative(cabinetTangerine);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        Gear_CabinetTangerineModel cabinetTangerine = model as Gear_CabinetTangerineModel;
        if(cabinetTangerine == null)
        {
            return;
        }
        setControllerOnOffState(cabinetTangerine.isEnabled);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_CabinetTangerineModel cabinetTangerine = model as Gear_CabinetTangerineModel;
        if (cabinetTangerine == null)
        {
            return;
        }
        // Only the switch and icon change here; native is set by SetValuesToNative.
        setOnOffStateToView(cabinetTangerine.isEnabled);
    }
}
