using UnityEngine;

/// <summary>
/// A view that can be scaled to the platform's processor size.
/// </summary>
public interface DPIRescale
{
    void RescaleProcessor(Transform tr);
}
