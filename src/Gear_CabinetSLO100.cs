/*
 * Controls the enabled state of one native cabinet stage from a switch and from preset models. The
 * switch event, subscribed in Awake, calls setControllerOnOffState, which switches native and then
 * stores the flag in model, baseModel and the gear icon. Preset application at Start and through
 * the overrides sets the view first. It then calls SetValuesToNative, which reuses that handler,
 * so the models receive the applied flag as well.
 */
using UnityEngine;

public class Gear_CabinetSLO100 : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;
    public Gear_CabinetSLO100Model model = new Gear_CabinetSLO100Model();
    void Start()
    {
        if (baseModel != null)
        {
            // This runs only for a non-null baseModel; the cast throws for any other model type.
            // Afterwards model and baseModel are one object.
            model = (Gear_CabinetSLO100Model)baseModel;
            applyPresetValues(model);
        }
    }

    private void Awake()
    {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        // Native is switched first, then the state is written to both model references.
        Gear_CabinetSLO100_setEnabled(isEnabled);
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
    public void Gear_CabinetSLO100_setEnabled(bool isEnabled)
    {
        Managers.AUM.SLO100Cabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CabinetSLO100_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.SLO100Cabinet_isEnable());
    }
    #endregion
    #region P R E S E T
    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        if (model is Gear_CabinetSLO100Model)
        {
            // A model of any other type gets only the base handling.
            SetValuesToUIControllers((Gear_CabinetSLO100Model)(object)model);
            SetValuesToNative((Gear_CabinetSLO100Model)(object)model);
        }
    }
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        // The parameter is unused. This new model's initial isEnabled is applied, and the model
        // field still holds its previous instance.
        Gear_CabinetSLO100Model m = new Gear_CabinetSLO100Model();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        if (!(model is Gear_CabinetSLO100Model))
            return;
        Gear_CabinetSLO100Model m = (Gear_CabinetSLO100Model)(object)model;
        setControllerOnOffState(m.isEnabled);
    }
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        if (!(model is Gear_CabinetSLO100Model))
            return;
        Gear_CabinetSLO100Model m = (Gear_CabinetSLO100Model)(object)model;
        setOnOffStateToView(m.isEnabled);
    }
    #endregion
}
