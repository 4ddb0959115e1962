/*
 * Drives a looper button through Reset, RecordStart, RecordStop, Play and Stop, showing one sprite
 * per state and reporting changes through eventSwitchState. Only one sprite in ListOfStateSprites
 * is active at a time, tracked in recentBtnStateSprite, so Start must run before
 * setStateOfSprites. Entering Play first runs a countdown and sends the state only when it reaches
 * "Go!"; other states are sent at once. Reset returns to the first sprite and raises
 * eventResetBtnClick.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class DPStateSwitchController : BaseProcessorController
{
    public List<SpriteRenderer> ListOfStateSprites;
    public SpriteRenderer recentBtnStateSprite;
    public eLooperStates currentLooperState;
    
    /// <summary>
    /// Set by the first record press and cleared by reset; together with the Reset state it decides
    /// whether a press starts recording.
    /// </summary>
    public bool _hasLoopAlready;
    public bool HasLoopAlready
    {
        get => _hasLoopAlready;
        set => _hasLoopAlready = value;
    }


    public event Action<int> eventSwitchState;
    public event Action eventResetBtnClick;
    public TextMeshPro counterText;
    public SpriteRenderer counterBG;


    private void Start()
    {
        //set First State
        if (ListOfStateSprites.Count > 0)
        {
            ListOfStateSprites[0].gameObject.SetActive(true);
            recentBtnStateSprite = ListOfStateSprites[0];
        }
    }

    private void Update()
    {
    }

    public void changeLooperStateWithEnum(int stateIndex)
    {
        eventSwitchState?.Invoke(stateIndex);
    }

    /// <summary>
    /// Index must be within ListOfStateSprites. Sprite 0 is shown for Reset, RecordStop and Stop, 1
    /// for RecordStart and 2 for Play.
    /// </summary>
    public void setStateOfSprites(int index)
    {
        recentBtnStateSprite.gameObject.SetActive(false);
        ListOfStateSprites[index].gameObject.SetActive(true);
        recentBtnStateSprite = ListOfStateSprites[index];
    }


    public void onResetClicked()
    {
        currentLooperState = eLooperStates.Reset;
        HasLoopAlready = false;
        setStateOfSprites(0);
        eventResetBtnClick.Invoke();
    }

    public void onStateSwitchButtonClicked()
    {
        // A press after reset starts recording. Otherwise states cycle RecordStart, RecordStop,
        // Play, Stop, Play. Reset with a loop already recorded matches no case and stays
        // unchanged.
        if (!HasLoopAlready && currentLooperState == eLooperStates.Reset)
        {
            currentLooperState = eLooperStates.RecordStart;
            setStateOfSprites(1);
            HasLoopAlready = true;
        }
        else
        {
            switch (currentLooperState)
            {
                case eLooperStates.RecordStart:
                    currentLooperState = eLooperStates.RecordStop;
                    setStateOfSprites(0);
                    break;
                case eLooperStates.RecordStop:
                case eLooperStates.Stop:
                    currentLooperState = eLooperStates.Play;
                    setStateOfSprites(2);
                    break;
                case eLooperStates.Play:
                    currentLooperState = eLooperStates.Stop;
                    setStateOfSprites(0);
                    break;
            }
        }

        // Play waits for the countdown; every other state, including an unchanged one, is reported
        // immediately.
        if (currentLooperState == eLooperStates.Play)
        {
            startLoopAnimation((int) currentLooperState);
        }
        else
        {
            changeLooperStateWithEnum((int) currentLooperState);
        }
    }

    /// <summary>
    /// The sequence lasts about 3.8 s (0.1 + 4 × 0.9 + 0.1). The looper state is sent when the
    /// label switches to "Go!", about 2.9 s in, unless a press has changed the state since.
    /// </summary>
    public void startLoopAnimation(int looperState)
    {
        counterBG.gameObject.SetActive(true);
        counterText.gameObject.SetActive(true);
        Sequence seq = DOTween.Sequence();

        Tweener fadeInBG = counterBG.DOFade(0.25f, 0.1f);
        Tweener fadeOutBG = counterBG.DOFade(0, 0.1f);

        // Each count tween fades the label in over 0.9 s. A separate 0.1 s fade-out then runs
        // outside the sequence and swaps in the next label when it ends.
        Tweener tweener_3_count = counterText.DOFade(1, .9f)
            .OnComplete(() =>
            {
                counterText.DOFade(0, 0.1f)
                    .OnComplete(() =>
                    {
                        counterText.text = "2";
                    });
            });   
        Tweener tweener_2_count = counterText.DOFade(1, .9f)
            .OnComplete(() =>
            {
                counterText.DOFade(0, 0.1f)
                    .OnComplete(() =>
                    {
                        counterText.text = "1";
                    });
            });    
        Tweener tweener_1_count = counterText.DOFade(1, .9f)
            .OnComplete(() =>
            {
                counterText.DOFade(0, 0.1f)
                    .OnComplete(() =>
                    {
                        counterText.text = "Go!";
                        // A press during the countdown changes currentLooperState, which stops
                        // Play being sent here.
                        if (currentLooperState == (eLooperStates) looperState)
                            changeLooperStateWithEnum(looperState);
                    });
            });
        Tweener tweener_go = counterText.DOFade(1, .9f)
            .OnComplete(() =>
            {
                counterText.DOFade(0, 0.1f);
            });

        seq.Append(fadeInBG)
            .Append(tweener_3_count)
            .Append(tweener_2_count)
            .Append(tweener_1_count)
            .Append(tweener_go)
            .Append(fadeOutBG)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                // Puts the label back to "3" so the next countdown starts from it.
                counterText.text = "3";
                counterText.gameObject.SetActive(false);
                counterBG.gameObject.SetActive(false);
            });
    }
}
