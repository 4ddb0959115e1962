/*
 * Mirrors one native cabinet stage's enabled flag between an on/off switch, a gear icon and a
 * preset model, and logs to the console along the way. Awake wires the switch to
 * setControllerOnOffState, which calls native, then stores the flag in model and baseModel and
 * updates the icon. Preset application sets the view first, then native via SetValuesToNative.
 * That call reuses the switch handler, so every preset load also logs a toggle.
 */
using UnityEngine;//Debug

public class Gear_CabinetJTM45 : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;
    public Gear_CabinetJTM45Model model = new Gear_CabinetJTM45Model();
    void Start()
    {
        if (baseModel != null)
        {
            // Makes model and baseModel the same instance; the cast throws if baseModel has
            // another type.
            model = (Gear_CabinetJTM45Model)baseModel;
            applyPresetValues(model);
        }
    }

    private void Awake()
    {
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        // This logs every state change, including those made by preset loading, not just user
        // toggles.
        Debug.Log(string.Format("type: jtm45 cabin, isenabled: {0}", isEnabled));
        Gear_CabinetJTM45_setEnabled(isEnabled);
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
    public void Gear_CabinetJTM45_setEnabled(bool isEnabled)
    {
        Managers.AUM.JTM45Cabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CabinetJTM45_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.JTM45Cabinet_isEnable());
    }
    #endregion
    #region P R E S E T
    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        if (model is Gear_CabinetJTM45Model)
        {
            SetValuesToUIControllers((Gear_CabinetJTM45Model)(object)model);
            SetValuesToNative((Gear_CabinetJTM45Model)(object)model);
        }
        else
        {
            // When the preset has a different model type, the base handling has already run, and
            // only this message is logged.
            Debug.Log("This is not a correct model type for preset loading");
        }
    }
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        // The argument is ignored. The new model's initial isEnabled is applied, and model keeps
        // its previous instance.
        Gear_CabinetJTM45Model m = new Gear_CabinetJTM45Model();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        if (!(model is Gear_CabinetJTM45Model))
            return;
        Gear_CabinetJTM45Model m = (Gear_CabinetJTM45Model)(object)model;
        setControllerOnOffState(m.isEnabled);
    }
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        if (!(model is Gear_CabinetJTM45Model))
            return;
        Gear_CabinetJTM45Model m = (Gear_CabinetJTM45Model)(object)model;
        setOnOffStateToView(m.isEnabled);
    }
    #endregion
}
