/*
 * Static knob ranges: a default of 0 to 100, and -120 to -15 for the noise gate threshold.
 */
using UnityEngine;

public class DPKnobControllerConstraints : MonoBehaviour
{
    /**
       /// default knob constraints 
       */
    public static float defaultKnob_min = 0f, defaultknob_max = 100f;

    public static float NoiseGatePedal_threshold_min = -120f;
    public static float NoiseGatePedal_threshold_max = -15f;
}
