/*
 * Drives a five-knob amp processor. Each knob change flows through setControllerValue to the
 * matching TangerineAmp call on Managers.AUM and into the model field. The same path replays a
 * whole model when a preset or the defaults are applied, after the knob views have been moved.
 * There are no switches here, so the only flag sent to native is the enabled state taken from the
 * model.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Each knob sends the int of its member: 0 Volume, 1 Treble, 2 Middle, 3 Bass, 4 Gain.
/// </summary>
public enum eAmpTangerine_KnobTypes
{
    Volume,
    Treble,
    Middle,
    Bass,
    Gain
}

public class Gear_AmpTangerine : DPBaseProcessorUI
{
    //  DP CONTROLLERS
    public DPKnobController knobVolume;
    public DPKnobController knobTreble;
    public DPKnobController knobMiddle;
    public DPKnobController knobBass;
    public DPKnobController knobGain;

    /// <summary>
    /// Start swaps this for baseModel when one exists, so knob edits then update baseModel too.
    /// </summary>
    public Gear_AmpTangerineModel model = new Gear_AmpTangerineModel();

    void Awake()
    {
        // The five knobs share one handler and are told apart only by the int each sends. The
        // order of subscription has no effect on the result.
        knobVolume.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobMiddle.eventOnChangeValue += setControllerValue;
        knobGain.eventOnChangeValue += setControllerValue;
        knobBass.eventOnChangeValue += setControllerValue;

        RescaleProcessor(_tr);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Without a baseModel, no preset is applied and the default field model stays in place.
        if ((baseModel != null))
        {
            model = (Gear_AmpTangerineModel) baseModel;
            applyPresetValues(model);
        }
    }

    // Methods
    public void Gear_AmpTangerine_setEnabled(bool isEnabled)
    {
        // The native flag is an int, so the bool is converted first.
        Managers.AUM.TangerineAmp_setEnabled( DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public bool Gear_AmpTangerine_isEnabled()
    {
        return (DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.TangerineAmp_isEnabled()));
    }

    /// <summary>
    /// Setters and getters pass floats straight to Managers.AUM; no range is checked at this layer.
    /// </summary>
    public void Gear_AmpTangerine_setVolume(float val)
    {
        Managers.AUM.TangerineAmp_setVolume(val);
    }

    public float Gear_AmpTangerine_getVolume()
    {
        return Managers.AUM.TangerineAmp_getVolume();
    }

    public void Gear_AmpTangerine_setTreble(float val)
    {
        Managers.AUM.TangerineAmp_setTreble(val);
    }

    public float Gear_AmpTangerine_getTreble()
    {
        return Managers.AUM.TangerineAmp_getTreble();
    }
    
    public void Gear_AmpTangerine_setMiddle(float val)
    {
        Managers.AUM.TangerineAmp_setMiddle(val);
    }

    public float Gear_AmpTangerine_getMiddle()
    {
        return Managers.AUM.TangerineAmp_getMiddle();
    }
    
    public void Gear_AmpTangerine_setBass(float val)
    {
        Managers.AUM.TangerineAmp_setBass(val);
    }

    public float Gear_AmpTangerine_getBass()
    {
        return Managers.AUM.TangerineAmp_getBass();
    }
    
    public void Gear_AmpTangerine_setGain(float val)
    {
        Managers.AUM.TangerineAmp_setGain(val);
    }

    public float Gear_AmpTangerine_getGain()
    {
        return Managers.AUM.TangerineAmp_getGain();
    }

    /// <summary>
    /// Moves a knob's stored Value and drawn position only. The UI is drawn from the Value read
    /// back off the controller. An unknown enum value falls through every case and changes nothing.
    /// </summary>
    public void SetKnobValuesToController(eAmpTangerine_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpTangerine_KnobTypes.Volume:
                knobVolume.Value = val;
                knobVolume.setValueToKnobUI(knobVolume.Value);
                break;
            case eAmpTangerine_KnobTypes.Treble:
                knobTreble.Value = val;
                knobTreble.setValueToKnobUI(knobTreble.Value);
                break;
            case eAmpTangerine_KnobTypes.Middle:
                knobMiddle.Value = val;
                knobMiddle.setValueToKnobUI(knobMiddle.Value);
                break;
            case eAmpTangerine_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(knobBass.Value);
                break;
            case eAmpTangerine_KnobTypes.Gain:
                knobGain.Value = val;
                knobGain.setValueToKnobUI(knobGain.Value);
                break;
        }
    }

    /// <summary>
    /// Native is called before model is written. Example: a Gain event carrying 4 and 0.7f calls
    /// TangerineAmp_setGain(0.7f) and sets model.gain to 0.7. The int 5 matches no member, so
    /// nothing happens.
    /// </summary>
    public void SetKnobValuesToNative(eAmpTangerine_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpTangerine_KnobTypes.Volume:
                Gear_AmpTangerine_setVolume(val);
                model.volume = val;
                break;
            case eAmpTangerine_KnobTypes.Treble:
                Gear_AmpTangerine_setTreble(val);
                model.treble = val;
                break;
            case eAmpTangerine_KnobTypes.Middle:
                Gear_AmpTangerine_setMiddle(val);
                model.mid = val;
                break;
            case eAmpTangerine_KnobTypes.Bass:
                Gear_AmpTangerine_setBass(val);
                model.bass = val;
                break;
            case eAmpTangerine_KnobTypes.Gain:
                Gear_AmpTangerine_setGain(val);
                model.gain = val;
                break;
        }
    }
    
    public override void applyPresetValues<T>(T mod)
    {
        base.applyPresetValues(model);

        // Any object that is not a Gear_AmpTangerineModel is ignored after the base call. The
        // views are updated before the values go to native.
        var ampModel = mod as Gear_AmpTangerineModel;
        if (ampModel != null)
        {
            SetValuesToUIControllers(ampModel);
            SetValuesToNative(ampModel);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);

        // A new model supplies the defaults and becomes baseModel. The existing model field is
        // filled with its values by the handlers that SetValuesToNative calls.
        var ampModel = new Gear_AmpTangerineModel();
        baseModel = ampModel;

        SetValuesToUIControllers(ampModel);
        SetValuesToNative(ampModel);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        
        var ampModel = model as Gear_AmpTangerineModel;
        if (ampModel == null)
        {
            return;
        }

        // Each value goes through the same handler a knob turn uses, so native and model are
        // updated together.
        setControllerValue((int)eAmpTangerine_KnobTypes.Volume, ampModel.volume);
        setControllerValue((int)eAmpTangerine_KnobTypes.Treble, ampModel.treble);
        setControllerValue((int)eAmpTangerine_KnobTypes.Middle, ampModel.mid);
        setControllerValue((int)eAmpTangerine_KnobTypes.Bass, ampModel.bass);
        setControllerValue((int)eAmpTangerine_KnobTypes.Gain, ampModel.gain);

        // Sent after every knob value. isEnabled is read from the passed model and is never
        // written by these handlers.
        Gear_AmpTangerine_setEnabled(ampModel.isEnabled);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);

        var ampModel = model as Gear_AmpTangerineModel;
        if (ampModel == null)
        {
            return;
        }

        // Moves the views only; the native side is left to SetValuesToNative.
        SetKnobValuesToController(eAmpTangerine_KnobTypes.Volume, ampModel.volume);
        SetKnobValuesToController(eAmpTangerine_KnobTypes.Treble, ampModel.treble);
        SetKnobValuesToController(eAmpTangerine_KnobTypes.Middle, ampModel.mid);
        SetKnobValuesToController(eAmpTangerine_KnobTypes.Bass, ampModel.bass);
        SetKnobValuesToController(eAmpTangerine_KnobTypes.Gain, ampModel.gain);
    }

    /// <summary>
    /// Any int is cast without a check; values outside 0 to 4 reach no case.
    /// </summary>
    void setControllerValue(int knobToEnum, float val)
    {
        var knobType = (eAmpTangerine_KnobTypes) knobToEnum;
        SetKnobValuesToNative(knobType, val);
    }
}
