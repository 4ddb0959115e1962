/*
 * Logout analytics event adding the stored email and premium flag; neither key is among the base
 * fields, so Add cannot collide.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogoutEvent : DPBaseEvent
{
    public override string GetEventName()
    {
        return "user_logged_out";
    }

    public override Dictionary<string, object> GetEventDict(Dictionary<string, object> dict)
    {
        dict.Add("email", Singleton<DPBaseUser>.Instance.Email);
        dict.Add("is_user_premium", Singleton<DPBaseUser>.Instance.IsPremium);
        return dict;
    }
}
