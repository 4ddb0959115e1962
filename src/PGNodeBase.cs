/*
 * One draggable node in PGChordSequencer. Left, Right and Center come from local x and nodesize,
 * and Position picks the edge that leads in the current move direction. On press the node moves to
 * z -0.5 and records the pointer offset. While dragging it follows the pointer and updates its
 * direction; when it reaches a new slot, it asks the sequencer to shift neighbours and renumber.
 * On release it clears its direction, resets z and triggers a full ResignIDs.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class PGNodeBase : MonoBehaviour {
    public Transform    tr;
    Vector3       ScreenPos;
    public int    Index;
    /// <summary>
    /// Slot the drag last landed on. ResignIDs resets it to -1, and OnMouseDrag compares against it
    /// so that each slot triggers only one shift.
    /// </summary>
    public int    currIdx;
    public int    cD;
    float         currPos;
    public bool   isDown;
    DG.Tweening.Tweener tw;
    float         MoveDistance;
    public float  nodesize = 1.0f;
    public eNodeMoveDirection moveDirection;

    public float Left {
        get {
            return tr.localPosition.x;
        }
    }

    public float Right {
        get {
            return Left + GetNodeSize();
        }
    }

    public float Center {
        get {
            return Left + GetNodeSize() * 0.5f;
        }
    }

    public float Position {
        get {
            switch (moveDirection) {
                case eNodeMoveDirection.Left: {
                    return Left;
                }
                case eNodeMoveDirection.Right: {
                    return Right;
                }
                // With no direction, as after release, Center is used.
                default: {
                    return Center;
                }
            }
        }
    }

    float d;
    float diff;

    public float initPos;
    public float minX;
    public float maxX;

    #region Event functions

    void Start() {
        // Each node's Start re-sorts and renumbers the whole sequence.
        PGChordSequencer.inst.ResignIDs();
    }

    #endregion

    #region Public methods

    public float GetNodeSize() {
        return nodesize;
    }

    /// <summary>
    /// Sums the sizes of all nodes in Nodes before Index. With sizes 1, 2 and 1, index 2 expects 3.
    /// This relies on ResignIDs having sorted Nodes.
    /// </summary>
    public float GetExpectedPos() {
        float expPos = 0;
        for (int i = 0; i < Index; i++) {
            expPos += PGChordSequencer.inst.Nodes[i].GetNodeSize();
        }

        return expPos;
    }

    public bool Contains(float x) {
        // Inclusive at both ends.
        return x >= minX && x <= maxX;
    }

    public void LocalMoveX(float pos) {
        _UnityCS._UnityCSTransform._SetLocalPosX(tr, pos);
    }

    #endregion

    #region Private methods

    void OnMouseDown() {
        // Keeps the held node at z -0.5 until release sets it back to 0.
        _UnityCS._UnityCSTransform._SetLocalPosZ(tr, -0.5f);
        isDown    = true;
        initPos   = Left;
        ScreenPos = PGChordSequencer.inst.UICam.ScreenToWorldPoint(Input.mousePosition);
        // The stored offset between node and pointer in world x keeps the node from jumping when
        // dragging starts.
        diff      = tr.position.x - ScreenPos.x;
    }

    void OnMouseUp() {
        isDown    = false;
        moveDirection = eNodeMoveDirection.None;
        _UnityCS._UnityCSTransform._SetLocalPosZ(tr, 0);
        PGChordSequencer.inst.ResignIDs();
    }

    void OnMouseDrag() {
        if (!isDown) {
            return;
        }

        ScreenPos = PGChordSequencer.inst.UICam.ScreenToWorldPoint(Input.mousePosition);
        _UnityCS._UnityCSTransform._SetPosX(tr, ScreenPos.x + diff);
        CheckDirection();

        cD = PGChordSequencer.inst.GetExpectedIndex(this);
        // Nothing changes while the leading edge is over no node, or over the same slot as last
        // time.
        if (cD == -1 || cD == currIdx) {
            return;
        }

        currIdx = cD;
        if (moveDirection != eNodeMoveDirection.None && currIdx > -1) {
            PGChordSequencer.inst.CalculateNodePositionsForMove(this, currIdx);
            PGChordSequencer.inst.ResignIDs(true);
        }
    }

    private void CheckDirection() {
        // d is positive when Left has decreased since initPos.
        d            = initPos - Left;
        MoveDistance = Mathf.Abs(d);
        // Moves of 0.1 or less keep the previous direction. Past that, initPos is reset so the
        // direction follows the latest motion. For example, from initPos 3, dragging to 2.85 gives
        // d = 0.15, so the direction becomes Left.
        if (MoveDistance > 0.1f) {
            if (d > 0) {
                moveDirection = eNodeMoveDirection.Left;
            } else {
                moveDirection = eNodeMoveDirection.Right;
            }

            initPos = Left;
        }
    }

    #endregion
}
