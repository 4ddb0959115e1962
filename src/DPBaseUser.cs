using UnityEngine;

/**
 * class that stores per user data.
 */
public class DPBaseUser : Singleton<DPBaseUser>
{
    /// state
    private bool _isLoggedIn = false;
    /// <summary>
    /// Setting this also refreshes the login and premium view, but doesn't change IsPremium.
    /// </summary>
    private bool _isStorePremium = false; //users who bought Gear in App Store/Play Store, at the moment considered to have local licence, too
    private bool _isPremium = false; //premium as in "has local licence"

    /// <summary>
    /// Setting this also stores the local licence flag for the current UserID and refreshes the
    /// premium view.
    /// </summary>
    public bool IsPremium
    {
        get { return _isPremium; }
        set
        {
            _isPremium = value;
            // Written before the view refresh, so the view reads the new stored flag.
            IsLocalPremium = value;
            DPAuthenticationManager.inst.HideLoginButtonAndSetPremiumView();
        }
    }

    public bool IsStorePremium
    {
        get { return _isStorePremium; }
        set
        {
            _isStorePremium = value;
            DPAuthenticationManager.inst.HideLoginButtonAndSetPremiumView();
        }
    }

    public bool IsLocalPremium
    {
        // True only when the stored value is this UserID followed by "True", so a flag saved for
        // another user reads false.
        get { return SecurePlayerPrefsHelper.GetString("IsLocalPremium", "") == UserID + bool.TrueString; }
        // Set UserID first; a flag written before a user change no longer matches afterwards.
        set { SecurePlayerPrefsHelper.SetString("IsLocalPremium", UserID + value.ToString()); }
    }

    /// <summary>
    /// The setter refreshes the buttons and views and sends a login event only on true; logging out
    /// sends no event here.
    /// </summary>
    public bool IsLoggedIn
    {
        get { return _isLoggedIn; }
        set
        {
            _isLoggedIn = value;
            Managers.DAMP.UpdateLoginLogoutButtons();
            DPAuthenticationManager.inst.HideLoginButtonAndSetPremiumView();
            if(value)
                new LoginEvent().SendEvent();
        }
    }

    public string UserID
    {
        // Returns an empty string when nothing has been stored yet.
        get { return SecurePlayerPrefsHelper.GetString("UserID", ""); }
        set { SecurePlayerPrefsHelper.SetString("UserID",value); }
    }

    public string Email
    {
        get { return SecurePlayerPrefsHelper.GetString("Email", ""); }
        set { SecurePlayerPrefsHelper.SetString("Email",value); }
    }

    public string SessionID
    {
        get { return SecurePlayerPrefsHelper.GetString("SessionID", ""); }
        set { SecurePlayerPrefsHelper.SetString("SessionID",value); }
    }

    //device id given to the current device by the server, if given
    public string UUID
    {
        get { return SecurePlayerPrefsHelper.GetString("UUID", ""); }
        set { SecurePlayerPrefsHelper.SetString("UUID",value); }
    }
}
