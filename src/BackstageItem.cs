/*
 * Button handlers for one backstage gear entry, each forwarding to the backstage manager
 * singleton. The preview and add handlers pass this item itself, while the unlock handler passes
 * nothing.
 */
using UnityEngine;

public class BackstageItem : DPMonoBehaviour {
    /// <summary>
    /// Identifies the processor that this entry stands for.
    /// </summary>
    public ProcessorIDs processorID;
    public GameObject   playPreviewButton;
    public GameObject   stopPreviewButton;
    public GameObject   unlockButton;
    public GameObject   addButton;
    public GameObject   addedButton;
    public AudioSource  audioSource;

    void OnPlayPreviewButtonClick() {
        DPBackstageManager.Inst.playPreviewSound(this);
    }

    void OnStopPreviewButtonClick() {
        DPBackstageManager.Inst.stopPreviewSound(this);
    }

    void OnUnlockButtonClick() {
        DPBackstageManager.Inst.openInAppPurchase();
    }

    void OnAddItemToChainButtonClick() {
        DPBackstageManager.Inst.addGearToChain(this);
    }
}
