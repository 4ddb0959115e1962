/*
 * Orders chord nodes laid out side by side along local x. ResignIDs sorts Nodes by x, gives each
 * node its index and a hit range, and snaps it to the sum of the sizes of the nodes before it.
 * During a drag, PGNodeBase asks GetExpectedIndex which node its leading edge is over.
 * CalculateNodePositionsForMove then shifts the nodes on that side by the dragged node's size, and
 * ResignIDs(true) renumbers without snapping the held node.
 */
using System.Collections.Generic;
using UnityEngine;

public class PGChordSequencer : MonoBehaviour {
    public List<PGNodeBase> Nodes         = new List<PGNodeBase>();
    public List<PGNodeBase> SelectedNodes = new List<PGNodeBase>();
    public static PGChordSequencer    inst;
    public GameObject Window;
    public tk2dCamera tkCam;
    public Camera     UICam;

    public PGNodeBase ActiveNode;

    [HideInInspector] public bool needResignIds;
    /// <summary>
    /// Guards against re-entry: a call made while a pass is running returns at once.
    /// </summary>
    [HideInInspector] public bool resignIdInProgress;
    [HideInInspector] public bool reverseDir;

    void Awake() {
        inst = this;
    }

    public void ResignIDs(bool dynamicCall = false) {
        if (resignIdInProgress) {
            return;
        }

        resignIdInProgress = true;
        needResignIds = false;
        reverseDir    = false;

        // Sorting by local x makes the list order match the on-screen order before indices are
        // given.
        Nodes.Sort((PGNodeBase n1, PGNodeBase n2) => {
                       Vector3 n1Pos = n1.tr.localPosition;
                       return n1Pos.x.CompareTo(n2.tr.localPosition.x);
                   });

        for (int i = 0; i < Nodes.Count; i++) {
            Nodes[i].Index = i;

            // The hit range runs from 0.1 past the left edge to 0.2 short of the right edge. For
            // example, a size 1 node at x 2 accepts 2.1 to 2.8.
            Nodes[i].minX = Nodes[i].Left + 0.1f;
            Nodes[i].maxX = Nodes[i].Left + (Nodes[i].GetNodeSize() - 0.2f);

            // A full pass clears every currIdx to -1. A drag-time pass still renumbers the pressed
            // node but leaves it under the pointer, snapping only the others.
            if (!dynamicCall) {
                Nodes[i].currIdx = -1;
            } else if (dynamicCall && Nodes[i].isDown) {
                continue;
            }

            // Nodes of size 1 at indices 0, 1 and 2 snap to x 0, 1 and 2.
            Nodes[i].LocalMoveX(Nodes[i].GetExpectedPos());
        }

        resignIdInProgress = false;
    }

    /// <summary>
    /// Calculate the node postions based on its movement direction
    /// </summary>
    public void CalculateNodePositionsForMove(PGNodeBase node, int currIdx) {
        switch (node.moveDirection) {
            case eNodeMoveDirection.Left:
                LeftMove(node, currIdx);
                break;
            case eNodeMoveDirection.Right:
                RightMove(node, currIdx);
                break;
        }
    }

    public void LeftMove(PGNodeBase node, int currIdx) {
        // When moving left, every node from currIdx onward, except the dragged one, is placed one
        // dragged-node size right of its slot, opening a gap.
        for (int i = currIdx; i < Nodes.Count; i++) {
            if (!Nodes[i].Equals(node)) {
                Nodes[i].LocalMoveX(Nodes[i].GetExpectedPos() + node.GetNodeSize());
            }
        }
    }

    public void RightMove(PGNodeBase node, int currIdx) {
        // When moving right, nodes 0 through currIdx, except the dragged one, shift left of their
        // slots by the dragged node's size.
        for (int i = 0; i < currIdx + 1; i++) {
            if (!Nodes[i].Equals(node)) {
                Nodes[i].LocalMoveX(Nodes[i].GetExpectedPos() - node.GetNodeSize());
            }
        }
    }

    /// <summary>
    /// Gets the expected index according to the movement direction of the chain
    /// </summary>
    public int GetExpectedIndex(PGNodeBase node) {
        int index = -1;
        // Scans from the node's own index in the direction of movement, testing the leading edge
        // against each other node's range. Returns the first hit, or -1 if there is none or the
        // node has no direction.
        if (node.moveDirection == eNodeMoveDirection.Left) {
            for (int i = node.Index; i > -1; i--) {
                if (!Nodes[i].Equals(node) && Nodes[i].Contains(node.Position)) {
                    index = i;
                    break;
                }
            }
        } else if (node.moveDirection == eNodeMoveDirection.Right) {
            for (int i = node.Index; i < Nodes.Count; i++) {
                if (!Nodes[i].Equals(node) && Nodes[i].Contains(node.Position)) {
                    index = i;
                    break;
                }
            }
        }
        return index;
    }
}
