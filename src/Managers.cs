/// <summary>
/// Scene-wide access to the managers. Each manager registers itself here in its own Awake, so a
/// field stays null until that manager has awoken, and a later instance replaces an earlier one.
/// </summary>
public static class Managers
{
    public static DPAudioManager            AUM;
    public static DPPresetManager           PRE;
    public static DPChainManager            CHM;
    public static DPBackstageManager        BSM;
    public static DPUIColors                COLORS;
    public static DPManager                 DPM;
    public static DPViewManager             DVM;
    public static DPSettingsManager         SETT;
    public static DPUISideViewManager       SVM;
    public static DPHowToConnectManager     HOWTOCONM;
    public static VirtualGuitaristManager   VGM;
    public static DPAppMenuManager          DAMP;
    public static DPAnchorManager           ANCM;
    public static DPAboutUsManager          ABUS;
    public static DPGearManager             GEAR;
}
