/*
 * Registers itself in Awake as the shared about-us instance, and in Start shows the version string
 * it reads from Managers.DPM. Each social or website button click passes a fixed address to
 * DPUtils.inst.OpenURL, and closing slides the window away with a tween.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class DPAboutUsManager : MonoBehaviour
{
    public static DPAboutUsManager inst;
    public GameObject aboutUsViewWindow;

    public TextMeshPro version;

    void Start()
    {
        SetVersion();
    }

    void Awake()
    {
        // Both the static field and Managers.ABUS point at this component, so other code can reach
        // it through either one.
        inst = this;
        Managers.ABUS = inst;
    }
    public void OnInstagramClicked()
    {
        DPUtils.inst.OpenURL("https://www.instagram.com/exampleapp");
    }
    public void OnYouTubeClicked()
    {
        DPUtils.inst.OpenURL("https://www.youtube.com/c/exampleapp");
    }

    public void OnTwitterClicked()
    {
        DPUtils.inst.OpenURL("https://www.twitter.com/exampleapp");
    }

    public void OnFacebookClicked()
    {
        DPUtils.inst.OpenURL("https://www.facebook.com/groups/exampleapp/");
    }

    public void OnFacebookCommunityClicked()
    {
        DPUtils.inst.OpenURL("https://www.facebook.com/exampleappsoft");
    }
    
    

    public void OnWebsiteClicked()
    {
        DPUtils.inst.OpenURL("https://www.app.example");
    }
    void SetVersion()
    {
        version.text = Managers.DPM.windowsVersion;
    }

    public void OnCloseView()
    {
        // Tweens the window to local Y -60 over 0.3 seconds with an out-sine ease; the window
        // stays active and only moves out of place.
        inst.aboutUsViewWindow.transform.DOLocalMoveY(-60f, 0.3f).SetEase(Ease.OutSine);
    }
}
