/*
 * Lets a gear node in the chain be pressed, dragged sideways to reorder, and released to show its
 * gear view. A press brings the icon forward, marks it selected, fades the other nodes and copies
 * Managers.CHM.Nodes into lastGearNodes. Each drag frame moves the icon with the pointer, tracks
 * direction from small steps, and asks DPChainManager for the index it would land on; the other
 * nodes are laid out again only when that index changes. Release restores depth, switches the
 * visible gear view when the icon ended Selected, and renumbers IDs after a short scale tween. It
 * also sends the chain to native and saves the preset, but only when CheckIsChainListChanged
 * reports a change. OnMouseDrag relies on the isDown, diff and initPos values set in OnMouseDown.
 */
using System.Collections.Generic;
using _UnityCS;
using UnityEngine;
using DG.Tweening;

public class Gear_Icon : DPBaseIcon
{
    Vector3 ScreenPos;
    /// <summary>
    /// Width of this node on the chain's x axis; Right, Center and GetExpectedPos all add it.
    /// </summary>
    public float nodesize = 1f;

    /// <summary>
    /// Slot in DPChainManager.inst.Nodes; GetExpectedPos sums the sizes of the nodes before it.
    /// </summary>
    public int Index;
    /// <summary>
    /// Last expected index seen during a drag; node positions are recalculated only when a new
    /// value differs from it.
    /// </summary>
    public int currIdx;
    public int cD;
    float currPos;
    public bool isDown = false;
    // 드래그 여부
    Tweener tw;

    float MoveDistance;
    public eNodeMoveDirection moveDirection;
    float d;
    float diff;
    /// <summary>
    /// Reference x for direction detection, set on press and reset after each step larger than 0.1.
    /// </summary>
    public float initPos;
    public float minX;
    public float maxX;

    public eNodeBaseStates NodeBaseState;

    public float Left { get { return _tr.localPosition.x; } }
    public float Right { get { return Left + GetNodeSize(); } }
    public float Center { get { return Left + GetNodeSize() * 0.5f; } }
    /// <summary>
    /// Picks the edge that leads the move: Left when moving left, Right when moving right,
    /// otherwise Center. With nodesize 1 and Left 3, that gives 3, 4 or 3.5.
    /// </summary>
    public float Position
    {
        get
        {
            switch (moveDirection)
            {
                case eNodeMoveDirection.Left:
                    return Left;
                case eNodeMoveDirection.Right:
                    return Right;
            }
            return Center;
        }
    }

    void Start()
    {
        // Renumbers IDs, then sets every node's background to the passive color at once, not as a
        // tween.
        DPChainManager.inst.ResignIDs(false);
        SetGearStatusToDefault(true);
    }

    public float GetNodeSize()
    {
        return nodesize;
    }

    public float GetExpectedPos()
    {
        float _retVal = 0;
        // With Index 2 and two nodes of size 1 before it, the result is 2; Index 0 gives 0. Index
        // must be no greater than Nodes.Count.
        for (int i = 0; i < Index; i++)
        {
            _retVal += DPChainManager.inst.Nodes[i].GetNodeSize();
        }
        return _retVal;
    }

    public bool Contains(float x)
    {
        // Both bounds are inclusive, so x equal to minX or maxX counts as inside.
        return x >= minX && x <= maxX;
    }

    public void LocalMoveX(float pos)
    {
        _tr._SetLocalPosX(pos);
    }

    public void LocalMoveY(float pos)
    {
        _tr._SetLocalPosY(pos);
    }

    void OnMouseDown()
    {


        // Moves the icon off the z 0 plane while held; OnMouseUp puts it back to 0.
        _tr._SetLocalPosZ(-0.5f);
        // Tweens every other node's background to passive over 0.2 s and leaves this one for the
        // Selected color below.
        SetGearStatusToDefault(false);
        isDown = true;
        // The starting x that CheckDirection compares against.
        initPos = Left;
        if (isDown)
        {
            NodeBaseState = eNodeBaseStates.Selected;
            OnChangeGearActiveStatus(NodeBaseState);

            // The node list is copied as it stands at press time.
            Managers.CHM.lastGearNodes.Clear();

            foreach (var item in Managers.CHM.Nodes)
            {
                Managers.CHM.lastGearNodes.Add(item);
            }



        }
        ScreenPos = DPChainManager.inst.UICam.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
        // Offset between the icon and the pointer, so the icon keeps its grip point instead of
        // jumping. With the icon at x 5 and the pointer at 4.3, diff is 0.7, and a pointer at 6
        // then places the icon at 6.7.
        diff = _tr.position.x - ScreenPos.x;
    }

    void OnMouseUp()
    {
        // IDs are renumbered now with true and again with false once the scale tween finishes.
        DPChainManager.inst.ResignIDs(true);
        isDown = false;
        moveDirection = eNodeMoveDirection.None;
        
        // Only a node left Selected switches the gear view; a release right after a step over 0.1
        // leaves it Active and skips ChangeActiveGear.
        if (!isDown && NodeBaseState == eNodeBaseStates.Selected)
        {
            NodeBaseState = eNodeBaseStates.Selected;
            OnChangeGearActiveStatus(NodeBaseState);
            ChangeActiveGear();
        }

        _tr._SetLocalPosZ(0f);
        // The remove UI is hidden and the IDs renumbered again after the 0.2 s scale tween ends.
        _tr.DOScale(1.01f, 0.2f).OnComplete(()=>
        {
            activateRemoveTriggerUI(false);
            DPChainManager.inst.ResignIDs(false);    
        });

        // Sending the chain to native and saving the preset happen only when the chain list has
        // changed since the press.
        if(Managers.CHM.CheckIsChainListChanged() == true)
        {
            Managers.CHM.updateChainListForNative();
            SaveCurrentPreset();
            
        }
    }

    void OnMouseDrag()
    {
        if (!isDown)
        {
            return;
        }

        // The add button's world y is the top of the drag band; its rounded value is stored on
        // Managers.CHM.
        float _max = Managers.CHM.addChainItemButton.transform.position.y;
        Managers.CHM.gearActiveMaxYValue = Mathf.Round(_max);        
        ScreenPos = DPChainManager.inst.UICam.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
        // Adds diff to the pointer's world x so the icon follows the pointer from the grip point.
        _tr._SetPosX(ScreenPos.x + diff);
        CheckDirection();
        // Y stays between 10 below the top and the top: with a top of 3, a pointer at 5 gives 3
        // and a pointer at -9 gives -7.
        _tr._SetPosY(Mathf.Clamp(ScreenPos.y, _max - 10f, _max));
        activateRemoveTriggerUI(true);
        cD = DPChainManager.inst.GetExpectedIndex(this);
        // A result of -1 means no target slot, so the frame ends and currIdx keeps its last value.
        if (cD == -1f)
        {
            return;
        }
        if (cD == currIdx)
        {
            return;
        }
        else
        {
            currIdx = cD;
        }
        // Other nodes are laid out and renumbered only when the target index changed and a
        // direction has been seen.
        if (moveDirection != eNodeMoveDirection.None && currIdx > -1)
        {
            DPChainManager.inst.CalculateNodePositionsForMove(this, currIdx);
            DPChainManager.inst.ResignIDs(true);
        }
    }

    void CheckDirection()
    {
        // Direction uses the change since the last check, not since the press. initPos resets on
        // each step over 0.1, for example 2.0 to 1.8 gives d of 0.2 and direction Left.
        d = (initPos - Left);
        MoveDistance = Mathf.Abs(d);
        if (MoveDistance > 0.1f)
        {
            if (d > 0)
            {
                moveDirection = eNodeMoveDirection.Left; //at L side
            }
            else
            {
                moveDirection = eNodeMoveDirection.Right; // at R side
            }
            initPos = Left;
            // A step over 0.1 marks the node Active; a smaller step puts it back to Selected, and
            // the matching color tween is started every call.
            NodeBaseState = eNodeBaseStates.Active;
        }
        else
        {
            NodeBaseState = eNodeBaseStates.Selected;
        }

        OnChangeGearActiveStatus(NodeBaseState);
    }

    void OnChangeGearActiveStatus(eNodeBaseStates status)
    {
        // Active and Selected both use the active color; only Selected also makes this node
        // DPChainManager's ActiveNode, and Normal fades to passive.
        switch (status)
        {
            case eNodeBaseStates.Active:
                {
                    SetGearActive();
                    break;
                }
            case eNodeBaseStates.Normal:
                {
                    SetGearNormal();
                    break;
                }
            case eNodeBaseStates.Selected:
                {
                    SetGearSelected();
                    break;
                }
            default:
                break;
        }
    }

    void SetGearActive()
    {
        ChangeGearStatusBG(true);
    }

    void SetGearNormal()
    {
        ChangeGearStatusBG(false);
    }

    public void SetGearSelected()
    {
        ChangeGearStatusBG(true);
        // Makes this node the chain manager's ActiveNode every time the Selected state is applied,
        // including during drags.
        DPChainManager.inst.ActiveNode = this;
    }

    void ChangeGearStatusBG(bool isActive)
    {
        // Starts a 0.2 s color tween on ActiveBG and keeps the Tweener in tw.
        tw = isActive ? ActiveBG.DOColor(DPUIColors.inst.UI_CHAIN_ICON_ACTIVE, 0.2f) : ActiveBG.DOColor(DPUIColors.inst.UI_CHAIN_ICON_PASSIVE, 0.2f);
    }

    void SetGearStatusToDefault(bool init)
    {
        List<Gear_Icon> nodes = DPChainManager.inst.Nodes;
        // If this node is not in the list, index is -1 and every node is tweened.
        int index = nodes.IndexOf(this);
        for (int i = 0; i < nodes.Count; i++)
        {
            var item = nodes[i];
            // With init true every node, this one included, switches to passive immediately;
            // otherwise all nodes but this one tween there.
            if (init)
            {
                item.ActiveBG.color = DPUIColors.inst.UI_CHAIN_ICON_PASSIVE;
            }
            else if (i != index)
            {
                item.ActiveBG.DOColor(DPUIColors.inst.UI_CHAIN_ICON_PASSIVE, 0.2f);
            }
        }
    }

    void ChangeActiveGear()
    {
        // Hides the gear view shown so far, if any, before this icon's view is shown.
        if (Managers.CHM.ViewActiveProcessor != null)
        {
            const bool isActive = false;
            Managers.CHM.SetGearViewControllerOnScreen(isActive, Managers.CHM.ViewActiveProcessor._tr);
        }

        const bool isActiveNow = true;
        Managers.CHM.SetGearViewControllerOnScreen(isActiveNow, gearViewProcessor._tr);
        // Records this icon's gear view as the one now on screen, for the next switch to hide.
        DPChainManager.inst.ViewActiveProcessor = gearViewProcessor; 
    }
    
    public void activateRemoveTriggerUI(bool isRemoveUIActive)
    {
        Managers.CHM.activateRemoveTriggerUI(isRemoveUIActive);
    }


    public void setGearActiveViewState(bool isEnabled)
    {
        // The icon's own SpriteRenderer takes CHAIN_ENABLE when enabled and CHAIN_DISABLE
        // otherwise.
        _go.GetComponent<SpriteRenderer>().color = isEnabled ? Managers.COLORS.CHAIN_ENABLE : Managers.COLORS.CHAIN_DISABLE;
    }

}
