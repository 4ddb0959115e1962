/// <summary>
/// A control or icon whose changes can be written back into the current quick preset.
/// </summary>
public interface DPICanSaveQuickPreset
{
    void SaveCurrentPreset();
}
