using System.Collections;
using System.Collections.Generic;

using System.Linq;
using _UnityCS;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// This class responsible to work with buttons spawn and positions. This class works with presets information 
/// and modify buttons positions and render them again.
/// This class also works with backstage system, add/remove buttons from chain.
/// </summary>
public partial class DPChainManager : MonoBehaviour {


    public static DPChainManager         inst;

    public List<Gear_Icon>               Nodes                         = new List<Gear_Icon>();
    public int                           maxChainSize                  = 8;

    public GameObject                   Window;

    public List<Gear_Icon> chainGearPrefabs;

    // Duplicated chain Gear Icons are here
    public List<Gear_Icon> chainGearPrefabsCreated;

    public GameObject                   quickPresetsHolder;

    // Top view UI part
    public Transform                    TOP_VIEW;

    // Buttons scroll container
    public Transform                    chainScrollableAreaContent;

    public Transform                    ChainViewScrollableAreaContainer;

    public Camera                       UICam;


    // Chain active node
    public Gear_Icon                    ActiveNode;

    // Top active gear item that should be working
    public DPBaseProcessorUI            ViewActiveProcessor;

    // UI processor view prefabs
    public List<DPBaseProcessorUI>      GearUIPrefabs;

    // UI processor view created
    public List<DPBaseProcessorUI>      createdGearList;

    // UI processor processor/view should show
    public List<DPBaseProcessorUI>      activatedGearList;

    public List<Gear_Icon>              SelectedNodes                 = new List<Gear_Icon>();

    public List<Gear_Icon>              lastGearNodes                 = new List<Gear_Icon>();

    public float                        gearHiddenViewYPosition       = 15.0f;
    public float                        gearOnViewLocalYPosition      = 0.1f;

    public float                        removeScreenActivateThresholdValue = 4.0f;
    public float                        gearActiveMaxYValue           = 3.5f;


    // Needs to init when gear should update IDs
    [HideInInspector]
    public bool                         needResignIds;

    // Inprogress during when gear chain resign ids
    [HideInInspector]
    public bool                         resignIdInProgress;

    // Needs to init when gear draging left to right direction
    [HideInInspector]
    public bool                         reverseDir;

    // Add button
    public GameObject                   addChainItemButton;



    // gape space between ids and add button
    public float gapeValueBwListAndAddButton = 1.0f;


    public RemoveTriggerController      removeTriggerController;


    public tk2dUIScrollableArea         Tk2dUIScrollableAreaChainView;
    public tk2dUIScrollbar              Tk2dUIScrollbarChainView;


    // Use this for initialization
    void Awake() {
        inst = this;

        Managers.CHM                                                   = this;
        removeTriggerController.OnRemoveProcessorToChainManager += handleRemoveChainItem;

        prepareChainGearIcons();
        prepareUIGearProcessors();    }

    void Start() {
        ActivateFirstProcessorFromList();
        handleAddButtonViewState();
    }

    ///////////////////////////////////////////////////////////////////////////
    /////////////////////// TOP CHAIN VIEW INTERACTIONS  //////////////////
    ///////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// IDS - renew all IDs of nodes so that they are properly
    /// sorted in array after add or remove events
    /// </summary>
    public void ResignIDs(bool dynamicCall = false) {
        // Guards against re-entry, since moving nodes during the pass could trigger another resign
        // before this one finishes.
        if (resignIdInProgress) return;

        resignIdInProgress  = true;
        needResignIds       = false;
        reverseDir          = false;


        // Indices come from on-screen order, so sorting by local X is what turns a drag into a new
        // chain order.
        Nodes.Sort(
            (n1, n2) => {
                return n1._tr.localPosition.x.CompareTo(n2._tr.localPosition.x);
            });


        for (int idX = 0; idX < Nodes.Count; idX++) {

            Nodes[idX].Index = idX;

            // A full resign clears each node's drag index; a dynamic resign during a drag keeps it
            // and leaves the pressed node where the finger is.
            if (!dynamicCall) {
                Nodes[idX].currIdx = -1;
            }
            else if (dynamicCall && Nodes[idX].isDown == true) {
                continue;
            }

            Nodes[idX].LocalMoveX(Nodes[idX].GetExpectedPos());

            // Every placed node snaps back to the chain row height, undoing any vertical drag
            // offset.
            Nodes[idX].LocalMoveY(-0.91f);

            // The hit range is inset from the node's edges (0.1 at the left, 0.1 short of the
            // right), so a dragged node must pass well into a neighbour before counting as over
            // it. It is taken from the placed position, so it holds after a rebuild too.
            Nodes[idX].minX  = Nodes[idX].Left + 0.1f;
            Nodes[idX].maxX  = Nodes[idX].Left + (Nodes[idX].GetNodeSize() - 0.2f);

        }


        resignIdInProgress = false;


        // The add button is refreshed only when no node is held, so it does not flicker while
        // dragging.
        if (ActiveNode != null && !ActiveNode.isDown) {
            handleAddButtonViewState();
        }



    }

    public void CalculateNodePositionsForMove(Gear_Icon node, int currIdx) {
        Debug.Log("CalculateNodePositionsForMove");

        // A node with neither direction set causes no shifting.
        if (node.moveDirection == eNodeMoveDirection.Left) {
            LeftMove(node, currIdx);
        }
        else if (node.moveDirection == eNodeMoveDirection.Right) {
            RightMove(node, currIdx);
        }
    }

    public void LeftMove(Gear_Icon node, int currIdx) {
        // Moving left pushes every other node from currIdx to the end one node width to the right,
        // opening a gap for the dragged node.
        for (int i = currIdx; i < Nodes.Count; i++) {
            if (!Nodes[i].Equals(node)) {
                Nodes[i].LocalMoveX(Nodes[i].GetExpectedPos() + node.GetNodeSize());
            }
        }
    }


    public void RightMove(Gear_Icon node, int currIdx) {
        // Moving right pulls every other node from 0 through currIdx one node width to the left;
        // currIdx must be below Nodes.Count.
        for (int i = 0; i < currIdx + 1; i++) {
            if (!Nodes[i].Equals(node)) {
                Nodes[i].LocalMoveX(Nodes[i].GetExpectedPos() - node.GetNodeSize());
            }
        }
    }

    /// <summary>
    /// Returns -1 when the dragged node is not over another node in its direction of travel, or
    /// when no direction is set.
    /// </summary>
    public int GetExpectedIndex(Gear_Icon node) {
        int retVal = -1;

        if (node.moveDirection == eNodeMoveDirection.Left) {
            // Searches only from the node's own index toward the direction of travel, so the first
            // hit is the nearest neighbour.
            for (int i = node.Index; i > -1; i--) {
                if (!Nodes[i].Equals(node) && Nodes[i].Contains(node.Position)) {
                    retVal = i;
                    break;
                }
            }
        }
        else if (node.moveDirection == eNodeMoveDirection.Right) {
            for (int i = node.Index; i < Nodes.Count; i++) {
                if (!Nodes[i].Equals(node) && Nodes[i].Contains(node.Position)) {
                    retVal = i;
                    break;
                }
            }
        }

        return retVal;
    }

    void GenerateProcessorsViewsFromPrefabs(Gear_Icon gearIcon, DPBaseProcessor gear) {

        // If view of processor list is created in background ready to show, from here we show it already
         IEnumerable<DPBaseProcessorUI> createdProcessorList = createdGearList.Where(processor => processor.ProcessorID == gearIcon.ProcessorID);
        
         foreach (DPBaseProcessorUI item in createdProcessorList) {
             item._go.gameObject.SetActive(true);
             gearIcon.gearViewProcessor = item;
             item.GearIcon              = gearIcon;
             item.baseModel             = gear;
            
             // Loads the preset's stored values into the view so the controls match the loaded
             // chain.
             item.applyPresetValues<DPBaseProcessor>(gear);
             activatedGearList.Add(item);
         }



    }


    void prepareChainGearIcons() {
        chainGearPrefabs._Each(gear => {
            // The prefab's world Y is reused as the clone's local Y under the container, so the
            // prefab's placement decides the row height.
            float  yPosOrigin          = gear.transform.position.y;
            Gear_Icon clonedOrigin       = Instantiate(gear, ChainViewScrollableAreaContainer.transform.position, Quaternion.identity);
            
            clonedOrigin._tr.SetParent(ChainViewScrollableAreaContainer);
            // Clones start hidden and are shown only when a preset or the backstage puts them on
            // the chain.
            clonedOrigin._go.gameObject.SetActive(false);
            
            clonedOrigin._tr._SetLocalPosY(yPosOrigin);
            chainGearPrefabsCreated.Add(clonedOrigin);
        });
    }


    void prepareUIGearProcessors() {
        GearUIPrefabs._Each(processorUI => {
            // prepare UI objects
            DPBaseProcessorUI clonedProcessorUI = Instantiate(processorUI, processorUI._tr.position, Quaternion.identity);

            clonedProcessorUI._tr.SetParent(Window.transform);
            // Views are parked off screen at gearHiddenViewYPosition and also deactivated; only
            // one is moved on screen at a time.
            SetGearViewControllerOnScreen(false, clonedProcessorUI._tr);

            clonedProcessorUI.gameObject.SetActive(false);
            createdGearList.Add(clonedProcessorUI);


        });
    }





    ///////////////////////////////////////////////////////////////////////////
    /////////////////////// GEAR INTERACTION //////////////////////////////////
    ///////////////////////////////////////////////////////////////////////////
    public void GenerateChainGearNodes(int presetIndex) {
        // Chain state is rebuilt from scratch, so every icon and view is reset before the preset
        // is applied.
        Nodes.Clear();
        activatedGearList.Clear();

        // deactivating generic whole view
        chainGearPrefabsCreated._Each(icons => {
            icons._go.gameObject.SetActive(false);
            // X is zeroed here; the real positions come from ResignIDs once all nodes are added.
            icons._tr._SetLocalPosX(0.0f);
            icons.ActiveBG.color = Managers.COLORS.UI_CHAIN_ICON_PASSIVE;
        });

        // deactivating all processor views 
        createdGearList._Each(gear => {
            gear._go.gameObject.SetActive(false);
        });


        // Chain order follows the preset's gear order; a gear ID with no matching icon is skipped
        // without error.
        Managers.PRE.Presets[presetIndex].Gears._Each(gear => {
            chainGearPrefabsCreated._Each(icon => {
                if (icon.ProcessorID == gear.id) {
                    icon.gameObject.SetActive(true);
                    Nodes.Add(icon); 

                    // Need to specially process processors views  
                    GenerateProcessorsViewsFromPrefabs(icon, gear);
                }
            });
        });




        // Order matters: indices and positions first, then the native engine gets the new order,
        // then the backstage marks which items are in use.
        ResignIDs();
        updateChainListForNative();
        Managers.BSM.updateBackstageItemsInChainState();
        ScrollAreaHelper.inst.UpdateScrollable(Nodes.Count);
    }




    /// <summary>
    /// When chain is loaded activate first item and processor it holds UI
    /// This function is designed to call at chainmanager initialization stage
    /// </summary>
    public void ActivateFirstProcessorFromList() {

        // With an empty chain nothing is shown and the previous active view stays as it is.
        if (activatedGearList.Count > 0) {
            DPBaseProcessorUI currentItem = activatedGearList[0];

            if (ViewActiveProcessor != null) {
                Transform prevProcessTr = ViewActiveProcessor._tr;
                SetGearViewControllerOnScreen(false, prevProcessTr);
            }


            SetGearViewControllerOnScreen(true, currentItem._tr);
            ViewActiveProcessor = currentItem;
            // The first view's GearIcon must be set, since it is used without a null check.
            ViewActiveProcessor.GearIcon.SetGearSelected();
        }

    }


    public void SetGearViewControllerOnScreen(bool isActive, Transform gearTr) {
        float yPos = isActive ? gearOnViewLocalYPosition : gearHiddenViewYPosition;
        gearTr._SetLocalPosY(yPos);
    }




    /// <summary>
    /// __| Communicate with native code |__
    /// 
    /// This function responsibe to parse list of Gear_Icon`s and 
    /// take processor Id in order to pass them to the native code
    /// through bridge to change chain order and fx processors.
    /// 
    /// </summary>
    private List<int> getProcessorIdsFromListToNativeList(List<Gear_Icon> icons) {
        List<int> localGearList = new List<int>();

        if (icons.Count > 0) {
            for (int i = 0; i < icons.Count; i++) {
                // The native side gets plain int processor IDs in chain order; an empty chain
                // gives an empty list.
                localGearList.Add((int)icons[i].ProcessorID);
            }
        }
        return localGearList;
    }



    public void updateChainListForNative() {

        Debug.Log("setNativeChainListLength");

        List<int> localGearList = getProcessorIdsFromListToNativeList(Nodes);
        setNativeChainListLength(localGearList);
    }



    public bool CheckIsChainListChanged() {
        Debug.Log("CheckIsChainListChanged");

        List<Gear_Icon> currentList = Nodes;
        List<Gear_Icon> lastList    = lastGearNodes;

        // A chain of another length has changed; otherwise the IDs are compared in order.
        if (currentList.Count != lastList.Count) return true;
        for (int i = 0; i < lastGearNodes.Count; i++) {
            if (currentList[i].ProcessorID != lastList[i].ProcessorID) {
                
                return true;
            }
        }
        Debug.Log("CheckIsChainListChanged false");
        return false;
    }

    public void addChainElementFromBackStage(ProcessorIDs backStageItemID) {

        bool                isAlreadyOnChain = false;

        // A full chain or a processor already on it makes this call do nothing, with no feedback.
        if (Nodes.Count < maxChainSize) {
            Nodes._Each(active => {
                if (active.ProcessorID == backStageItemID) {
                    isAlreadyOnChain = true;
                }
            });
            if (!isAlreadyOnChain) {
                chainGearPrefabsCreated._Each(pf => {
                    if (pf.ProcessorID == backStageItemID) {
                        pf.gameObject.SetActive(true);
                        pf.ActiveBG.color = DPUIColors.inst.UI_CHAIN_ICON_PASSIVE;

                        float posX = 0;

                        if (Nodes.Count > 0) {
                            // The new node is placed one unit right of the current last node, so
                            // once ResignIDs sorts the chain it lands at the end.
                            posX = Nodes[Nodes.Count - 1]._tr.localPosition.x;
                        }

                        pf._tr._SetLocalPosX(posX + 1f);
                        Nodes.Add(pf);

                        createdGearList._Each(gear => {
                            if (gear.ProcessorID == backStageItemID) {
                                gear.gameObject.SetActive(true);

                                // setting dependency between DandelionConfigViewUI`s and GEARS
                                pf.gearViewProcessor                = gear;
                                gear.GearIcon                       = pf;
                                activatedGearList.Add(gear);

                                ProcessorIDs actualProcessorID      = gear.ProcessorID;
                                DPBaseProcessor actualModelGear     = Managers.PRE.getGearById(actualProcessorID);
                                // Values come from the preset model for this processor ID, and the
                                // gear's baseModel is then added to the current preset.
                                gear.applyPresetValues<DPBaseProcessor>(actualModelGear);
                                Managers.PRE.addItemToCurrentPreset(gear.baseModel);
                            }
                        });

                    }
                });


                // The same refresh order as preset loading, plus a save so the added gear
                // persists.
                ResignIDs();
                updateChainListForNative();
                Managers.BSM.updateBackstageItemsInChainState();
                Managers.PRE.SaveCurrentPreset();
                ActivateFirstProcessorFromList();
            }

        }
    }


    public bool checkIfChainAcceptsNewGear() {
        return Nodes.Count < maxChainSize;
    }


    public void handleRemoveChainItem(ProcessorIDs id, int indexOfRemove) {

        // indexOfRemove must be a valid index into Nodes in the current sorted order.
        Nodes[indexOfRemove].gameObject.SetActive(false);
        Nodes.RemoveAt(indexOfRemove);
        int indexOfItem = 0;
        

        // If no active view matches id, indexOfItem stays 0 and the first active view is removed
        // instead.
        activatedGearList.ForEach(item => {
            if (item.ProcessorID == id) {
                indexOfItem = activatedGearList.IndexOf(item);
                item.gameObject.SetActive(false);
            }
        });

        activatedGearList.RemoveAt(indexOfItem);

        // The first remaining processor becomes the visible one; the removed one may have been on
        // screen.
        ActivateFirstProcessorFromList();


        ResignIDs();
        // The scroll content is moved back to its start so the shorter chain is not left scrolled
        // past its end.
        resetChainScrollableAreaContentParent();
        
        Managers.BSM.updateBackstageItemsInChainState();
        Managers.PRE.SaveCurrentPreset();

        updateChainListForNative();
        ScrollAreaHelper.inst.UpdateScrollable(Nodes.Count);


    }



    public void activateRemoveTriggerUI(bool isActive) {
        removeTriggerController.handleRemoveUIActivation(isActive);
    }

    /// <summary>
    /// handle when add button should be visible or not when 
    /// there is no free space or all items used in chain
    /// </summary>
    public void handleAddButtonViewState() {
        if (checkIfChainAcceptsNewGear()) {
            addChainItemButton.SetActive(true);
        }
        else {
            addChainItemButton.SetActive(false);
        }
    }

    /// <summary>
    /// This function moves the chain scroll content back to its start position.
    /// </summary>
    public void resetChainScrollableAreaContentParent() {
        // The return is redundant; the 0.2 s tween runs on its own after this call.
        chainScrollableAreaContent.DOLocalMoveX(0.0f, 0.2f);
        return;
    }

}
