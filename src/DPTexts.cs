using UnityEngine;

/**
 * this class holds every string for ui text on Gear and its processors. note that in the future may add other csv properties (ex:context etc).
 */
public class DPTexts
{
    /// strings for UI texts for gears (common)
    public const string GEAR_DELAY = "delay";
}
