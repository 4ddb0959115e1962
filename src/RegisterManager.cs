/*
 * Drives the registration window. Escape closes it, Tab cycles focus through the name, email and
 * password fields, and pressing Return submits. Submitting sends the trimmed email, the raw
 * password and the trimmed name to DPAuthenticationManager, whatever the fields contain, and shows
 * the loading circle.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class RegisterManager : MonoBehaviour {
    public GameObject    RegisterViewWindow;
    public GameObject    FailedRegisterText;
    public TMP_InputField Email;
    public TMP_InputField Password;
    public TMP_InputField Name;
    public GameObject    RegisterButton;
    public GameObject    CloseButton;
    public GameObject    LoginCircle;

    int itemIndex;

    List<TMP_InputField> Items;

    public static RegisterManager inst;

    void Awake() {
        inst = this;
    }

    void Start() {
        Items = new List<TMP_InputField>();
        Items.Add(Name);
        Items.Add(Email);
        Items.Add(Password);
    }

    void Update() {
        if (RegisterViewWindow.activeSelf) {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                closeButtonClicked();
            }

            if (Input.GetKeyDown(KeyCode.Tab)) {
                itemIndex = getNextInputFieldIndex();
                Items[itemIndex].Select();
            }

            // Reacts on key press, whereas LoginManager submits on release.
            if (Input.GetKeyDown(KeyCode.Return)) {
                registerButtonClicked();
            }
        }
    }

    int getNextInputFieldIndex() {
        int index = itemIndex;
        // With three fields the order runs 0, 1, 2, then back to 0.
        if (index < Items.Count - 1) {
            index++;
        } else {
            index = 0;
        }

        return index;
    }

    public void registerButtonClicked() {
        DPAuthenticationManager.inst.CreateAccount(Email.text.Trim(), Password.text, Name.text.Trim());
        LoginCircle.SetActive(true);
    }

    public void closeButtonClicked() {
        RegisterViewWindow.SetActive(false);
    }

    /// <summary>
    /// Called by LoginManager when switching windows. It needs Start to have built Items first.
    /// </summary>
    public void selectFirstField() {
        Items[0].Select();
        itemIndex = 0;
    }
}
