/*
 * A single-button popup. Callers set the title, message, button text and an optional click
 * callback, then call Show. Start wires the button to OnButtonClickListener, which runs the
 * callback if one is set and otherwise hides the popup. Hide also deactivates the purchase
 * manager's in-app purchase window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DPPopup : MonoBehaviour {
    public GameObject          popupWindow;
    public GameObject          popupPanel;
    public Button              actionButton;
    public Text                popupTitle;
    public Text                popupMessage;
    public Text                popupButtonText;

    Action buttonClickAction;
    void Start() {
        actionButton.onClick.AddListener(OnButtonClickListener);
    }

    public void Show() {
        // Resets the panel scale to 1 each time the popup is shown.
        popupPanel.transform.localScale = new Vector3(1,1,1);
        popupWindow.SetActive(true);
    }

    public void Hide() {
        popupWindow.SetActive(false);
        Singleton<DPPurchaseManager>.Instance.iapViewWindow.SetActive(false);
    }

    public void SetTitle(string title) {
        popupTitle.text = title;
    }

    public void SetMessage(string message) {
        popupMessage.text = message;
    }

    public void SetButton(string buttonText) {
        // Null or empty text leaves the current button label unchanged.
        if (buttonText != null && !buttonText.Equals("")) {
            popupButtonText.text = buttonText;
        }
    }

    public void SetOnClickListener(Action cb) {
        buttonClickAction = cb;
    }

    public void OnButtonClickListener() {
        // With no callback the button only closes the popup. A set callback replaces this, so the
        // callback has to call Hide itself if the popup should close.
        if (buttonClickAction == null) {
            Hide();
        } else {
            buttonClickAction();
        }
    }
}
