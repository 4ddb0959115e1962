/*
 * Analytics event for a successful store purchase, carrying no fields beyond the shared device
 * ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class SuccessfulStorePurchaseEvent : DPBaseEvent
{
    public override string GetEventName()
    {
        return "successful_store_purchase";
    }

    public override Dictionary<string, object> GetEventDict(Dictionary<string, object> dict)
    {
        return dict;
    }
}
