/*
 * Small shared helpers: converting between native integer flags and bools, guessing an iPad from
 * the screen aspect ratio, opening URLs, quitting, turning the manager's version string into a
 * number, and logging exceptions. Awake also stores the instance in the static inst field,
 * alongside the Singleton base.
 */
using System;

using UnityEngine;

public class DPUtils : Singleton<DPUtils> {
    public static DPUtils inst;

    public float iPadAnchorOffsetValueForBottom;

    public float mainViewDefaultOffsetValue = -2.15f;

    public PGAnchor mainViewAnchor;

    public float initialAmpScaleForMac;

    void Awake() {
        inst = this;
    }

    void Start() {
    }
    
    //helper method to convert ISObridge to UnityBool.
    public bool NativeIntToUnityBoolConverter(int val) {
        // Any nonzero value counts as true, not only 1.
        return val == 0 ? false : true;
    }
    
    //helper method to convert  UnityBool ISObridge to.
    public int UnityBoolToNativeIntConverter(bool isEnabled) {
        return isEnabled == false ? 0 : 1;
    }

    public bool CheckIsDeviceIPad() {
        // Width divided by height below 2.1 counts as an iPad. For example, 2048x1536 gives about
        // 1.33 and returns true, while 2436x1125 gives about 2.17 and returns false.
        const float threshold = 2.1f;
        var         ratio     = (float)Screen.width / (float)Screen.height;
        return ratio < threshold;
    }

    public void OpenURL(string url) {
        Application.OpenURL(url);
    }

    public int GetProductIdAsInt() {
        // Strips the dots and parses the rest, so "1.2.3" becomes 123. int.Parse throws if the
        // remaining text is not a whole number.
        string temp = Managers.DPM.windowsVersion.Replace(".", String.Empty);
        return int.Parse(temp);
    }
    
    public void TerminateApp() {
        Application.Quit();
    }

    public void LogToCloud(Exception e, string message) {
        // Writes the exception to the Unity log, between two error lines.
        Debug.LogError("Occurred at line 27");
        Debug.LogException(e);
        Debug.LogError("End of exception");
    }
}
