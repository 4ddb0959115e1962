/*
 * Analytics event for a forgotten password, sent with only the shared device fields from the base.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForgotPasswordEvent : DPBaseEvent
{
    public override string GetEventName()
    {
        return "forgot_password";
    }

    public override Dictionary<string, object> GetEventDict(Dictionary<string, object> dict)
    {
        return dict;
    }
}
