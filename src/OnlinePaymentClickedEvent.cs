/*
 * Analytics event for an online payment click, carrying only the shared device fields unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnlinePaymentClickedEvent : DPBaseEvent
{
    public override string GetEventName()
    {
        return "online_payment_clicked";
    }

    public override Dictionary<string, object> GetEventDict(Dictionary<string, object> dict)
    {
        return dict;
    }
}
