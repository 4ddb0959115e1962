/*
 * Drives the login window. Escape closes it, Tab cycles focus between the email and password
 * fields, and releasing Return submits. A submit with both fields filled clears the error text,
 * passes the trimmed email and the password to DPAuthenticationManager, and shows the loading
 * circle. It can also switch to the register window and hand focus to RegisterManager.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LoginManager : MonoBehaviour {
    public GameObject LoginViewWindow;
    public GameObject RegisterViewWindow;
    public TextMeshPro FailedLoginText;
    public TMP_InputField Email;
    public TMP_InputField Password;
    public GameObject LoginButton;
    public GameObject RegisterNowButton;
    public GameObject CloseButton;
    public GameObject LoginCircle;

    public static LoginManager inst;

    /// <summary>
    /// Index in Items of the focused field. Tab and selectFirstField keep it in step; clicking a
    /// field with the mouse does not update it.
    /// </summary>
    int itemIndex;

    List<TMP_InputField> Items;
    float                m_lastPressed;

    void Awake() {
        inst = this;
    }

    void Start() {
        // Items is built here, so OpenLoginScreen and Tab handling rely on Start having run.
        Items = new List<TMP_InputField>();
        Items.Add(Email);
        Items.Add(Password);
    }

    void Update() {
        // Keys are handled only while the login window is active.
        if (LoginViewWindow.activeSelf) {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                closeButtonClicked();
            }

            if (Input.GetKeyDown(KeyCode.Tab)) {
                itemIndex = getNextInputFieldIndex();
                Items[itemIndex].Select();
            }

            // Reacts on key release, while Escape and Tab react on press.
            if (Input.GetKeyUp(KeyCode.Return)) {
                loginButtonClicked();
            }
        }
    }

    public void OpenLoginScreen() {
        LoginViewWindow.SetActive(true);
        RegisterViewWindow.SetActive(false);
        
        selectFirstField();
    }

    int getNextInputFieldIndex() {
        int index = itemIndex;
        // Wraps around: with two fields, 0 goes to 1 and 1 goes back to 0.
        if (index < Items.Count - 1) {
            index++;
        } else {
            index = 0;
        }
        return index;
    }

    public void openRegisterClicked() {
        LoginViewWindow.SetActive(false);
        RegisterViewWindow.SetActive(true);

        RegisterManager.inst.selectFirstField();
    }

    public void loginButtonClicked() {
        // Passes only if both fields have text.
        bool check = !string.IsNullOrEmpty(Email.text) && !string.IsNullOrEmpty(Password.text);
        // If either field is empty, nothing happens and no error is shown.
        if (check) {
            hideLoginError();
            // Only the email is trimmed; the password is sent exactly as typed.
            DPAuthenticationManager.inst.Login(Email.text.Trim(), Password.text);
            LoginCircle.SetActive(true);
        }
    }

    string forgotPasswordUrl = "https://account.toneapp.example/forgot-password";

    /// <summary>
    /// Opens the page in the system browser and sends a ForgotPasswordEvent.
    /// </summary>
    public void forgotPasswordClicked() {
        DPUtils.inst.OpenURL(forgotPasswordUrl);
        new ForgotPasswordEvent().SendEvent();
    }

    public void closeButtonClicked() {
        LoginViewWindow.SetActive(false);
        hideLoginError();
    }

    public void showLoginError(string errorMessage) {
        FailedLoginText.SetText(errorMessage);
    }

    public void hideLoginError() {
        FailedLoginText.SetText("");
    }

    public void selectFirstField() {
        Items[0].Select();
        itemIndex = 0;
    }
}
