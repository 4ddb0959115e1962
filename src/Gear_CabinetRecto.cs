/*
 * Links one native cabinet stage with its on/off switch, gear icon and preset model.
 * setControllerOnOffState is the single path that changes native state. It is reached from the
 * switch event hooked in Awake and from SetValuesToNative, and after the native call it copies the
 * flag into model, baseModel and the icon. Preset application, at Start or via the overrides, sets
 * the view with setOnOffStateToView before that native step.
 */
using UnityEngine;

public class Gear_CabinetRecto : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;
    public Gear_CabinetRectoModel model = new Gear_CabinetRectoModel();
    void Start()
    {
        if (baseModel != null)
        {
            // Once assigned, model and baseModel share one object; a baseModel of another type
            // makes this cast throw.
            model = (Gear_CabinetRectoModel)baseModel;
            applyPresetValues(model);
        }
    }

    private void Awake()
    {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_CabinetRecto_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        baseModel.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }
    public void setOnOffStateToView(bool isEnabled)
    {
        // This sets the switch and icon visuals only. Native and the models are left to
        // SetValuesToNative.
        onOffSwitch.isActive = isEnabled;
        onOffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }

    #region NATIVE CALL METHODS
    public void Gear_CabinetRecto_setEnabled(bool isEnabled)
    {
        Managers.AUM.RectoCabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CabinetRecto_isEnabled()
    {
        // This reports the engine's flag, which the models only mirror after
        // setControllerOnOffState has run.
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.RectoCabinet_isEnable());
    }
    #endregion
    #region P R E S E T
    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        if (model is Gear_CabinetRectoModel)
        {
            SetValuesToUIControllers((Gear_CabinetRectoModel)(object)model);
            SetValuesToNative((Gear_CabinetRectoModel)(object)model);
        }
    }
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        // This ignores its argument and uses the new model's initial isEnabled. Only baseModel is
        // reassigned, and model keeps its earlier instance.
        Gear_CabinetRectoModel m = new Gear_CabinetRectoModel();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        if (!(model is Gear_CabinetRectoModel))
            return;
        Gear_CabinetRectoModel m = (Gear_CabinetRectoModel)(object)model;
        setControllerOnOffState(m.isEnabled);
    }
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        if (!(model is Gear_CabinetRectoModel))
            return;
        Gear_CabinetRectoModel m = (Gear_CabinetRectoModel)(object)model;
        setOnOffStateToView(m.isEnabled);
    }
    #endregion
}
