/*
 * Visual side of the remove zone. Awake subscribes to the RemoveDetectionController's events and
 * finds the ScrollableArea_Horizontal object by name. Status changes cross-fade the trash-on and
 * trash-off sprites. A removal request becomes the icon's index in Managers.CHM.Nodes and is
 * forwarded through OnRemoveProcessorToChainManager. Other methods fade the background and show or
 * hide the remove view.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class RemoveTriggerController : MonoBehaviour {
    public SpriteRenderer      removeTriggerBG;
    public SpriteRenderer      trashOnSpriteRenderer;
    public SpriteRenderer      trashOffSpriteRenderer;
    public bool                isRemoveStateActivated;
    public RemoveDetectionController removeDetectionController;
    public GameObject          chainRemoveView;
    public GameObject          ScrollableArea_Horizontal;

    public event Action<ProcessorIDs, int> OnRemoveProcessorToChainManager;

    void Awake() {
        removeDetectionController.OnChangeStatusOfRemove += handleRemoveIconStatus;
        removeDetectionController.OnRemoveActivate       += handleItemRemove;
        ScrollableArea_Horizontal = GameObject.Find("ScrollableArea_Horizontal");
    }

    public void handleRemoveIconStatus(bool status) {
        isRemoveStateActivated = status;
        if (!isRemoveStateActivated) {
            // The sprite for the new state fades in over 0.3 s while the other fades out over 0.2
            // s: true shows trash-on, false shows trash-off.
            trashOffSpriteRenderer.DOFade(1, 0.3f);
        } else {
            trashOnSpriteRenderer.DOFade(1, 0.3f);
        }

        (!isRemoveStateActivated ? trashOnSpriteRenderer : trashOffSpriteRenderer)
            .DOFade(0, 0.2f)
            .OnStart(() => { });
    }

    void handleItemRemove(ProcessorIDs id, Gear_Icon item) {
        // IndexOf gives -1 when the icon is not in Nodes, and that value is passed on unchanged.
        int index = Managers.CHM.Nodes.IndexOf(item);
        OnRemoveProcessorToChainManager(id, index);
    }

    public void handleRemoveBGStatus(bool ready) {
        // true fades the background fully in, false fully out, over 0.2 s.
        var opcty = ready == true ? 1.0f : 0f;
        removeTriggerBG.DOFade(opcty, 0.2f).OnComplete(() => { });
    }

    public void handleRemoveUIActivation(bool isActive) {
        chainRemoveView.SetActive(isActive);
        if (isActive) {
            // While active, the scroll area moves to z -5; when inactive it returns to -3. x and y
            // are kept.
            ScrollableArea_Horizontal.transform.position = new Vector3(ScrollableArea_Horizontal.transform.position.x, ScrollableArea_Horizontal.transform.position.y, -5f);
        } else {
            ScrollableArea_Horizontal.transform.position = new Vector3(ScrollableArea_Horizontal.transform.position.x, ScrollableArea_Horizontal.transform.position.y, -3f);
        }
    }
}
