using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Gradient = UnityEngine.UI.Extensions.Gradient;

public class OnboardingViewController : MonoBehaviour
{
    public GameObject introView;
    public GameObject mainOnboardingView;
    public GameObject pager;
    public GameObject getStartedButton;
    public GameObject imReadyButton;
    
    public ScrollSnap scrollSnap;

    public Button[] answerButtons;
    public Toggle[] genreButtons;

    public Camera mainCamera;


    void Awake()
    {
        getStartedButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            SwitchToPager();
        });
        imReadyButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            HideOnboarding();
        });
        foreach (var button in answerButtons)
        {
            button.GetComponent<Button>().onClick.AddListener(() =>
            {
                AnswerSelected();
            });
        }

        foreach (var genreButton in genreButtons)
        {
            genreButton.onValueChanged.AddListener(delegate(bool arg0)
            {
                // Each lambda captures its own genreButton, since foreach gives a fresh variable
                // per iteration.
                if (genreButton.isOn)
                {
                    // Turning on sets only Vertex1 to black; turning off sets Vertex1 to magenta
                    // and Vertex2 to blue.
                    genreButton.GetComponent<Gradient>().Vertex1 = Color.black;
                }
                else
                {
                    genreButton.GetComponent<Gradient>().Vertex1 = Color.magenta;
                    genreButton.GetComponent<Gradient>().Vertex2 = Color.blue;
                }
                
            });
        }
    }

    

    private void AnswerSelected()
    {
        scrollSnap.NextScreen();
    }

    private void HideOnboarding()
    {
        mainCamera.transform.position = new Vector3(0,0,-100);
        mainOnboardingView.SetActive(false);
        if (!Singleton<DPBaseUser>.Instance.IsPremium)
        {
            DPBackstageManager.Inst.openInAppPurchase();
        }
        // The audio library is initialised here, after the purchase view has been requested.
        Managers.AUM.InitLibrary();
    }

    private void SwitchToPager()
    {
        pager.SetActive(true);
        introView.SetActive(false);
    }
}
