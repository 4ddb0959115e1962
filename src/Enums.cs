/// <summary>
/// Views DPViewManager.OpenView can be asked for. Only BackstageView and the gear views from
/// AcousticGuitar on are opened; NONE and MainView hide the active view.
/// </summary>
public enum eViewState
{
    NONE,
    MainView,
    BackstageView,
    AcousticGuitar,
    ClassicGuitar,
    ElectricBass,
    ElectricGuitar,
    FuzzFactory,
    IndependentCab,
    VocalIntegrator,
    ClassicBass,
    AcousticBass,
    DrumKit,
    VirtualGuitarist,
    TempoFactory
}

/// <summary>
/// Backstage sections, top to bottom. The value is the index into the section text and button
/// lists, so the order must follow the scroll layout.
/// </summary>
public enum eBackstageSection
{
    Amplifiers,
    Cabinets,
    Distortion,
    Reverb,
    DelayEcho,
    Modulation,
    Equalizer,
    Dynamics,
    Pitch,
    Looper
}

/// <summary>
/// How-to-connect sub views; a close button's IndexID is cast to this.
/// </summary>
public enum eHowToConnectViews
{
    audioOutput,
    usbConnector,
    analogConnector
}

/// <summary>
/// Looper states, sent to the engine as their int. Reset must stay 0: the reset path sends a
/// literal 0.
/// </summary>
public enum eLooperStates
{
    Reset = 0,
    RecordStart,
    RecordStop,
    Stop,
    Play
}

/// <summary>
/// Device families the anchors are laid out for.
/// </summary>
public enum eDeviceType
{
    Mac,
    Ipad,
    IOS,
    Android,
    Windows
}

/// <summary>
/// Which level bar an IO value belongs to.
/// </summary>
public enum eIOType
{
    INPUT,
    OUTPUT
}

/// <summary>
/// Look of a chain node; Normal is the resting state.
/// </summary>
public enum eNodeBaseStates
{
    Normal,
    Active,
    Selected
}

/// <summary>
/// Drag direction of a chain node; None (the default) means no direction has been detected yet.
/// </summary>
public enum eNodeMoveDirection
{
    None,
    Left,
    Right
}

/// <summary>
/// Orientation of a DPScrollbar.
/// </summary>
public enum eScrollbarAxes
{
    YAxis,
    XAxis
}

/// <summary>
/// How a quick preset button was touched.
/// </summary>
public enum eTouchPresetBehaviour
{
    Click,
    Hold
}

/// <summary>
/// Kind of a processor control. No kind is read by the code yet.
/// </summary>
public enum eControllerType
{
}

/// <summary>
/// Backstage animation event kind. No kind is read by the code yet.
/// </summary>
public enum eAnimationEventType
{
}
