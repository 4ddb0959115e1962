/*
 * Analytics event for a login, adding the user's email and premium flag from the DPBaseUser
 * singleton to the shared device fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoginEvent : DPBaseEvent
{
    public override string GetEventName()
    {
        return "user_logged_in";
    }

    public override Dictionary<string, object> GetEventDict(Dictionary<string, object> dict)
    {
        dict.Add("email", Singleton<DPBaseUser>.Instance.Email);
        dict.Add("is_user_premium", Singleton<DPBaseUser>.Instance.IsPremium);
        return dict;
    }
}
