/*
 * Links six knob controls to an amp processor in native code reached through Managers.AUM, and
 * records each value it sends in a Gear_AmpJTM45Model. setControllerValue casts a knob event's int
 * to eAmpJTM45_KnobTypes. SetKnobValuesToNative then forwards the float to the matching native
 * setter and stores it in the model. Applying a preset moves the knob graphics first, then replays
 * the values through that same handler and ends with the enabled flag. Awake subscribes the
 * handler, and Start applies baseModel when it exists.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// The int each knob sends follows this order: 0 NormalVolume,
/// 1 BrightVolume, 2 Bass, 3 Middle, 4 Treble, 5 Presence.
/// </summary>
public enum eAmpJTM45_KnobTypes
{
    NormalVolume,
    BrightVolume,
    Bass,
    Middle,
    Treble,
    Presence
}

public class Gear_AmpJTM45 : DPBaseProcessorUI
{
    /// <summary>
    /// Mirrors what was last sent: normal and bright hold the two volume knobs, and mid holds
    /// Middle.
    /// </summary>
    public Gear_AmpJTM45Model model = new Gear_AmpJTM45Model();

    public DPKnobController knobNormalVolume;
    public DPKnobController knobBrightVolume;
    public DPKnobController knobBass;
    public DPKnobController knobMiddle;
    public DPKnobController knobTreble;
    public DPKnobController knobPresence;


    void Awake()
    {
        // One handler serves every knob. Events carry the enum index, for instance 1 for
        // BrightVolume.
        knobNormalVolume.eventOnChangeValue += setControllerValue;
        knobBrightVolume.eventOnChangeValue += setControllerValue;
        knobBass.eventOnChangeValue += setControllerValue;
        knobMiddle.eventOnChangeValue += setControllerValue;
        knobTreble.eventOnChangeValue += setControllerValue;
        knobPresence.eventOnChangeValue += setControllerValue;

        
        RescaleProcessor(_tr);
    }

    void Start()
    {
        if (baseModel != null)
        {
            // This is a cast rather than as, so a baseModel of another type throws
            // InvalidCastException here.
            model = (Gear_AmpJTM45Model)baseModel;
            // mod is the same object as model, so each replayed value is written back onto that
            // object.
            applyPresetValues(model);
        }

    }

    #region Call Native Functions
     //actions
     public void Gear_AmpJTM45_setEnabled(bool isEnabled)
    {
          // The bool becomes the native int form through DPUtils before the call.
          Managers.AUM.MarshallJTM45Amp_setEnabled(DPUtils.inst.UnityBoolToNativeIntConverter(isEnabled));
    }

    public bool Gear_AmpJTM45_isEnabled()
    {
        // Converts the native int result back to a bool.
        return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.MarshallJTM45Amp_isEnabled());
    }

    public void Gear_AmpJTM45_setNormalVolume(float val)
    {
      Managers.AUM.MarshallJTM45Amp_setNormalVolume(val);
    }


    public float Gear_AmpJTM45_getNormalVolume()
    {
          // Reads native directly; model.normal is not consulted.
          return Managers.AUM.MarshallJTM45Amp_getNormalVolume();
    }


    public void Gear_AmpJTM45_setBrightVolume(float val)
    {
          Managers.AUM.MarshallJTM45Amp_setBrightVolume(val);
    }


    public float Gear_AmpJTM45_getBrightVolume()
    {
          return Managers.AUM.MarshallJTM45Amp_getBrightVolume();
    }


    public void Gear_AmpJTM45_setBass(float val)
    {
          Managers.AUM.MarshallJTM45Amp_setBass(val);
    }

    public float Gear_AmpJTM45_getBass()
    {
          return Managers.AUM.MarshallJTM45Amp_getBass();
    }


    public void Gear_AmpJTM45_setMiddle(float val)
    {
          Managers.AUM.MarshallJTM45Amp_setMiddle(val);
    }


    public float Gear_AmpJTM45_getMiddle()
    {
          return Managers.AUM.MarshallJTM45Amp_getMiddle();
    }


    public void Gear_AmpJTM45_setTreble(float val)
    {
          Managers.AUM.MarshallJTM45Amp_setTreble(val);
    }


    public float Gear_AmpJTM45_getTreble()
    {
          return Managers.AUM.MarshallJTM45Amp_getTreble();
    }


    public void Gear_AmpJTM45_setPresence(float val)
    {
          Managers.AUM.MarshallJTM45Amp_setPresence(val);
    }


    public float Gear_AmpJTM45_getPresence()
    {
          return Managers.AUM.MarshallJTM45Amp_getPresence();
    }

    /// <summary>
    /// Sets only the on-screen knob. Native and model are not touched, so calling this alone leaves
    /// native at its previous value.
    /// </summary>
    public void SetKnobValuesToController(eAmpJTM45_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpJTM45_KnobTypes.NormalVolume:
                // The graphic is driven from Value as read back after assignment, not from val.
                knobNormalVolume.Value = val;
                knobNormalVolume.setValueToKnobUI(knobNormalVolume.Value);
                break;
            case eAmpJTM45_KnobTypes.BrightVolume:
                knobBrightVolume.Value = val;
                knobBrightVolume.setValueToKnobUI(knobBrightVolume.Value);
                break;
            case eAmpJTM45_KnobTypes.Bass:
                knobBass.Value = val;
                knobBass.setValueToKnobUI(knobBass.Value);
                break;
            case eAmpJTM45_KnobTypes.Middle:
                knobMiddle.Value = val;
                knobMiddle.setValueToKnobUI(knobMiddle.Value);
                break;
            case eAmpJTM45_KnobTypes.Treble:
                knobTreble.Value = val;
                knobTreble.setValueToKnobUI(knobTreble.Value);
                break;
            case eAmpJTM45_KnobTypes.Presence:
                knobPresence.Value = val;
                knobPresence.setValueToKnobUI(knobPresence.Value);
                break;
            // Any other enum value, for example one cast from 8, leaves every knob as it is.
            default:
                break;
        }
    }

    /// <summary>
    /// Sends to native first and then writes the model field, so preset replays and knob turns both
    /// keep model current.
    /// </summary>
    public void SetKnobValuesToNative(eAmpJTM45_KnobTypes knobType, float val)
    {
        switch (knobType)
        {
            case eAmpJTM45_KnobTypes.NormalVolume:
                Gear_AmpJTM45_setNormalVolume(val);
                model.normal = val;
                break;
            case eAmpJTM45_KnobTypes.BrightVolume:
                Gear_AmpJTM45_setBrightVolume(val);
                model.bright = val;
                break;
            case eAmpJTM45_KnobTypes.Bass:
                Gear_AmpJTM45_setBass(val);
                model.bass = val;
                break;
            case eAmpJTM45_KnobTypes.Middle:
                Gear_AmpJTM45_setMiddle(val);
                model.mid = val;
                break;
            case eAmpJTM45_KnobTypes.Treble:
                Gear_AmpJTM45_setTreble(val);
                model.treble = val;
                break;
            case eAmpJTM45_KnobTypes.Presence:
                Gear_AmpJTM45_setPresence(val);
                model.presence = val;
                break;
            // Ints above 5 land here and are dropped without a native call.
            default:
                break;
        }
    }

    #endregion

    #region Overrides

    public override void applyPresetValues<T>(T mod)
    {
        // Base processing gets the current model field. mod is applied only if it is a
        // Gear_AmpJTM45Model.
        base.applyPresetValues(model);
        Gear_AmpJTM45Model tempModel = mod as Gear_AmpJTM45Model;
        if (tempModel != null)
        {
                // Graphics are set first and native second, so the knobs show the preset before
                // native receives it.
                SetValuesToUIControllers(tempModel);
                SetValuesToNative(tempModel);
            
        }
    }

    public override void applyDefaultValues<T> (T model)
    {
        base.applyDefaultValues(model);
        // A fresh model with default values becomes baseModel. The model field keeps its object
        // and receives m's six values through SetValuesToNative.
        Gear_AmpJTM45Model m = new Gear_AmpJTM45Model();
        baseModel = m;
        SetValuesToUIControllers(m);
        SetValuesToNative(m);
    }

    /// <summary>
    /// Presence is sent before Bass, Middle and Treble.
    /// </summary>
    public override void SetValuesToNative<T>(T model)
    {
        // Base handling runs before the type check, so it happens even when model is not a
        // Gear_AmpJTM45Model.
        base.SetValuesToNative(model);
        Gear_AmpJTM45Model tempModel = model as Gear_AmpJTM45Model;
        if (tempModel == null)
        {
            return;
        }
        //normal volume
        setControllerValue((int)eAmpJTM45_KnobTypes.NormalVolume, tempModel.normal);
        //bright volume
        setControllerValue((int)eAmpJTM45_KnobTypes.BrightVolume, tempModel.bright);

        //presence
        setControllerValue((int)eAmpJTM45_KnobTypes.Presence, tempModel.presence);
        //bass
        setControllerValue((int)eAmpJTM45_KnobTypes.Bass, tempModel.bass);
        //mid
        setControllerValue((int)eAmpJTM45_KnobTypes.Middle, tempModel.mid);
        //treble
        setControllerValue((int)eAmpJTM45_KnobTypes.Treble, tempModel.treble);

        // The enabled flag is sent once all six values are out.
        Gear_AmpJTM45_setEnabled(tempModel.isEnabled);
    }

    public override void SetValuesToUIControllers<T>(T model)
    {
        base.SetValuesToUIControllers(model);
        Gear_AmpJTM45Model tempModel = model as Gear_AmpJTM45Model;
        if (tempModel == null)
        {
            return;
        }
        // Follows the same order as SetValuesToNative, with presence ahead of bass, middle and
        // treble, but only the graphics change.
        SetKnobValuesToController(eAmpJTM45_KnobTypes.NormalVolume, tempModel.normal);
        SetKnobValuesToController(eAmpJTM45_KnobTypes.BrightVolume, tempModel.bright);
        SetKnobValuesToController(eAmpJTM45_KnobTypes.Presence, tempModel.presence);
        SetKnobValuesToController(eAmpJTM45_KnobTypes.Bass, tempModel.bass);
        SetKnobValuesToController(eAmpJTM45_KnobTypes.Middle, tempModel.mid);
        SetKnobValuesToController(eAmpJTM45_KnobTypes.Treble, tempModel.treble);
    }

    void setControllerValue(int knobToEnum, float val)
    {
        // For example, 3 becomes Middle and reaches Gear_AmpJTM45_setMiddle and model.mid.
        eAmpJTM45_KnobTypes knob = (eAmpJTM45_KnobTypes)knobToEnum;
        SetKnobValuesToNative(knob,val);
    }
    #endregion
}
