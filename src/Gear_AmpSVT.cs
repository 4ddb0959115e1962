/*
 * Connects the on-screen controls of one amp processor to native audio calls on Managers.AUM and
 * keeps a model object in step with them. Turning a knob or flipping a switch raises a controller
 * event, and its handler sends the value to native and writes it into model. Loading runs the
 * other way: Start, applyPresetValues or applyDefaultValues push a model to the controller views
 * first and then, through the same handlers, to native, with the enabled flag sent last. Events
 * raised before Awake subscribes the handlers go unhandled.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Each knob sends the int of its member: 0 Volume, 1 Bass, 2 Middle, 3 Treble.
/// </summary>
public enum eAmpSvt_KnobTypes
{
    Volume,
    Bass,
    Middle,
    Treble
}

public class Gear_AmpSVT : DPBaseProcessorUI
{
    //  DP CONTROLLERS
    public DPKnobController knobVolume;
    public DPKnobController knobBass;
    public DPKnobController knobMiddle;
    public DPKnobController knobTreble;
    /// <summary>
    /// The switches report a bool through eventOnOffAction rather than a knob value, so each one
    /// has its own handler instead of sharing setControllerValue.
    /// </summary>
    public DPOnOffController knobBright;
    public DPOnOffController knobUltraHigh;
    public DPOnOffController knobUltraLow;

    /// <summary>
    /// Every handler writes into this object. Start replaces it with baseModel, so later edits also
    /// land in baseModel. applyDefaultValues does not replace it, so defaults are copied into
    /// whichever object it already holds.
    /// </summary>
    public Gear_AmpSVTModel model = new Gear_AmpSVTModel();

    void Awake()
    {
        // All four knobs share one handler, which can tell them apart only by the int each one
        // sends.
        knobVolume.eventOnChangeValue += setControllerValue;
        knobBass.eventOnChangeValue += setControllerValue;
        knobMiddle.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobBright.eventOnOffAction += setBrightControllerOnOffState;
        knobUltraHigh.eventOnOffAction += setUltraHighControllerOnOffState;
        knobUltraLow.eventOnOffAction += setUltraLowControllerOnOffState;
        RescaleProcessor(_tr);
    }

    // Start is called before the first frame update
    void Start()
    {
        // With no baseModel, the field keeps its fresh model and nothing is pushed to the
        // controllers or to native.
        if ((baseModel != null))
        {
            model = (Gear_AmpSVTModel) baseModel;
            applyPresetValues(model);
        }
    }

    // Methods
    public void Gear_AmpSVT_setEnabled(bool isEnabled)
    {
        // The native side takes flags as ints, so the bool goes through the DPUtils converter. The
        // getter below converts the result back.
        Managers.AUM.AmpegSvtAmp_setEnabled( DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public bool Gear_AmpSVT_isEnabled()
    {
        return (DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.AmpegSvtAmp_isEnabled()));
    }

    public void Gear_AmpSVT_setVolume(float val)
    {
        Managers.AUM.AmpegSvtAmp_setVolume(val);
    }

    public float Gear_AmpSVT_getVolume()
    {
        return Managers.AUM.AmpegSvtAmp_getVolume();
    }

    public void Gear_AmpSVT_setBass(float val)
    {
        Managers.AUM.AmpegSvtAmp_setBass(val);
    }

    public float Gear_AmpSVT_getBass()
    {
        return Managers.AUM.AmpegSvtAmp_getBass();
    }

    public void Gear_AmpSVT_setMiddle(float val)
    {
        Managers.AUM.AmpegSvtAmp_setMiddle(val);
    }

    public float Gear_AmpSVT_getMiddle()
    {
        return Managers.AUM.AmpegSvtAmp_getMiddle();
    }

    public void Gear_AmpSVT_setTreble(float val)
    {
        Managers.AUM.AmpegSvtAmp_setTreble(val);
    }

    public float Gear_AmpSVT_getTreble()
    {
        return Managers.AUM.AmpegSvtAmp_getTreble();
    }

    /// <summary>
    /// The switch setters take the already converted int. The ControllerOnOffState handlers further
    /// down do that conversion.
    /// </summary>
    public void Gear_AmpSVT_setBright(int val)
    {
        Managers.AUM.AmpegSvtAmp_setBright(val);
    }

    public int Gear_AmpSVT_getBright()
    {
        return Managers.AUM.AmpegSvtAmp_getBright();
    }

    public void Gear_AmpSVT_setUltraHigh(int val)
    {
        Managers.AUM.AmpegSvtAmp_setUltraHigh(val);
    }

    public int Gear_AmpSVT_getUltraHigh()
    {
        return Managers.AUM.AmpegSvtAmp_getUltraHigh();
    }

    public void Gear_AmpSVT_setUltraLow(int val)
    {
        Managers.AUM.AmpegSvtAmp_setUltraLow(val);
    }

    public int Gear_AmpSVT_getUltraLow()
    {
        return Managers.AUM.AmpegSvtAmp_getUltraLow();
    }

    /// <summary>
    /// Updates only the knob controller's Value and its drawn position; native and model are not
    /// touched. The UI is given the Value read back from the controller, not val. An enum value
    /// outside the four members matches no case and does nothing.
    /// </summary>
    public void SetKnobValuesToController(eAmpSvt_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpSvt_KnobTypes.Volume:
                knobVolume.Value = val;
                knobVolume.setValueToKnobUI(knobVolume.Value);
                break;
            case eAmpSvt_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(knobBass.Value);
                break;
            case eAmpSvt_KnobTypes.Middle:
                knobMiddle.Value = val;
                knobMiddle.setValueToKnobUI(knobMiddle.Value);
                break;
            case eAmpSvt_KnobTypes.Treble:
                knobTreble.Value = val;
                knobTreble.setValueToKnobUI(knobTreble.Value);
                break;
        }
    }

    /// <summary>
    /// Sends one knob value to native and then records it in model. Example: setControllerValue(2,
    /// 0.4f) arrives here as Middle, calls AmpegSvtAmp_setMiddle(0.4f) and sets model.mid to 0.4.
    /// An int such as 9 matches no case, so neither native nor model changes.
    /// </summary>
    public void SetKnobValuesToNative(eAmpSvt_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpSvt_KnobTypes.Volume:
                Gear_AmpSVT_setVolume(val);
                model.volume = val;
                break;
            case eAmpSvt_KnobTypes.Bass:
                Gear_AmpSVT_setBass(val);
                model.bass = val;
                break;
            case eAmpSvt_KnobTypes.Middle:
                Gear_AmpSVT_setMiddle(val);
                model.mid = val;
                break;
            case eAmpSvt_KnobTypes.Treble:
                Gear_AmpSVT_setTreble(val);
                model.treble = val;
                break;
        }
    }

    public override void applyPresetValues<T>(T mod)
    {
        base.applyPresetValues(model);

        // A mod of any other type is ignored after the base call. The views are set before native,
        // and native then receives every value through the same handlers that live edits use.
        var ampModel = mod as Gear_AmpSVTModel;
        if (ampModel != null)
        {
            SetValuesToUIControllers(ampModel);
            SetValuesToNative(ampModel);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);

        // Defaults come from a new model rather than from the argument, and that model becomes
        // baseModel. The model field keeps its object and receives the default values as
        // SetValuesToNative runs the handlers.
        var ampModel = new Gear_AmpSVTModel();
        baseModel = ampModel;

        SetValuesToUIControllers(ampModel);
        SetValuesToNative(ampModel);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        
        var ampModel = model as Gear_AmpSVTModel;
        if (ampModel == null)
        {
            return;
        }

        // Going through the event handlers keeps native and model in step exactly as a user edit
        // would.
        setControllerValue((int)eAmpSvt_KnobTypes.Volume, ampModel.volume);
        setControllerValue((int)eAmpSvt_KnobTypes.Bass, ampModel.bass);
        setControllerValue((int)eAmpSvt_KnobTypes.Middle, ampModel.mid);
        setControllerValue((int)eAmpSvt_KnobTypes.Treble, ampModel.treble);
        setBrightControllerOnOffState(ampModel.bright);
        setUltraHighControllerOnOffState(ampModel.ultraHigh);
        setUltraLowControllerOnOffState(ampModel.ultraLow);

        // Sent after all knob and switch values. None of the handlers above write isEnabled into
        // model.
        Gear_AmpSVT_setEnabled(ampModel.isEnabled);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);

        var ampModel = model as Gear_AmpSVTModel;
        if (ampModel == null)
        {
            return;
        }

        SetKnobValuesToController(eAmpSvt_KnobTypes.Volume, ampModel.volume);
        SetKnobValuesToController(eAmpSvt_KnobTypes.Bass, ampModel.bass);
        SetKnobValuesToController(eAmpSvt_KnobTypes.Middle, ampModel.mid);
        SetKnobValuesToController(eAmpSvt_KnobTypes.Treble, ampModel.treble);
        // The ToView methods change isActive and the drawn state but never call native.
        setBrightOnOffStateToView(ampModel.bright);
        setUltraHighOnOffStateToView(ampModel.ultraHigh);
        setUltraLowOnOffStateToView(ampModel.ultraLow);
    }

    void setControllerValue(int knobToEnum, float val)
    {
        // The cast accepts any int, and a value outside 0 to 3 is dropped silently by the switch
        // in SetKnobValuesToNative.
        var knobType = (eAmpSvt_KnobTypes) knobToEnum;
        SetKnobValuesToNative(knobType, val);
    }

    void setBrightControllerOnOffState(bool isEnabled)
    {
        // Native gets the int form of the flag, while model keeps the bool.
        int enabledToInt = DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled);
        Gear_AmpSVT_setBright(enabledToInt);
        model.bright = isEnabled;
    }

    public void setBrightOnOffStateToView(bool isEnabled)
    {
        knobBright.isActive = isEnabled;
        knobBright.ChangeUIState(isEnabled);
    }

    
    void setUltraLowControllerOnOffState(bool isEnabled)
    {
        int enabledToInt = DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled);
        Gear_AmpSVT_setUltraLow(enabledToInt);
        model.ultraLow = isEnabled;
    }

    public void setUltraLowOnOffStateToView(bool isEnabled)
    {
        knobUltraLow.isActive = isEnabled;
        knobUltraLow.ChangeUIState(isEnabled);
    }

    void setUltraHighControllerOnOffState(bool isEnabled)
    {
        int enabledToInt = DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled);
        Gear_AmpSVT_setUltraHigh(enabledToInt);
        model.ultraHigh = isEnabled;
    }

    public void setUltraHighOnOffStateToView(bool isEnabled)
    {
        knobUltraHigh.isActive = isEnabled;
        knobUltraHigh.ChangeUIState(isEnabled);
    }
}
