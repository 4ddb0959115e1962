
/// <summary>
/// Indices from the knob events map onto this order: 0 Gain,
/// 1 Bass, 2 Treble, 3 ToneCut, 4 Volume. The field declaration order below differs and does not
/// matter.
/// </summary>
public enum eAmpFox_KnobTypes
{
    Gain,
    Bass, 
    Treble,
    ToneCut,
    Volume
}

//gear_ampfox
public class Gear_AmpFox : DPBaseProcessorUI
{
    /// <summary>
    /// Holds the last values sent to native, one field per knob. SetKnobValuesToNative writes it,
    /// and Start swaps in baseModel when one is set.
    /// </summary>
    public Gear_AmpFoxModel model = new Gear_AmpFoxModel();
    public DPKnobController knobGain;
    public DPKnobController knobTreble;
    public DPKnobController knobBass;
    public DPKnobController knobToneCut;
    public DPKnobController knobVolume;

    void Awake()
    {
        // The order of these subscriptions (Gain, Treble, Bass, ToneCut, Volume) does not decide
        // the indices. Each event's int is what setControllerValue casts.
        knobGain.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobBass.eventOnChangeValue += setControllerValue;
        knobToneCut.eventOnChangeValue += setControllerValue;
        knobVolume.eventOnChangeValue += setControllerValue;
        
        RescaleProcessor(_tr);
    }

    void Start()
    {
        if (baseModel != null)
        {
            // baseModel must already be a Gear_AmpFoxModel, because this explicit cast throws
            // InvalidCastException for any other type.
            model = (Gear_AmpFoxModel)baseModel;
            // Replays the stored preset into both the knob graphics and native once the scene
            // starts, after Awake has wired the events.
            applyPresetValues(model);
        }
    }

    #region Call Native Functions

    //actions
    public void Gear_AmpFox_setEnabled(bool isEnabled)
    {
          // Native expects an int flag, so the bool goes through the DPUtils converter.
          Managers.AUM.VOXAC30Amp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public bool Gear_AmpFox_isEnabled()
    {
          return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.VOXAC30Amp_isEnabled());
    }

    public void Gear_AmpFox_setGain(float val)
    {
          Managers.AUM.VOXAC30Amp_setGain(val);
    }

    public float Gear_AmpFox_getGain()
    {
          // Queries native directly; model is not consulted.
          return Managers.AUM.VOXAC30Amp_getGain();
    }

    public void Gear_AmpFox_setTreble(float val)
    {
          Managers.AUM.VOXAC30Amp_setTreble(val);
    }


    public float Gear_AmpFox_getTreble()
    {
          return Managers.AUM.VOXAC30Amp_getTreble();
    }


    public void Gear_AmpFox_setBass(float val)
    {
          Managers.AUM.VOXAC30Amp_setBass(val);
    }


    public float Gear_AmpFox_getBass()
    {
          return Managers.AUM.VOXAC30Amp_getBass();
    }


    public void Gear_AmpFox_setToneCut(float val)
    {
          Managers.AUM.VOXAC30Amp_setToneCut(val);
    }


    public float Gear_AmpFox_getToneCut()
    {
          return Managers.AUM.VOXAC30Amp_getToneCut();
    }


    public void Gear_AmpFox_setVolume(float val)
    {
          Managers.AUM.VOXAC30Amp_setVolume(val);
    }


    public float Gear_AmpFox_getVolume()
    {
          return Managers.AUM.VOXAC30Amp_getVolume();
    }


    /// <summary>
    /// Moves only the knob graphic, leaving native and model as they were.
    /// </summary>
    public void SetKnobValuesToController(eAmpFox_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpFox_KnobTypes.Gain:
                // Value is set first and then read back for setValueToKnobUI, so the graphic
                // follows the property rather than val itself.
                knobGain.Value = val;
                knobGain.setValueToKnobUI(knobGain.Value);
                break;
            case eAmpFox_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(knobBass.Value);
                break;
            case eAmpFox_KnobTypes.Treble:
                knobTreble.Value = val;
                knobTreble.setValueToKnobUI(knobTreble.Value);
                break;
            case eAmpFox_KnobTypes.ToneCut:
                knobToneCut.Value = val;
                knobToneCut.setValueToKnobUI(knobToneCut.Value);
                break;
            case eAmpFox_KnobTypes.Volume:
                knobVolume.Value = val;
                knobVolume.setValueToKnobUI(knobVolume.Value);
                break;      
            // Enum values outside the five members end here with no change.
            default:
                break;
        }
    }

    /// <summary>
    /// Each case sends to native before writing model, so model mirrors what was last sent. The
    /// Treble case comes before Bass here, which has no effect on the result.
    /// </summary>
    public void SetKnobValuesToNative(eAmpFox_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpFox_KnobTypes.Gain:
                Gear_AmpFox_setGain(val);
                model.gain = val;
                break;
            case eAmpFox_KnobTypes.Treble:
                Gear_AmpFox_setTreble(val);
                model.treble = val;
                break;
            case eAmpFox_KnobTypes.Bass:
                Gear_AmpFox_setBass(val);
                model.bass = val;
                break;
            case eAmpFox_KnobTypes.ToneCut:
                Gear_AmpFox_setToneCut(val);
                model.toneCut = val;
                break;
            case eAmpFox_KnobTypes.Volume:
                Gear_AmpFox_setVolume(val);
                model.volume = val;
                break;
            // An int event value above 4, once cast, lands here and is dropped, so native and
            // model keep their old values.
            default:
                break;
        }
    }

    #endregion

    #region Overrides

    public override void applyPresetValues<T>(T mod)
    {
        // The base receives the current model field. mod is applied below only when it casts to
        // Gear_AmpFoxModel, so a model of any other type changes nothing further.
        base.applyPresetValues(model);
        Gear_AmpFoxModel tempModel = mod as Gear_AmpFoxModel;
        if (tempModel != null)
        {
            SetValuesToUIControllers(tempModel);
            SetValuesToNative(tempModel);
        }
    }

    public override void applyDefaultValues<T> (T model)
    {
        base.applyDefaultValues(model);
        Gear_AmpFoxModel m = new Gear_AmpFoxModel();
        // The fresh default model replaces baseModel. The model field keeps its object and
        // receives m's five knob values through SetValuesToNative.
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }

    public override void SetValuesToNative<T>(T model)
    {
        base.SetValuesToNative(model);
        Gear_AmpFoxModel tempModel = model as Gear_AmpFoxModel;
        if (tempModel == null)
        {
            return;
        }

        // Each value goes through setControllerValue, the same path a knob turn takes, so native
        // and model are both updated.
        setControllerValue((int)eAmpFox_KnobTypes.Gain, tempModel.gain);
        setControllerValue((int)eAmpFox_KnobTypes.Bass, tempModel.bass);
        setControllerValue((int)eAmpFox_KnobTypes.Treble, tempModel.treble);
        setControllerValue((int)eAmpFox_KnobTypes.ToneCut, tempModel.toneCut);
        setControllerValue((int)eAmpFox_KnobTypes.Volume, tempModel.volume);
        // The enabled flag is sent after every knob value.
        Gear_AmpFox_setEnabled(tempModel.isEnabled);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_AmpFoxModel tempModel = model as Gear_AmpFoxModel;
        if (tempModel == null)
        {
            return;
        }

        // The UI pass reads the same five fields as SetValuesToNative but changes only graphics.
        SetKnobValuesToController(eAmpFox_KnobTypes.Gain, tempModel.gain);
        SetKnobValuesToController(eAmpFox_KnobTypes.Bass, tempModel.bass);
        SetKnobValuesToController(eAmpFox_KnobTypes.Treble, tempModel.treble);
        SetKnobValuesToController(eAmpFox_KnobTypes.ToneCut, tempModel.toneCut);
        SetKnobValuesToController(eAmpFox_KnobTypes.Volume, tempModel.volume);
    }

    void setControllerValue(int knobToEnum, float val)
    {
        // For example, an event with 3 becomes ToneCut, so val reaches Gear_AmpFox_setToneCut and
        // model.toneCut.
        eAmpFox_KnobTypes knob = (eAmpFox_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knob,val);
    }
    #endregion
}
