/*
 * Connects one cabinet stage of the native audio engine to its on/off switch, gear icon and preset
 * model. The switch event is subscribed in Awake and feeds setControllerOnOffState, which switches
 * the native cabinet and then stores the flag in both model fields and the icon. Preset loading
 * runs the other way. applyPresetValues and applyDefaultValues first set the view from a model,
 * then push the same flag to native, which writes it back into the models.
 */
using UnityEngine;

public class Gear_CabinetBassboy : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;
    public Gear_CabinetBassboyModel model = new Gear_CabinetBassboyModel();
    void Start()
    {
        if (baseModel != null)
        {
            // The cast throws if the assigned baseModel is another type. Afterwards model and
            // baseModel are one instance, so the two writes in setControllerOnOffState hit the
            // same object.
            model = (Gear_CabinetBassboyModel)baseModel;
            applyPresetValues(model);
        }
    }

    private void Awake()
    {
        // Unity runs Awake before Start, so the handler is attached before Start applies any
        // preset.
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_CabinetBassboy_setEnabled(isEnabled);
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
    public void Gear_CabinetBassboy_setEnabled(bool isEnabled)
    {
        Managers.AUM.BassboyCabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CabinetBassboy_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.BassboyCabinet_isEnable());
    }
    #endregion
    #region P R E S E T
    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        if (model is Gear_CabinetBassboyModel)
        {
            SetValuesToUIControllers((Gear_CabinetBassboyModel)(object)model);
            SetValuesToNative((Gear_CabinetBassboyModel)(object)model);
        }
    }
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        // The argument is ignored, and the fresh model's initial isEnabled is applied. Only
        // baseModel is replaced, so the model field keeps its earlier instance.
        Gear_CabinetBassboyModel m = new Gear_CabinetBassboyModel();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        if (!(model is Gear_CabinetBassboyModel))
            return;
        Gear_CabinetBassboyModel m = (Gear_CabinetBassboyModel)(object)model;
        setControllerOnOffState(m.isEnabled);
    }
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        if (!(model is Gear_CabinetBassboyModel))
            return;
        Gear_CabinetBassboyModel m = (Gear_CabinetBassboyModel)(object)model;
        setOnOffStateToView(m.isEnabled);
    }
    #endregion
}
