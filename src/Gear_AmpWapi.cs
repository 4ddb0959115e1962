/*
 * Drives an amp processor with seven knobs and one fuzz on/off switch. Controller events reach
 * setControllerValue or setControllerOnOffState, which call the matching WapiAmp function on
 * Managers.AUM and store the value in the model field. Applying a preset or the defaults first
 * moves every view, then replays the model through those handlers, sending the fuzz switch before
 * the knobs and the enabled flag last. The enum covers only the knobs, since the switch uses its
 * own event and handler.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Each knob sends the int of its member: 0 Fuzz, 1 Gain, 2 Bass, 3 Middle, 4 Treble, 5 Presence,
/// 6 Volume. The fuzz switch is not a knob and has no member.
/// </summary>
public enum eAmpWapi_KnobTypes
{
    Fuzz,
    Gain,
    Bass,
    Middle,
    Treble,
    Presence,
    Volume
}

public class Gear_AmpWapi : DPBaseProcessorUI
{
    //  DP CONTROLLERS
    public DPOnOffController knobFuzzSwitch;
    public DPKnobController knobFuzz;
    public DPKnobController knobGain;
    public DPKnobController knobBass;
    public DPKnobController knobMiddle;
    public DPKnobController knobTreble;
    public DPKnobController knobPresence;
    public DPKnobController knobVolume;
    
    /// <summary>
    /// Start replaces this with baseModel, after which every edit made through the handlers also
    /// lands in baseModel.
    /// </summary>
    public Gear_AmpWapiModel model = new Gear_AmpWapiModel();
    
    void Awake()
    {
        // The switch and the seven knobs are wired to two different handlers. A knob is recognised
        // only by the int it sends.
        knobFuzzSwitch.eventOnOffAction += setControllerOnOffState;
        knobFuzz.eventOnChangeValue += setControllerValue;
        knobGain.eventOnChangeValue += setControllerValue;
        knobBass.eventOnChangeValue += setControllerValue;
        knobMiddle.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobPresence.eventOnChangeValue += setControllerValue;
        knobVolume.eventOnChangeValue += setControllerValue;

        RescaleProcessor(_tr);
    }

    // Start is called before the first frame update
    void Start()
    {
        // With no baseModel, nothing is applied and the default field model remains.
        if ((baseModel != null))
        {
            model = (Gear_AmpWapiModel) baseModel;
            applyPresetValues(model);
        }
    }

    // Methods
    public void Gear_AmpWapi_setEnabled(bool isEnabled)
    {
        // Flags cross to native as ints, so the bool is converted before the call and the getter
        // converts the result back.
        Managers.AUM.WapiAmp_setEnabled( DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public bool Gear_AmpWapi_isEnabled()
    {
        return (DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.WapiAmp_isEnabled()));
    }

    /// <summary>
    /// Takes the converted int. setControllerOnOffState produces it from the switch's bool.
    /// </summary>
    public void Gear_AmpWapi_setFuzzSwitch(int val)
    {
        Managers.AUM.WapiAmp_setFuzzSwitch(val);
    }

    public int Gear_AmpWapi_getFuzzSwitch()
    {
        return Managers.AUM.WapiAmp_getFuzzSwitch();
    }

    /// <summary>
    /// Knob setters and getters forward floats to Managers.AUM unchanged.
    /// </summary>
    public void Gear_AmpWapi_setFuzz(float val)
    {
        Managers.AUM.WapiAmp_setFuzz(val);
    }

    public float Gear_AmpWapi_getFuzz()
    {
        return Managers.AUM.WapiAmp_getFuzz();
    }
    
    public void Gear_AmpWapi_setGain(float val)
    {
        Managers.AUM.WapiAmp_setGain(val);
    }

    public float Gear_AmpWapi_getGain()
    {
        return Managers.AUM.WapiAmp_getGain();
    }
    
    public void Gear_AmpWapi_setBass(float val)
    {
        Managers.AUM.WapiAmp_setBass(val);
    }

    public float Gear_AmpWapi_getBass()
    {
        return Managers.AUM.WapiAmp_getBass();
    }

    public void Gear_AmpWapi_setMiddle(float val)
    {
        Managers.AUM.WapiAmp_setMiddle(val);
    }

    public float Gear_AmpWapi_getMiddle()
    {
        return Managers.AUM.WapiAmp_getMiddle();
    }
    
    public void Gear_AmpWapi_setTreble(float val)
    {
        Managers.AUM.WapiAmp_setTreble(val);
    }

    public float Gear_AmpWapi_getTreble()
    {
        return Managers.AUM.WapiAmp_getTreble();
    }
    
    public void Gear_AmpWapi_setPresence(float val)
    {
        Managers.AUM.WapiAmp_setPresence(val);
    }

    public float Gear_AmpWapi_getPresence()
    {
        return Managers.AUM.WapiAmp_getPresence();
    }
    
    public void Gear_AmpWapi_setVolume(float val)
    {
        Managers.AUM.WapiAmp_setVolume(val);
    }

    public float Gear_AmpWapi_getVolume()
    {
        return Managers.AUM.WapiAmp_getVolume();
    }

    /// <summary>
    /// Updates the knob controller's Value and drawn position from val directly; native and model
    /// are untouched. An enum value outside the seven members does nothing.
    /// </summary>
    public void SetKnobValuesToController(eAmpWapi_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpWapi_KnobTypes.Fuzz:
                knobFuzz.Value = val;
                knobFuzz.setValueToKnobUI(val);
                break;
            case eAmpWapi_KnobTypes.Gain:
                knobGain.Value = val;
                knobGain.setValueToKnobUI(val);
                break;
            case eAmpWapi_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(val);
                break;
            case eAmpWapi_KnobTypes.Middle:
                knobMiddle.Value = val;
                knobMiddle.setValueToKnobUI(val);
                break;
            case eAmpWapi_KnobTypes.Treble:
                knobTreble.Value = val;
                knobTreble.setValueToKnobUI(val);
                break;
            case eAmpWapi_KnobTypes.Presence:
                knobPresence.Value = val;
                knobPresence.setValueToKnobUI(val);
                break;
            case eAmpWapi_KnobTypes.Volume:
                knobVolume.Value = val;
                knobVolume.setValueToKnobUI(val);
                break;
        }
    }
    
    /// <summary>
    /// Calls native first and then records the value. Example: setControllerValue(5, 0.3f) becomes
    /// Presence, calls WapiAmp_setPresence(0.3f) and sets model.presence to 0.3. An int of 7 or
    /// more matches no case, so nothing changes.
    /// </summary>
    public void SetKnobValuesToNative(eAmpWapi_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpWapi_KnobTypes.Fuzz:
                Gear_AmpWapi_setFuzz(val);
                model.fuzz = val;
                break;
            case eAmpWapi_KnobTypes.Gain:
                Gear_AmpWapi_setGain(val);
                model.gain = val;
                break;
            case eAmpWapi_KnobTypes.Bass:
                Gear_AmpWapi_setBass(val);
                model.bass = val;
                break;
            case eAmpWapi_KnobTypes.Middle:
                Gear_AmpWapi_setMiddle(val);
                model.mid = val;
                break;
            case eAmpWapi_KnobTypes.Treble:
                Gear_AmpWapi_setTreble(val);
                model.treble = val;
                break;
            case eAmpWapi_KnobTypes.Presence:
                Gear_AmpWapi_setPresence(val);
                model.presence = val;
                break;
            case eAmpWapi_KnobTypes.Volume:
                Gear_AmpWapi_setVolume(val);
                model.volume = val;
                break;
        }
    }
    
    public override void applyPresetValues<T>(T mod)
    {
        base.applyPresetValues(model);

        // A mod of another type is ignored after the base call. The views move first, and native
        // then gets each value through the live-edit handlers.
        var ampModel = mod as Gear_AmpWapiModel;
        if (ampModel != null)
        {
            SetValuesToUIControllers(ampModel);
            SetValuesToNative(ampModel);
        }
    }

    public override void applyDefaultValues<T>(T model)
    {
        base.applyDefaultValues(model);

        // Defaults come from a new model that also becomes baseModel. The model field is not
        // replaced; the handlers copy the defaults into it.
        var ampModel = new Gear_AmpWapiModel();
        baseModel = ampModel;

        SetValuesToUIControllers(ampModel);
        SetValuesToNative(ampModel);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        
        var ampModel = model as Gear_AmpWapiModel;
        if (ampModel == null)
        {
            return;
        }

        // The fuzz switch is sent to native before any knob value, and it updates model.fuzzSwitch
        // along the way.
        setControllerOnOffState( ampModel.fuzzSwitch );
        
        setControllerValue((int)eAmpWapi_KnobTypes.Fuzz, ampModel.fuzz);
        setControllerValue((int)eAmpWapi_KnobTypes.Gain, ampModel.gain);
        setControllerValue((int)eAmpWapi_KnobTypes.Bass, ampModel.bass);
        setControllerValue((int)eAmpWapi_KnobTypes.Middle, ampModel.mid);
        setControllerValue((int)eAmpWapi_KnobTypes.Treble, ampModel.treble);
        setControllerValue((int)eAmpWapi_KnobTypes.Presence, ampModel.presence);
        setControllerValue((int)eAmpWapi_KnobTypes.Volume, ampModel.volume);

        // Sent last, after the switch and all seven knobs. The handlers above never write
        // isEnabled into model.
        Gear_AmpWapi_setEnabled(ampModel.isEnabled);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);

        var ampModel = model as Gear_AmpWapiModel;
        if (ampModel == null)
        {
            return;
        }

        // The switch view is set through setOnOffStateToView, which changes its state and look
        // without calling native.
        setOnOffStateToView((ampModel.fuzzSwitch));
        SetKnobValuesToController(eAmpWapi_KnobTypes.Fuzz, ampModel.fuzz);
        SetKnobValuesToController(eAmpWapi_KnobTypes.Gain, ampModel.gain);
        SetKnobValuesToController(eAmpWapi_KnobTypes.Bass, ampModel.bass);
        SetKnobValuesToController(eAmpWapi_KnobTypes.Middle, ampModel.mid);
        SetKnobValuesToController(eAmpWapi_KnobTypes.Treble, ampModel.treble);
        SetKnobValuesToController(eAmpWapi_KnobTypes.Presence, ampModel.presence);
        SetKnobValuesToController(eAmpWapi_KnobTypes.Volume, ampModel.volume);
    }

    void setControllerValue(int knobToEnum, float val)
    {
        // Unchecked cast from the sent int. Only 0 to 6 name a knob.
        var knobType = (eAmpWapi_KnobTypes) knobToEnum;
        SetKnobValuesToNative(knobType, val);
    }

    void setControllerOnOffState(bool isEnabled)
    {
        // Native receives the int form of the flag, while model keeps the bool.
        int enabledToInt = DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled);
        Gear_AmpWapi_setFuzzSwitch(enabledToInt);
        model.fuzzSwitch = isEnabled;
    }

    public void setOnOffStateToView(bool isEnabled)
    {
        // isActive and the drawn state are both set, so the controller and its look agree.
        knobFuzzSwitch.isActive = isEnabled;
        knobFuzzSwitch.ChangeUIState(isEnabled);
    }
}
