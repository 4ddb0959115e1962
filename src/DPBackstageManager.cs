/*
 * Runs the backstage gear catalogue: it locks or unlocks each item by premium status, plays a mono
 * preview of a gear clip through the audio manager, and adds gear to the processor chain. Update
 * reads the scroll content's local y every frame and maps it to a section, which then drives the
 * highlighted menu text, the selection icon and the right title. Tapping a section button only
 * scrolls the area, and the next Update moves the highlight. activeGear and isPreviewPlaying are
 * shared by the play, stop, add and close paths, so starting a preview first stops the previous
 * one.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class DPBackstageManager : DPMonoBehaviour
{
    /// <summary>
    /// Awake also stores this in Managers.BSM; the authentication manager reaches
    /// checkIfGearPremium through that reference.
    /// </summary>
    public static DPBackstageManager Inst;

    public GameObject backstageWindowGo;

    public TextMeshPro tmActiveSection;
    public Transform selectedSectionIcon;
    public List<TextMeshPro> tmSectionTextList;

    public List<Transform> SectionSelectionButtonsTrList;

    public TextMeshPro tmRightTopSectionTitle;


    //scrollable area script
    public tk2dUIScrollableArea ScrollableAreaVertical;
    //contentParent of ScrollableArea
    public Transform ScrollableAreaContentTransform;

    public bool isTweenFinished;

    private float defaultSectionButtonPosition = 1.5f;

    public float sectionChangeTweenAnimDuration = 0.4f;

    /// <summary>
    /// Each item's processorID is matched against the free-gear list and against the chain nodes.
    /// </summary>
    public List<BackstageItem> BackstageItems;

    /// <summary>
    /// Holds the last previewed item; stopping a preview does not clear it.
    /// </summary>
    public BackstageItem activeGear;

    private int indexOfLastActiveButtonAndText;

    private bool isPreviewPlaying = false;

    public eAnimationEventType AnimationEventType;

    void Awake()
    {
        Inst = this;
        Managers.BSM = this;
    }

    void Start()
    {
        initDefaultSectionSelection();

        // Premium users skip the check here. Their unlock buttons are updated when
        // UpdatePlayerPrefs later calls checkIfGearPremium.
        if (!Singleton<DPBaseUser>.Instance.IsPremium)
        {
            checkIfGearPremium();
        }
        
    }

    public void checkIfGearPremium()
    {
        foreach (BackstageItem bs in BackstageItems)
        {
            // processorID is cast to int to compare with the free-gear entries. An item is
            // unlocked if it is free or if the user is premium.
            bool isFreeGear        =   PurchaseHelper.freeGears.ToList().Contains((int)bs.processorID);
            bool hasUserPremium    =   Singleton<DPBaseUser>.Instance.IsPremium;

            if (isFreeGear || hasUserPremium)
            {
                bs.unlockButton.SetActive(false);
            }
            else
            {
                bs.unlockButton.SetActive(true);
            }
                
        }
    }


    public void playPreviewSound(BackstageItem gear)
    {
        // Stops the earlier preview and restores its play button before the new one starts.
        if(isPreviewPlaying)
        {
            stopPreviewSound(activeGear);
        }
        isPreviewPlaying = true;

        if(Managers.VGM.IsVirtualGuitaristPlaying()){
            Managers.VGM.StopVirtualGuitarist();
        }

        // Downmix the clip to mono: GetData fills interleaved frame by frame (one sample per
        // channel), so each output sample is the mean of one frame. E.g. a stereo clip of 1000
        // samples gives 2000 floats in interleaved and 1000 in mono.
        float[] interleaved = new float[gear.audioSource.clip.samples * gear.audioSource.clip.channels];
        float[] mono = new float[gear.audioSource.clip.samples];

        int fi = 0;

        // Offset 0 with a buffer of samples × channels reads the whole clip from its start.
        gear.audioSource.clip.GetData(interleaved, 0);

        for (int i = 0; i < gear.audioSource.clip.samples; i++)
        {
            mono[i] = 0;

            for (int j = 0; j < gear.audioSource.clip.channels; j++)
            {
                // fi walks interleaved in step with i and j, ending at samples * channels, so
                // interleaved is read exactly once in order.
                mono[i] += interleaved[fi] / gear.audioSource.clip.channels;
                fi++;
            }
        }

        // The previous AUM clip is stopped before the mono buffer is passed with its sample count.
        // The item's own AudioSource is also started.
        Managers.AUM.StopClip();
        Managers.AUM.PlayClip(gear.audioSource.clip.samples, mono);
        gear.audioSource.Play();

        setStopPreviewButton(gear);
        // Recorded last so that a later preview, add or close stops this item.
        activeGear = gear;
    }

    public void stopPreviewSound(BackstageItem gear)
    {
        Managers.AUM.StopClip();
        gear.audioSource.Stop();
        setPlayPreviewButton(gear);
        isPreviewPlaying = false;
    }

    public void addGearToChain(BackstageItem gear)
    {
        // When the chain is full, the buttons, preview and view are all left as they are.
        if(!DPChainManager.inst.checkIfChainAcceptsNewGear())
        {
            Debug.Log("Processor chain is full!");
            return;
        }

        if(isPreviewPlaying)
        {
            stopPreviewSound(gear);
            stopPreviewSound(activeGear);
        }
        
        setGearAddedButton(gear);

        Managers.CHM.addChainElementFromBackStage(gear.processorID);
        // The scroll area is resized to the new node count after the node is added.
        ScrollAreaHelper.inst.UpdateScrollable(Managers.CHM.Nodes.Count);

        Managers.DVM.OpenView(eViewState.MainView, null);
    }

    private void setGearAddedButton(BackstageItem gear)
    {
        gear.addButton.SetActive(false);
        gear.unlockButton.SetActive(false);
        gear.addedButton.SetActive(true);
    }

    private void setPlayPreviewButton(BackstageItem gear)
    {
        gear.playPreviewButton.SetActive(true);
        gear.stopPreviewButton.SetActive(false);
    }

    private void setStopPreviewButton(BackstageItem gear)
    {
        gear.playPreviewButton.SetActive(false);
        gear.stopPreviewButton.SetActive(true);
    }

    public void openInAppPurchase()
    {
        DPPurchaseManager.Inst.OpenInAppPurchase();
    }

    //Init scroll areas and offset values according to the default selected section 
    private void initDefaultSectionSelection()
    {
        // List index 0 is highlighted at start; the next Update can override it from the scroll
        // position.
        setStatusSectionTextColorSelected(tmSectionTextList[0], true);
        tmActiveSection = tmSectionTextList[0];
        indexOfLastActiveButtonAndText = 0;
        handleSelectionIconAndButtonPosition(SectionSelectionButtonsTrList[0],0);
    }

    #region state and update methods 

    void Update () {

        //only for the develompent
        if (Input.GetKeyUp (KeyCode.B))
            OnBackStageOpenView();

        if (Input.GetKeyDown(KeyCode.Escape))
            closeBackStageView();


        checkScrollContentPositionForSectionButtonAndTitleStatus();
    }


    private void checkScrollContentPositionForSectionButtonAndTitleStatus()
    {
        // Ranges rise with y, e.g. y = 80 falls in [72, 85.5) and gives Distortion. Values outside
        // [-1, 161.5) keep the Amplifiers default.
        float positionOfScrollableContent       =   ScrollableAreaContentTransform.transform.localPosition.y;
        eBackstageSection section               =   eBackstageSection.Amplifiers;

                if(positionOfScrollableContent < 36f && positionOfScrollableContent >= -1f)
                  section = eBackstageSection.Amplifiers;
        else if(positionOfScrollableContent >= 36f  && positionOfScrollableContent < 72f)
                section = eBackstageSection.Cabinets;
        else if(positionOfScrollableContent >= 72f  && positionOfScrollableContent < 85.5f)
                section = eBackstageSection.Distortion;
        else if (positionOfScrollableContent >= 85.5f && positionOfScrollableContent < 90f)
                section = eBackstageSection.Reverb;
        else if (positionOfScrollableContent >= 90f && positionOfScrollableContent < 94.5f)
                section = eBackstageSection.DelayEcho;
        else if (positionOfScrollableContent >= 94.5f && positionOfScrollableContent < 108f)
                section = eBackstageSection.Modulation;
        else if (positionOfScrollableContent >= 108f && positionOfScrollableContent < 112.5f)
                section = eBackstageSection.Equalizer;
        else if (positionOfScrollableContent >= 112.5f && positionOfScrollableContent < 121.5f)
                section = eBackstageSection.Dynamics;
        else if (positionOfScrollableContent >= 121.5f && positionOfScrollableContent < 126f)
                section = eBackstageSection.Pitch;
        else if (positionOfScrollableContent >= 126f && positionOfScrollableContent < 161.5f)
                section = eBackstageSection.Looper;

        // Runs every frame even when the section has not changed, so the colours, icon and title
        // are set again each frame.
        setStatusOfMenuAndTitleObjects(section);
    }


    // ********** IO methods  ************

    public void OnBackStageOpenView ()    {
        Managers.DVM.OpenView(eViewState.BackstageView, backstageWindowGo);
    }

    // Return back to the guitar view 
    private void closeBackStageView () {

        if(activeGear != null){
            stopPreviewSound(activeGear);
        }

        Managers.DVM.OpenView(eViewState.MainView, null);
    }


    //handle the backstage section selections and animate the screen to the corresponding scrollable area
    private void handleBackstageSectionSelection(eBackstageSection section)
    {
        Sequence s = DOTween.Sequence();

        switch (section)
        {
            case eBackstageSection.Amplifiers:
                // Each target equals that section's lower bound in the scroll-position table
                // divided by 126, e.g. 36 / 126 = 0.2857143 for Cabinets. Change both tables
                // together.
                ScrollableAreaVertical.MoveToPosition(0f);
                break;
            case eBackstageSection.Cabinets:
                ScrollableAreaVertical.MoveToPosition(0.2857143f);
                break;
            case eBackstageSection.Distortion:
                ScrollableAreaVertical.MoveToPosition(0.5714286f);
                break;
            case eBackstageSection.Reverb:
                ScrollableAreaVertical.MoveToPosition(0.6785714f);
                break;
            case eBackstageSection.DelayEcho:
                ScrollableAreaVertical.MoveToPosition(0.71428573f);
                break;
            case eBackstageSection.Modulation:
                ScrollableAreaVertical.MoveToPosition(0.75f);
                break;
            case eBackstageSection.Equalizer:
                ScrollableAreaVertical.MoveToPosition(0.85714287f);
                break;
            case eBackstageSection.Dynamics:
                ScrollableAreaVertical.MoveToPosition(0.89285713f);
                break;
            case eBackstageSection.Pitch:
                ScrollableAreaVertical.MoveToPosition(0.96428573f);
                break;
            case eBackstageSection.Looper:
                ScrollableAreaVertical.MoveToPosition(1f);
                break;
        }
    }

    //animate and set the button and text objects in left top side of scroll area.
    private void setStatusOfMenuAndTitleObjects(eBackstageSection section)
    {
        // The enum's int value indexes both lists, so tmSectionTextList and
        // SectionSelectionButtonsTrList must follow eBackstageSection order.
        setStatusSectionTextColorSelected(tmActiveSection, false);
        int selectedSectionTextIndex = (int)section;
        setStatusSectionTextColorSelected(tmSectionTextList[selectedSectionTextIndex], true);
        tmActiveSection = tmSectionTextList[selectedSectionTextIndex];

        Transform selectedSectionTextTr = SectionSelectionButtonsTrList[selectedSectionTextIndex];

        handleSelectionIconAndButtonPosition(selectedSectionTextTr, selectedSectionTextIndex);
        handleRightTopTitle(section);
    }
    #endregion


    #region  text animations method 

    // set the target section button and text with target color
    private void setStatusSectionTextColorSelected(UnityEngine.UI.Graphic text,bool isSelected)
    {
        // Any exception, such as a null text or color source, is logged instead of stopping the
        // per-frame update.
        try
        {
            //Set the text color according to the selection state
            Color selectedColor = isSelected ? Managers.COLORS.UI_BACKSTAGE_SELECTED_TEXT : Managers.COLORS.UI_BACKSTAGE_NOTSELECTED_TEXT;
            text.color = selectedColor;
        }
        catch(System.Exception)
        {
            Debug.Log("Error while setting state color of the backstage category text");
        }
    }

    #endregion


    #region call back methods of tk2d UI Items 

    //Called by tk2dSystemManager.cs UI.Item.OnDown() delegate object.
    public void OnSelectBackstageSection(tk2dUIItem itemForIndexID) {

        // IndexID is cast straight to the section enum, so each button's IndexID must match its
        // section's value.
        eBackstageSection section = (eBackstageSection)itemForIndexID.IndexID;
        handleBackstageSectionSelection(section);
    }
    #endregion











    #region selection icon and button UI methods 

    //Animate the section button on left top side of backstage view according to the selected section index
    private void handleSelectionIconAndButtonPosition(Transform targetSectionTextTransform,int targetButtonIndex)
    {
        float newHeightOfSectionButton;

        if(targetButtonIndex < 4)
        {
            newHeightOfSectionButton = targetSectionTextTransform.localPosition.y;
        }
        else
        {
            newHeightOfSectionButton = targetSectionTextTransform.localPosition.y;
        }

        // The icon takes the target button's local y, so both must sit in the same local space to
        // line up.
        _UnityCS._UnityCSTransform._SetLocalPosY(selectedSectionIcon, newHeightOfSectionButton);
        indexOfLastActiveButtonAndText = targetButtonIndex;

    }

    private void setIsTweenFinishedStatus(bool status)
    {
        isTweenFinished = status;
    }

    //Handle the title object on the right section of the backstage's scrollable area
    private void handleRightTopTitle(eBackstageSection section)
    {
        // Shows the enum name itself, e.g. "DelayEcho".
        tmRightTopSectionTitle.text = section.ToString();
    }

    #endregion


    /// <summary>
    /// First resets every item to "add", then marks each item whose processorID appears in the
    /// chain. The inner break marks only the first matching item for each node, and unlock buttons
    /// are not touched here.
    /// </summary>
    public void updateBackstageItemsInChainState()
    {
        foreach (var item in BackstageItems)
        {
            item.addButton.SetActive(true);
            item.addedButton.SetActive(false);
        }
        
        for (int i = 0; i < Managers.CHM.Nodes.Count; i++)
        {
            ProcessorIDs pID = Managers.CHM.Nodes[i].ProcessorID;
            for (int j = 0; j < BackstageItems.Count; j++)
            {
                if(BackstageItems[j].processorID == pID)
                {
                    BackstageItems[j].addButton.SetActive(false);
                    BackstageItems[j].addedButton.SetActive(true);
                    break;
                }
            }
        }

    }
}
