/*
 * Signs the user in, registers accounts, restores a saved session on start and signs out, keeping
 * the DPBaseUser singleton in step with the result. Each public request method builds a WWWForm
 * and starts DPCommunicationManager.inst.sendRequest as a coroutine, passing a private callback
 * that reads ResponseAttributes, where a "status" of "200" is the only success test. Every
 * callback and Logout finish in UpdatePlayerPrefs, which copies the private fields into
 * DPBaseUser, saves PlayerPrefs and refreshes premium locks, the chain scroll area and the preset.
 * Awake captures UUID and userID before Start runs AutoLogin.
 */
using System;
using UnityEngine;

public class DPAuthenticationManager : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so it points at the last instance to awake.
    /// </summary>
    public static DPAuthenticationManager inst;
    
    public GameObject LoginViewWindow;
    public GameObject RegisterViewWindow;
    public GameObject FailedRegisterText;
    public GameObject LoginButton;
    
    
    
    
    string baseURL;

    /// <summary>
    /// Private copies of session state; they reach DPBaseUser only when UpdatePlayerPrefs runs.
    /// </summary>
    private string userID { get; set; }
    private string sessionID { get; set; }
    private string email { get; set; }
    private string password { get; set; }
    private string UUID { get; set; }
    private string appID { get; set; }
    private string requestCode { get; set; }
    private string displayName { get; set; }
    private string email_req { get; set; }
    private string successful { get; set; }
    private string status { get; set; }
    private bool isPremium { get; set; }

    void Awake ()
    {
        inst = this;
        // UUID goes into the login and register forms and into the auto-login requestCode.
        UUID = SystemInfo.deviceUniqueIdentifier;
        userID = Singleton<DPBaseUser>.Instance.UserID;

    }

    void Start()
    {
       // AutoLogin reads DPCommunicationManager.inst.BaseURL and AppID, so that instance must
       // already be set.
       AutoLogin();
       LoginButton.SetActive(true);
    }

    public void Login(string emailAddress, string userPassword)
    {
        string loginURL = DPCommunicationManager.inst.BaseURL + "logInV2";

        // Stored before the reply arrives, so UpdatePlayerPrefs saves this email even after a
        // failed login.
        email = emailAddress;

        WWWForm form = new WWWForm();
        form.AddField("email", emailAddress);
        form.AddField("password", userPassword);
        form.AddField("UUID", UUID);

        // Passing Login as the callback selects the private parameterless overload.
        StartCoroutine(DPCommunicationManager.inst.sendRequest(form, loginURL, Login));
    }

    private void Login()
    {
        if(DPCommunicationManager.inst.ResponseAttributes["status"] =="200")
        {
            sessionID = DPCommunicationManager.inst.ResponseAttributes["sessionID"];
            userID = DPCommunicationManager.inst.ResponseAttributes["userID"];
            // The comparison is exact, so "True" or any other value gives false.
            isPremium = DPCommunicationManager.inst.ResponseAttributes["isPremium"] == "true"  ? true : false;

            LoginViewWindow.SetActive(false);
            Singleton<DPBaseUser>.Instance.IsLoggedIn = true;

        }else
        {
            isPremium = false;
            // On failure sessionID and userID keep their previous values, and UpdatePlayerPrefs
            // still writes them back.
            LoginManager.inst.showLoginError("Wrong email or password.");
            Singleton<DPBaseUser>.Instance.IsLoggedIn = false;
        }

        LoginManager.inst.LoginCircle.SetActive(false);

        UpdatePlayerPrefs();
    }

    /// <summary>
    /// Always returns 0; the real outcome arrives later in createAccountUpdate. Only the email is
    /// trimmed; password and displayName are sent as given.
    /// </summary>
    public int CreateAccount(string emailAddress, string password, string displayName)
    {
        emailAddress = emailAddress.Trim();

        WWWForm form = new WWWForm();
        form.AddField("email", emailAddress);
        form.AddField("password", password);
        form.AddField("UUID", UUID);
        form.AddField("displayName", displayName);

        string createURL = DPCommunicationManager.inst.BaseURL + "createAccountV2";

        StartCoroutine(DPCommunicationManager.inst.sendRequest(form, createURL, createAccountUpdate));

        email = emailAddress;

        return 0;
    }


    private void createAccountUpdate()
    {

        // isPremium is not touched here, so UpdatePlayerPrefs uses whatever value it already held.
        if (DPCommunicationManager.inst.ResponseAttributes["status"] == "200")
        {
            sessionID = DPCommunicationManager.inst.ResponseAttributes["sessionID"];
            userID = DPCommunicationManager.inst.ResponseAttributes["userID"];

            RegisterEvent newEvent = new RegisterEvent();
            newEvent.SendEvent();

            RegisterViewWindow.SetActive(false);
        }else
        {
            // On failure the register window stays open and shows the error text.
            FailedRegisterText.SetActive(true);
        }
        RegisterManager.inst.LoginCircle.SetActive(false);
        UpdatePlayerPrefs();

    }

    public void AutoLogin()
    {
        sessionID = Singleton<DPBaseUser>.Instance.SessionID;
        email = Singleton<DPBaseUser>.Instance.Email;
        // Joins the three values with "+", e.g. UUID "U", session "S", app "A" gives "U+S+A".
        requestCode = UUID + "+" + sessionID + "+" + DPCommunicationManager.inst.AppID;
        userID = Singleton<DPBaseUser>.Instance.UserID;

        string autoLoginURL = DPCommunicationManager.inst.BaseURL + "autoLoginV2";

        if (sessionID != "" && email != "" && requestCode != "" && userID != "")
        {
            WWWForm form = new WWWForm();
            form.AddField("userID", userID);
            form.AddField("email_req", email);
            form.AddField("requestCode", requestCode);
            
            
            StartCoroutine(DPCommunicationManager.inst.sendRequest(form, autoLoginURL, AutoLoginUpdate));
        }
        else
        {
            isPremium = false;
            Singleton<DPBaseUser>.Instance.IsLoggedIn = false;
            // Without a stored session, premium comes only from a store purchase.
            Singleton<DPBaseUser>.Instance.IsPremium = isPremium || Singleton<DPBaseUser>.Instance.IsStorePremium;
        }

        
    }

    private void AutoLoginUpdate()
    {
        
        if (DPCommunicationManager.inst.ResponseAttributes["status"] == "200")
        {
            if(DPCommunicationManager.inst.ResponseAttributes["isPremium"] == "true")
            {
                isPremium = true;
                // The engine premium flag is only ever set to true here; a false reply leaves it
                // unchanged.
                Managers.AUM.SetEnginePremium(true);
            }else
            {
                isPremium = false;
            }
            Singleton<DPBaseUser>.Instance.IsLoggedIn = true;
        }
        else
        {
            // A failed reply falls back to the locally stored premium flag instead of false.
            isPremium = Singleton<DPBaseUser>.Instance.IsLocalPremium;
            Singleton<DPBaseUser>.Instance.IsLoggedIn = false;
        }

        UpdatePlayerPrefs();
    }

    public void Logout()
    {

        // Does nothing when not logged in, so no LogoutEvent is sent and prefs are left unchanged.
        if (Singleton<DPBaseUser>.Instance.IsLoggedIn == false)
            return;

        userID = "";
        sessionID = "";
        email = "";
        isPremium = false;
        
        Singleton<DPBaseUser>.Instance.IsLoggedIn = false;
        
        Managers.SVM.premiumStatusText.gameObject.SetActive(false);
        Managers.SVM.goPremiumButton.gameObject.SetActive(false);
        Managers.SVM.loginButton.gameObject.SetActive(true);

        LogoutEvent newEvent = new LogoutEvent();
        newEvent.SendEvent();

        UpdatePlayerPrefs();
    }

    /// <summary>
    /// IsPremium is the OR of store and account premium, e.g. store true and account false gives
    /// true. checkIfGearPremium reads that new value, so it must run after the assignment.
    /// </summary>
    private void UpdatePlayerPrefs()
    {
        Singleton<DPBaseUser>.Instance.UserID = userID;
        Singleton<DPBaseUser>.Instance.SessionID = sessionID;
        Singleton<DPBaseUser>.Instance.Email = email;
        Debug.Log("DPBaseUser.Instance.IsStorePremium = " + Singleton<DPBaseUser>.Instance.IsStorePremium);
        Singleton<DPBaseUser>.Instance.IsPremium = Singleton<DPBaseUser>.Instance.IsStorePremium || isPremium;
        Singleton<DPBaseUser>.Instance.UUID = UUID;

        PlayerPrefs.Save();

        Managers.BSM.checkIfGearPremium();
        Managers.CHM.resetChainScrollableAreaContentParent();

        // The preset index comes from PlayerPrefs; Unity's GetInt returns 0 when the key is
        // missing.
        int lastIndex = PlayerPrefs.GetInt("last_used_quick_preset");
        Managers.PRE.initPreset(lastIndex);

    }


    /// <summary>
    /// When logged out this returns at once and leaves LoginButton as it is.
    /// </summary>
    public void HideLoginButtonAndSetPremiumView()
    {
        if (Singleton<DPBaseUser>.Instance.IsLoggedIn == false)
            return;

        LoginButton.SetActive(false);

        Managers.SVM.premiumStatusText.gameObject.SetActive(Singleton<DPBaseUser>.Instance.IsPremium);
        Managers.SVM.goPremiumButton.SetActive(!Singleton<DPBaseUser>.Instance.IsPremium);
    }



}
