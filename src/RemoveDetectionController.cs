/*
 * Trigger zone that detects a gear icon entering it. Entering and leaving raise
 * OnChangeStatusOfRemove with the new state. Once the icon is released inside the zone,
 * OnTriggerStay raises OnRemoveActivate with the icon's processor ID.
 */
using UnityEngine;

public class RemoveDetectionController : MonoBehaviour {
    public event System.Action<bool>              OnChangeStatusOfRemove;
    public event System.Action<ProcessorIDs, Gear_Icon> OnRemoveActivate;

    bool                           isRemoveActivated = false;
    public Gear_Icon                    chainItemToRemove;

    public bool IsRemoveActivated {
        get { return isRemoveActivated; }
        set { isRemoveActivated = value; }
    }

    void OnTriggerEnter(Collider chainItem) {
        chainItemToRemove = chainItem.GetComponent<Gear_Icon>();
        // A collider without a Gear_Icon is stored as null and raises nothing.
        if (chainItemToRemove != null) {
            IsRemoveActivated = true;
            OnChangeStatusOfRemove(isRemoveActivated);       
        }
    }

    private void OnTriggerStay(Collider other) {
        if (isRemoveActivated && chainItemToRemove != null && !chainItemToRemove.isDown) {
            // Cleared first, so the request fires once per entry rather than every frame.
            isRemoveActivated     = false;
            readyToRemoveItem(chainItemToRemove.ProcessorID, chainItemToRemove);
        }
    }

    void OnTriggerExit(Collider other) {
        // Any collider leaving clears the stored icon and reports false, including one without a
        // Gear_Icon.
        chainItemToRemove    = null;
        IsRemoveActivated = false;
        OnChangeStatusOfRemove(isRemoveActivated);
    }

    public void readyToRemoveItem(ProcessorIDs id, Gear_Icon item) {
        OnRemoveActivate(id, item);
    }
}
