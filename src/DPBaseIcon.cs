/*
 * Processor UI icon that can save the current preset by delegating to Managers.PRE.
 */
using UnityEngine;

public class DPBaseIcon : DPBaseProcessorUI, DPICanSaveQuickPreset
{
    public SpriteRenderer ActiveBG;

    public DPBaseProcessorUI gearViewProcessor;

    public void SaveCurrentPreset()
    {
        Managers.PRE.SaveCurrentPreset();
    }
}
