/*
 * Registration-click analytics event that adds the stored email, which is empty if none was saved.
 */
using System.Collections.Generic;
using UnityEngine;

public class RegisterEvent : DPBaseEvent
{
    public override string GetEventName()
    {
        return "register_clicked";
    }

    public override Dictionary<string, object> GetEventDict(Dictionary<string, object> dict)
    {
        dict.Add("email", Singleton<DPBaseUser>.Instance.Email);
        return dict;
    }
}
