/*
 * Ties a native cabinet stage to the onoffSwitch control, the gear icon and a preset model. The
 * switch event, hooked in Awake, calls setControllerOnOffState, which switches native and then
 * stores the state in model, baseModel and the icon. When a preset is applied at Start or through
 * the override methods, the view is set first and native second. The native step passes through
 * the same handler, so both model fields end up holding the applied flag.
 */
using UnityEngine;

public class Gear_CabinetJCM800 : DPBaseProcessorUI
{
    public DPOnOffController onoffSwitch;
    public Gear_CabinetJCM800Model model = new Gear_CabinetJCM800Model();
    void Start()
    {
        if (baseModel != null)
        {
            // A baseModel of the wrong type throws here. When baseModel is null, model keeps its
            // initializer and nothing is applied.
            model = (Gear_CabinetJCM800Model)baseModel;
            applyPresetValues(model);
        }
    }

    private void Awake()
    {
        onoffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        // Native is updated before the two model fields. Once Start has run these are the same
        // object; after applyDefaultValues they are not.
        Gear_CabinJCM800_setEnabled(isEnabled);
        model.isEnabled = isEnabled;
        baseModel.isEnabled = isEnabled;
        GearIcon.setGearActiveViewState(isEnabled);
    }
    public void setOnOffStateToView(bool isEnabled)
    {
        onoffSwitch.isActive = isEnabled;
        onoffSwitch.ChangeUIState(isEnabled);
        GearIcon.setGearActiveViewState(isEnabled);
    }

    #region NATIVE CALL METHODS
    public void Gear_CabinJCM800_setEnabled(bool isEnabled)
    {
        // The flag is converted to the native int form before the call; the query below converts
        // the native int result back.
        Managers.AUM.JCM800Cabinet_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CabinJCM800_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.JCM800Cabinet_isEnabled());
    }
    #endregion
    #region P R E S E T
    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        if (model is Gear_CabinetJCM800Model)
        {
            SetValuesToUIControllers((Gear_CabinetJCM800Model)(object)model);
            SetValuesToNative((Gear_CabinetJCM800Model)(object)model);
        }
    }
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        // The parameter is not read. A new model's initial isEnabled drives both view and native,
        // and only baseModel takes the new instance.
        Gear_CabinetJCM800Model m = new Gear_CabinetJCM800Model();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        if (!(model is Gear_CabinetJCM800Model))
            return;
        Gear_CabinetJCM800Model m = (Gear_CabinetJCM800Model)(object)model;
        setControllerOnOffState(m.isEnabled);
    }
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        if (!(model is Gear_CabinetJCM800Model))
            return;
        Gear_CabinetJCM800Model m = (Gear_CabinetJCM800Model)(object)model;
        setOnOffStateToView(m.isEnabled);
    }
    #endregion
}
