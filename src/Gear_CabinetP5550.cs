/*
 * Keeps one native cabinet stage, its on/off switch, its gear icon and its preset model
 * consistent. User toggles flow from the switch event, subscribed in Awake, to
 * setControllerOnOffState, which sets native, then model, baseModel and the icon. Start,
 * applyPresetValues and applyDefaultValues apply a model in two steps: the view through
 * setOnOffStateToView, then native through the same handler the switch uses, so the models are
 * rewritten too.
 */
using UnityEngine;

public class Gear_CabinetP5550 : DPBaseProcessorUI
{
    public DPOnOffController onOffSwitch;
    public Gear_CabinetP5550Model model = new Gear_CabinetP5550Model();
    void Start()
    {
        if (baseModel != null)
        {
            // The field is replaced only when baseModel is non-null, and the cast throws if it is
            // another model type.
            model = (Gear_CabinetP5550Model)baseModel;
            applyPresetValues(model);
        }
    }

    private void Awake()
    {
        // Because Awake precedes Start, toggles and the preset applied in Start both find the
        // handler attached.
        onOffSwitch.eventOnOffAction += setControllerOnOffState;
    }

    public void setControllerOnOffState(bool isEnabled)
    {
        Gear_CabinetP5550_setEnabled(isEnabled);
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
    public void Gear_CabinetP5550_setEnabled(bool isEnabled)
    {
        Managers.AUM.P5550Cabinet_setEnable(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }
    public bool Gear_CabinetP5550_isEnabled()
    {
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.P5550Cabinet_isEnable());
    }
    #endregion
    #region P R E S E T
    public override void applyPresetValues<T>(T model)
    {
        base.applyPresetValues(model);
        if (model is Gear_CabinetP5550Model)
        {
            // The view is updated before native; the (object) step lets an unconstrained T be cast
            // to the class.
            SetValuesToUIControllers((Gear_CabinetP5550Model)(object)model);
            SetValuesToNative((Gear_CabinetP5550Model)(object)model);
        }
    }
    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);
        // The argument is not used; baseModel is swapped for this fresh instance while model still
        // refers to the old one.
        Gear_CabinetP5550Model m = new Gear_CabinetP5550Model();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }
    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative<T>(model);
        if (!(model is Gear_CabinetP5550Model))
            return;
        Gear_CabinetP5550Model m = (Gear_CabinetP5550Model)(object)model;
        setControllerOnOffState(m.isEnabled);
    }
    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers<T>(model);
        if (!(model is Gear_CabinetP5550Model))
            return;
        Gear_CabinetP5550Model m = (Gear_CabinetP5550Model)(object)model;
        setOnOffStateToView(m.isEnabled);
    }
    #endregion
}
