using UnityEngine;
using _UnityCS;

/// <summary>
/// Scene side of a processor; holds the model it shows and the hooks that push values to the
/// controls and to native code.
/// </summary>
public class DPBaseProcessorUI : DPMonoBehaviour, DPIRescale
{
    public float width;
    public ProcessorIDs ProcessorID;

    public Gear_Icon GearIcon;
    public DPBaseProcessor baseModel;


    //apply saved presets for the selected processor, this function is used to create a DPProcessor out of a preset
    public virtual void applyPresetValues<T>(T model) where T : DPBaseProcessor
    {
        // Keeps a reference to the model instead of a copy, so later edits to it show through
        // baseModel.
        baseModel = model;
    }
    //this function is usedn to create a DPProccessor out of a natively created Processor, comming from Native, where Native will interact with the plugin using json
    public virtual void applyDefaultValues<T>(T model) where T : DPBaseProcessor
    {
        // Same assignment as applyPresetValues; overrides tell the two sources apart.
        baseModel = model;
    }
    /// <summary>
    /// Empty by default; processors with controls override it to show the model's values.
    /// </summary>
    public virtual void SetValuesToUIControllers<T>(T model) where T : DPBaseProcessor {}
    /// <summary>
    /// Empty by default; overrides push the model's values to the native side.
    /// </summary>
    public virtual void SetValuesToNative<T>(T model) where T : DPBaseProcessor {}
    public void RescaleProcessor(Transform tr)
    {
        // Uses the shared Mac amp scale on both X and Y, so the processor keeps its aspect ratio.
        float ampScaleForMac = DPUtils.inst.initialAmpScaleForMac;
        tr._SetScaleXY(ampScaleForMac, ampScaleForMac);
    }
}
