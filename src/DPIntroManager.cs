/*
 * Plays the opening animation when the scene starts. A DOTween sequence fades the background,
 * tints each listed sprite in turn and then the logo, and afterwards the intro group shrinks and
 * is hidden. At that point a PlayerPrefs flag decides whether the onboarding view is shown, which
 * happens once and never in plugin mode, and the main camera is moved to match.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Linq;

public class DPIntroManager : DPMonoBehaviour
{
    public static DPIntroManager inst;
    public List<SpriteRenderer> DpIntroManSpriteRenderers;
    public SpriteRenderer IntroBG, introLogo;
    public GameObject parentOfIntroObjects, onboardingView;
    public Camera mainCamera;
    private readonly string _onboardingPrefKey = "is_onboarding_shown";
    public float durationOfSteps;
    /// <summary>
    /// True from the start of the sequence until its OnComplete runs.
    /// </summary>
    private bool isShowingIntro;
    private int isOnboardingShown;

    #region UNITY EVENTS
    void Awake ()
    {
        inst = this;
    }

    void Start()
    {
        StartOpeningAnimation();
    }
    void Update()
    {
        if (isShowingIntro) { }
    }
    #endregion

    void StartOpeningAnimation()
    {
        isShowingIntro  = true;

        var sequence    = DOTween.Sequence()
                        .OnStepComplete(() => {
                        });


        Tweener  bgTween  = IntroBG.DOColor(Managers.COLORS.UI_BACKGROUND_MAIN, 0.2f);

        sequence.Append(bgTween);


        for (var i = 0; i < DpIntroManSpriteRenderers.Count; i++)
        {
            // Only the last renderer ends orange: with four renderers, indices 0 to 2 turn soft
            // white and index 3 turns orange. Appended tweens run one after another, each taking
            // durationOfSteps.
            Color onCompleteColor = (i == (DpIntroManSpriteRenderers.Count-1) ? Managers.COLORS.UI_BRIGHT_ORANGE : Managers.COLORS.UI_SOFT_WHITE);
            Tweener spriteTween = DpIntroManSpriteRenderers[i].DOColor(onCompleteColor, durationOfSteps).SetDelay(0.01f);

            sequence.Append(spriteTween);
        }

        Tweener logoTween = introLogo.DOColor(Managers.COLORS.UI_SOFT_WHITE, 0.2f);
        sequence.Append(logoTween);

        sequence.OnComplete(() => {
            isShowingIntro = false;
            resetAnimationObjectsToDefault();
        });
    }

    private void resetAnimationObjectsToDefault()
    {
        // The shrink to 0.4 scale waits 0.4 seconds and takes 0.2. Only when it finishes is the
        // group hidden and the onboarding decision made.
        parentOfIntroObjects.transform.DOScale(0.4f, 0.2f).SetEase(Ease.InOutSine).SetDelay(0.4f).OnComplete(() => {

            isOnboardingShown = PlayerPrefs.GetInt(_onboardingPrefKey);
            parentOfIntroObjects.SetActive(false);

            isOnboardingShown = PlayerPrefs.GetInt(_onboardingPrefKey);
            print("is_vst" + Managers.AUM.IsPluginMode);
            print("is_onboarding_shown" + isOnboardingShown);
            // GetInt returns 0 for a missing key, so onboarding shows on the first run, and
            // storing 1 and saving keeps it from showing again. Plugin mode skips it without
            // storing the flag.
            if (isOnboardingShown != 1 && !Managers.AUM.IsPluginMode)
            {
                onboardingView.SetActive(true);
                print("**** Onboarding should be visible now.****");

                PlayerPrefs.SetInt(_onboardingPrefKey, 1);
                PlayerPrefs.Save();

                // The camera's z differs between the two branches: 2 while onboarding is showing,
                // -100 otherwise.
                mainCamera.transform.position = new Vector3(0,0,2);
            } else
            {
                mainCamera.transform.position = new Vector3(0,0,-100);
            }

        });





    }
}
