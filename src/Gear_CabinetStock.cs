/*
 * Keeps the enabled flag of one native cabinet stage in step across its switch, gear icon and
 * preset model. Toggling the switch calls setControllerOnOffState, wired in Awake, which sets
 * native and then copies the flag into model, baseModel and the icon. Preset application runs
 * setOnOffStateToView for the visuals, then SetValuesToNative. SetValuesToNative reuses the switch
 * handler, so applying a preset leaves the flag in both model fields.
 */
using UnityEngine;

public class Gear_CabinetStock : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;
    public Gear_CabinetStockModel model = new Gear_CabinetStockModel();
    void Start()
    {
        if (baseModel != null)
        {
            // The cast throws for a baseModel of another type. When baseModel is null, the
            // initializer's model stays and no preset is applied.
            model = (Gear_CabinetStockModel)baseModel;
            applyPresetValues(model);
        }
    }

    private void Awake()
    {
        // Awake runs before Start, so the handler is attached before any preset is applied.
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_CabinetStock_setEnabled(isEnabled);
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
    public void Gear_CabinetStock_setEnabled(bool isEnabled)
    {
        Managers.AUM.StockCabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CabinetStock_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.StockCabinet_isEnable());
    }
    #endregion
    #region P R E S E T
    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        if (model is Gear_CabinetStockModel)
        {
            // Casting through object is required for an unconstrained T. The view is set before
            // native.
            SetValuesToUIControllers((Gear_CabinetStockModel)(object)model);
            SetValuesToNative((Gear_CabinetStockModel)(object)model);
        }
    }
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        // The argument is not used. The new model's initial isEnabled is applied, and model keeps
        // referring to the old instance while baseModel points at this one.
        Gear_CabinetStockModel m = new Gear_CabinetStockModel();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        if (!(model is Gear_CabinetStockModel))
            return;
        Gear_CabinetStockModel m = (Gear_CabinetStockModel)(object)model;
        setControllerOnOffState(m.isEnabled);
    }
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        if (!(model is Gear_CabinetStockModel))
            return;
        Gear_CabinetStockModel m = (Gear_CabinetStockModel)(object)model;
        setOnOffStateToView(m.isEnabled);
    }
    #endregion
}
