using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// This class holds the product version information and the UI camera,
/// and shuts the native audio engine down when the application quits.
/// </summary>
public class DPManager : MonoBehaviour {


    public static DPManager     inst;

    public string               productVersion;
    public string               windowsVersion;
    public string               macVersion;

    public tk2dCamera           UICamera;

    void Awake() {
        inst                              = this;
        Managers.DPM                      = this;



    }

    // The remote config fetch and the store are started once the scene is up.
    void Start() {
        Singleton<RemoteConfigHelper>.Instance.InitRemoteConfig();
        Singleton<PurchaseHelper>.Instance.InitializePurchasing();
    }


    /// <summary>
    /// Order matters: the native library is torn down first and its failure is only logged, so
    /// presets are still saved and the close event is still sent.
    /// </summary>
    private void OnApplicationQuit() {
        try {
            Managers.AUM.DestroyNativeLibrary();
        }
        catch (System.Exception e) {
            DPUtils.inst.LogToCloud(e, "Occurred at" + this.ToString() + "line 23");
        }
        Managers.PRE.SavePresets();

        // send standalone closed
        if(Managers.AUM.IsPluginMode) {
            new PluginClosedEvent().SendEvent();
        } else {
            new StandaloneClosedEvent().SendEvent();
        }
        
        // The IPC connection is closed last, after the close event is sent.
        Managers.AUM.DestroyEngineIpcConnection();
    }




}
