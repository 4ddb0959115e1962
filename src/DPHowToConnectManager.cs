/*
 * Drives the how-to-connect help screens. Button handlers slide panels to an open or closed local
 * Y, swap the USB and analog subviews by activating one and hiding the other, and open product
 * pages through DPUtils. Awake registers the instance as inst and in Managers so other code can
 * reach it. Closing the main view also clears the flag that Managers.DVM keeps for it.
 */
using DG.Tweening;
using UnityEngine;


/// <summary>
/// This class responsible to handle 'how to connect to soundcard'
/// view and subview
/// </summary>
public class DPHowToConnectManager : MonoBehaviour
{
    public static DPHowToConnectManager inst;
    public GameObject audioOutputView, howToConnectMainView, usbConnectionView, analogConnectionView, howToConnectUsbView, howToConnectAnalogView, resizableHelper;
    /// <summary>
    /// Local Y targets for the sliding panels: a panel at openedViewPosition is in view, and at
    /// closedViewPosition it is parked far below, at -20.
    /// </summary>
    public float openedViewPosition = 5.5f, closedViewPosition = -20f;


    #region DEFAULT PRODUCT URLs
    string outputProductUrl = "https://www.amazon.com/gp/product/B073BVWRSP/ref=as_li_tl?ie=UTF8&camp=1789&creative=9325&creativeASIN=B073BVWRSP&linkCode=as2&tag=YOUR_AFFILIATE_TAG&linkId=YOUR_LINK_ID";
    string usbInterfaceProductUrl = "https://amzn.to/3lOvxUx";
    string analogInterfaceProductUrl = "https://amzn.to/2Uy6E3m";
    #endregion


    private void Awake()
    {
        inst                                = this;
        Managers.HOWTOCONM                  = this;
    }

    #region BUTTON ACTIONS

    public void onWantToUseJackButtonClick()
    {
        toggleViewVisibility(analogConnectionView, openedViewPosition);
    }
    public void onUsbSoundCardCButtonClick()
    {
        toggleViewVisibility(usbConnectionView, openedViewPosition);
    }
    public void onTcHeliconPurchaseButtonClick()
    {
        DPUtils.inst.OpenURL(usbInterfaceProductUrl);
    }
    /// <summary>
    /// Shows the analog instructions and hides the USB ones, so only one of the two subviews is
    /// active. onUseUsbButtonClick does the reverse.
    /// </summary>
    public void onUseJackButtonClick()
    {
        howToConnectUsbView.SetActive(false);
        howToConnectAnalogView.SetActive(true);
    }
    public void onAnalogSoundCardButtonClick()
    {
        toggleViewVisibility(analogConnectionView, openedViewPosition);
    }
    public void onBandLabPurchaseButtonClick()
    {
        DPUtils.inst.OpenURL(analogInterfaceProductUrl);
    }
    public void onUseUsbButtonClick()
    {
        howToConnectUsbView.SetActive(true);
        howToConnectAnalogView.SetActive(false);
    }
    public void onAudioOutputButtonClick()
    {
        toggleViewVisibility(audioOutputView, openedViewPosition);
    }
    public void onPurchaseAudioOutputButtonClick()
    {
        DPUtils.inst.OpenURL(outputProductUrl);
    }
    /// <summary>
    /// Slides the main view out instead of deactivating it, then hides the resizable helper and
    /// clears the open flag on Managers.DVM.
    /// </summary>
    public void onGotItbuttonClick()
    {
        toggleViewVisibility(howToConnectMainView, closedViewPosition);
        resizableHelper.SetActive(false);
        Managers.DVM.isHowToConnectOpen = false;
    }
    /// <summary>
    /// The pressed item's IndexID, read as eHowToConnectViews, picks which panel to close. A null
    /// button falls back to 0, and a value matching none of the three cases closes nothing.
    /// </summary>
    public void onCloseButtonClick(tk2dUIItem button)
    {
        int buttonCloseType = 0;

        if(button != null)
        {
            buttonCloseType = button.IndexID;
        }

        switch ((eHowToConnectViews)buttonCloseType)
        {
            case eHowToConnectViews.audioOutput:
                toggleViewVisibility(audioOutputView, closedViewPosition);
                break;
            case eHowToConnectViews.usbConnector:
                toggleViewVisibility(usbConnectionView, closedViewPosition);
                break;
            case eHowToConnectViews.analogConnector:
                toggleViewVisibility(analogConnectionView, closedViewPosition);
                break;
        }
    }
    #endregion

    /// <summary>
    /// This never toggles: it always tweens the view's local Y to the given position over 0.3
    /// seconds with an OutSine ease. Callers choose open or closed by the value they pass.
    /// </summary>
    public void toggleViewVisibility(GameObject view, float position)
    {
        view.transform.DOLocalMoveY(position, 0.3f).SetEase(Ease.OutSine);
    }
}
