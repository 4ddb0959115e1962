/*
 * Keeps one native cabinet stage, its on/off switch, its gear icon and its preset model in step.
 * User toggles arrive through the switch event hooked in Awake and go to setControllerOnOffState,
 * which enables native first and then records the flag. Presets, whether from baseModel at Start
 * or from the default path, are applied view first, then native. The native step reuses
 * setControllerOnOffState, so a preset also rewrites model.isEnabled and baseModel.isEnabled.
 */
using UnityEngine;

public class Gear_CabinetCrafter : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;
    /// <summary>
    /// This placeholder is used until Start swaps in a non-null baseModel.
    /// </summary>
    public Gear_CabinetCrafterModel model = new Gear_CabinetCrafterModel();
    void Start()
    {
        if (baseModel != null)
        {
            model = (Gear_CabinetCrafterModel)baseModel;
            applyPresetValues(model);
        }
    }

    private void Awake()
    {
        // Every switch toggle calls setControllerOnOffState with the new state.
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_CabinetCrafter_setEnabled(isEnabled);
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
    public void Gear_CabinetCrafter_setEnabled(bool isEnabled)
    {
        Managers.AUM.CrafterCabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CabinetCrafter_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.CrafterCabinet_isEnable());
    }
    #endregion
    #region P R E S E T
    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        if (model is Gear_CabinetCrafterModel)
        {
            // The detour through object is needed because C# will not cast an unconstrained T
            // straight to a class type. A model of another type gets only the base handling.
            SetValuesToUIControllers((Gear_CabinetCrafterModel)(object)model);
            SetValuesToNative((Gear_CabinetCrafterModel)(object)model);
        }
    }
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        Gear_CabinetCrafterModel m = new Gear_CabinetCrafterModel();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        if (!(model is Gear_CabinetCrafterModel))
            return;
        Gear_CabinetCrafterModel m = (Gear_CabinetCrafterModel)(object)model;
        // This goes through the switch handler, so the models and the icon are updated along with
        // native.
        setControllerOnOffState(m.isEnabled);
    }
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        if (!(model is Gear_CabinetCrafterModel))
            return;
        Gear_CabinetCrafterModel m = (Gear_CabinetCrafterModel)(object)model;
        setOnOffStateToView(m.isEnabled);
    }
    #endregion
}
