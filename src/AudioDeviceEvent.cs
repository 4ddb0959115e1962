/*
 * Sends an analytics event listing each audio device by index, keyed by the active input device
 * type plus the index and valued by that device's name.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioDeviceEvent : DPBaseEvent
{
    public override string GetEventName()
    {
        return "connected_audio_devices";
    }

    public override Dictionary<string, object> GetEventDict(Dictionary<string, object> dict)
    {
        for (int i = 0; i < Managers.AUM.GetDevicesCount(); i++)
        {
            Debug.Log(Managers.AUM.GetActiveInputDeviceType() + " device_no." + i);
            Debug.Log(Managers.AUM.GetDeviceName(i));
            dict.Add(Managers.AUM.GetActiveInputDeviceType() + " device_no." + i , Managers.AUM.GetDeviceName(i));
        }

        return dict;
    }
}
