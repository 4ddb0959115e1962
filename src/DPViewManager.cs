/*
 * Central view controller. Awake registers it as Managers.DVM and fixes the frame rate at 30, and
 * Start sets a 1080 by 600 windowed resolution. It toggles the how-to-connect panel through
 * Managers.HOWTOCONM. It activates the window for each listed view state and remembers it as the
 * active one. It also clones the popup prefab into a list, placing each clone 10 units further
 * along negative z.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class DPViewManager : MonoBehaviour {
    public static DPViewManager inst;
    public GameObject            backstageViewWindowGo;
    public GameObject            activeViewReferenceGo;
    public GameObject            howToConnectView;
    /// <summary>
    /// Flipped by every call to OpenHowToConnectView.
    /// </summary>
    public bool                  isHowToConnectOpen;
    public DPPopup               popup;

    public List<GameObject> popupsList;
    /// <summary>
    /// Starts at 1 and is incremented before use, so the first clone's z offset is -20 and the
    /// second's is -30.
    /// </summary>
    int _popupCount = 1;

    const int _fixedFrameRate = 30;

    void Awake() {
        inst = this;
        Managers.DVM = this;
        Application.targetFrameRate       = _fixedFrameRate;
        // An interval of 1 renders every frame.
        OnDemandRendering.renderFrameInterval = 1;
    }

    void Start() {
        setWindowSizeByResolution();
    }

    public void OpenHowToConnectView() {
        // Opening slides the main view to 0 and activates the panel. Closing slides it to
        // closedViewPosition but leaves howToConnectView active.
        if (!isHowToConnectOpen) {
            Managers.HOWTOCONM.toggleViewVisibility(Managers.HOWTOCONM.howToConnectMainView, 0);
            isHowToConnectOpen = true;
            Managers.HOWTOCONM.resizableHelper.SetActive(true);
            howToConnectView.SetActive(isHowToConnectOpen);
        } else {
            Managers.HOWTOCONM.toggleViewVisibility(Managers.HOWTOCONM.howToConnectMainView, Managers.HOWTOCONM.closedViewPosition);
            isHowToConnectOpen = false;
        }
    }

    public void OpenView(eViewState viewState, GameObject viewWindow) {
        switch (viewState) {
            case eViewState.NONE: {
                // NONE hides the remembered active view without clearing the reference.
                setState(activeViewReferenceGo, false);
                break;
            }
            case eViewState.BackstageView:
            case eViewState.AcousticGuitar:
            case eViewState.ClassicGuitar:
            case eViewState.ElectricBass:
            case eViewState.ElectricGuitar:
            case eViewState.FuzzFactory:
            case eViewState.IndependentCab:
            case eViewState.VocalIntegrator:
            case eViewState.ClassicBass:
            case eViewState.AcousticBass:
            case eViewState.DrumKit:
            case eViewState.VirtualGuitarist:
            case eViewState.TempoFactory: {
                // The previous active window is left as it is here; only NONE or an unlisted state
                // hides it.
                setState(viewWindow, true);
                activeViewReferenceGo = viewWindow;
                break;
            }
            default: {
                setState(activeViewReferenceGo, false);
                break;
            }
        }
    }

    void setState(GameObject viewGo, bool isActive) {
        // A null viewGo throws, so NONE needs activeViewReferenceGo to be set, either in the
        // Inspector or by an earlier OpenView.
        viewGo.SetActive(isActive);
    }

    void setWindowSizeByResolution() {
        setResolution();
    }

    void setResolution() {
        Screen.SetResolution(1080, 600, false);
    }

    void setResolutionForMac() {
        int width   = Screen.currentResolution.width;
        int height  = Screen.currentResolution.height;
        int edge    = width + height;
        int divider = 2;
        
        // When width plus height exceeds 3999, the resolution is halved. For example, 3840x2160
        // sums to 6000 and becomes 1920x1080, and 2560x1440 sums to 4000 and becomes 1280x720.
        // Smaller screens get 1080x600.
        if (edge > 3999) {
            Screen.SetResolution(width / divider, height / divider, false);
        } else {
            setResolution();
        }
    }
    
    public void CreatePopup() {
        // Clones the popup held by Managers.DVM, which Awake sets to this instance.
        GameObject newPopup = Instantiate(Managers.DVM.popup.gameObject, Vector3.zero, Quaternion.identity);
        Vector3    pos      = newPopup.transform.position;
        _popupCount++;
        popupsList.Add(newPopup);
        // The clone is created at the origin, so pos.z is 0 and the final z is the count times
        // -10.
        newPopup.transform.position = new Vector3(0, 0, _popupCount * -10 + pos.z);
    }
    public void DestroyPopup() {
        Destroy(popup);
    }
    
    public void DestroyAllPopups() {
        // Nothing to do when no popups have been created.
        if (popupsList.Count <= 0) {
            return;
        }
        foreach (var popup in popupsList) {
            Destroy(popup);
        }
    }
}
