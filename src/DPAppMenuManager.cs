/*
 * Builds a native window menu at Start through a DLL. The Account menu is always added, the
 * Settings menu is added only outside plugin mode, the plugin-mode flag is then passed to the DLL,
 * and the Help menu comes last. Each item pairs a menu path with a managed callback that opens an
 * in-app screen or URL, restores purchases, or logs out. The report button is looked up before the
 * menus are built because the Help item invokes its click. UpdateLoginLogoutButtons enables Login,
 * Register and Logout to match the user's login state.
 */
using System.Runtime.InteropServices;
using _UnityCS;
using UnityEngine;
using UnityEngine.UI;

public class DPAppMenuManager : MonoBehaviour
{
    private const string _helpMenuText = "Help";
    private const string _accountMenuText = "Account";
    private const string _settingsMenuText = "Settings";
    /// <summary>
    /// Name of the native library that every DllImport in this class binds to.
    /// </summary>
    private const string _appMenuDLL = "WinAppMenuJaldevel";
    private static Button _userReportingButton;
    /// <summary>
    /// Signature of the managed callbacks given to the native menu; P/Invoke marshals each one as a
    /// function pointer.
    /// </summary>
    private delegate void CallbackFunc();
    // The native menu keeps only a pointer to each callback, so the delegates are kept alive here.
    private static readonly System.Collections.Generic.List<CallbackFunc> _menuCallbacks = new System.Collections.Generic.List<CallbackFunc>();

    [DllImport(_appMenuDLL, EntryPoint = "AddMenuItemUnderMenuHierarchy")]
    private static extern void AddNativeMenuItem(string menuTitlesHierarchy, string menuItemTitle, CallbackFunc func);
    /// <summary>
    /// Every item should be added through this wrapper rather than through AddNativeMenuItem
    /// directly. The list grows by one entry per call and is never cleared here.
    /// </summary>
    private static void AddMenuItemUnderMenuHierarchy(string menuTitlesHierarchy, string menuItemTitle, CallbackFunc func)
    {
        _menuCallbacks.Add(func);
        AddNativeMenuItem(menuTitlesHierarchy, menuItemTitle, func);
    }
    [DllImport(_appMenuDLL)]
    private static extern void setEnabledMenuItem(string menuTitlesHierarchy, string menuItemTitle, bool state);
    [DllImport(_appMenuDLL)]
    private static extern void setVST(bool _isVST);

    void Awake()
    {
        Managers.DAMP = this;
    }

    private void Start()
    {
        // This must run first: OpenUserReportingPopup uses the stored button, and that button must
        // be active in the scene at Start for GameObject.Find to locate it.
        InitUserReportingButton();
        InitMenus();
    }

    public void InitMenus()
    {
        InitAccountMenu();
        // In plugin mode the Settings menu is left out, and setVST then tells the native side
        // which mode is in use.
        if (!Managers.AUM.IsPluginMode)
        {
            InitSettingsMenu();
        }
        setVST(Managers.AUM.IsPluginMode);
        InitHelpMenu();
    }

    private void InitAccountMenu()
    {
        AddMenuItemUnderMenuHierarchy(_accountMenuText, "Login", OpenLoginScreen);
        AddMenuItemUnderMenuHierarchy(_accountMenuText, "Register", OpenRegisterScreen);
        AddMenuItemUnderMenuHierarchy(_accountMenuText, "Reset Password", () =>
        {
            DPUtils.inst.OpenURL("https://account.app.example/forgot-password");
        });
        // The item title is the same as the menu name, which gives an Account > Account entry.
        AddMenuItemUnderMenuHierarchy(_accountMenuText, _accountMenuText, () =>
        {
            DPUtils.inst.OpenURL("https://account.app.example");
        });
        AddMenuItemUnderMenuHierarchy(_accountMenuText, "Restore Purchase", () =>
        {
            Singleton<PurchaseHelper>.Instance.RestorePurchases(true);
        });
        AddMenuItemUnderMenuHierarchy(_accountMenuText, "Logout", () =>
        {
            DPAuthenticationManager.inst.Logout();
        });
        // Logout starts disabled until UpdateLoginLogoutButtons reflects an actual login.
        setEnabledMenuItem(_accountMenuText, "Logout", false);
    }


    public static void OpenLoginScreen()
    {
        LoginManager.inst.OpenLoginScreen();
    }

    private static void OpenRegisterScreen()
    {
        // Shows the register window and hides the login window before focusing the first register
        // field.
        LoginManager.inst.RegisterViewWindow.SetActive(true);
        LoginManager.inst.LoginViewWindow.SetActive(false);
        RegisterManager.inst.selectFirstField();
    }

    private void InitSettingsMenu()
    {
        AddMenuItemUnderMenuHierarchy(_settingsMenuText, "Audio Settings", OpenSettingsScreen);
    }
    public static void OpenSettingsScreen()
    {
        Debug.Log("OpenSettingsScreen");
        Singleton<DPSettingsManager>.Instance.OnSettingsButtonClicked();
    }

    private void InitHelpMenu()
    {
        AddMenuItemUnderMenuHierarchy(_helpMenuText, "Send a Report", OpenUserReportingPopup);
        AddMenuItemUnderMenuHierarchy(_helpMenuText, "Terms of Services", () =>
        {
            DPUtils.inst.OpenURL("https://app.example/tos");
        });
        AddMenuItemUnderMenuHierarchy(_helpMenuText, "Privacy Policy", () =>
        {
            DPUtils.inst.OpenURL("https://app.example/privacy/");
        });
    }

    public void OpenNewReport()
    {
        OpenUserReportingPopup();
    }

    private static void OpenUserReportingPopup()
    {
        // Invokes the scene button's onClick, so the menu item and the button share one list of
        // handlers.
        _userReportingButton.onClick.Invoke();
    }

    public void UpdateLoginLogoutButtons()
    {
        // Logout is enabled exactly when the user is logged in, and Login and Register exactly
        // when they are not.
        setEnabledMenuItem(_accountMenuText, "Logout", Singleton<DPBaseUser>.Instance.IsLoggedIn);
        setEnabledMenuItem(_accountMenuText, "Login", !Singleton<DPBaseUser>.Instance.IsLoggedIn);
        setEnabledMenuItem(_accountMenuText, "Register", !Singleton<DPBaseUser>.Instance.IsLoggedIn);
    }

    private void InitUserReportingButton()
    {
        _userReportingButton = GameObject.Find("UserReportButton").GetComponent<Button>();
    }
}
