using UnityEngine;

/// <summary>
/// This Monitor will automatically trigger a User Report if the observed framerate falls below a certain threshhold.
/// </summary>
public class FramerateMonitor : UserReportingMonitor
{
    float duration;

    /// <summary>
    /// The time in seconds the observed framerate needs to be below <see cref="MinimumFramerate"/>, after which a User Report should be triggered.
    /// </summary>
    public float MaximumDurationInSeconds;

    /// <summary>
    /// The framerate that is observed by this monitor.
    /// </summary>
    public float MinimumFramerate;

    public FramerateMonitor()
    {
        MaximumDurationInSeconds = 10;
        MinimumFramerate = 15;
    }

    void Update()
    {
        var deltaTime = Time.deltaTime;
        // A frame counts as slow when its rate is below MinimumFramerate. With 15, that means
        // frames longer than about 66.7 ms.
        if (1 / deltaTime < MinimumFramerate)
        {
            duration += deltaTime;
        }
        else
        {
            // One fast frame clears the total, so only an unbroken slow stretch counts.
            duration = 0;
        }

        if (duration > MaximumDurationInSeconds)
        {
            // Cleared before triggering, so another report needs a fresh stretch of more than
            // MaximumDurationInSeconds.
            duration = 0;
            Trigger();
        }
    }
}
