/*
 * Classifies a press on a preset as a click or a hold. Each drag frame with the left button down
 * adds to a timer, and passing waitTime (2 s) switches CurrentTouchBehaviour to Hold.
 * OnTriggerPreset resets to Click, clears the timer and hands the item to the preset manager.
 */
using UnityEngine;

public class QuickPresetController : Singleton<QuickPresetController>
{
    float downTime = 0.0f;
    public eTouchPresetBehaviour CurrentTouchBehaviour;
    private bool isHoldDownHandled;
    private tk2dUIItem _item;
    private bool isTouchBegin;

    public void OnTriggerPreset(tk2dUIItem item)
    {
        CurrentTouchBehaviour = eTouchPresetBehaviour.Click;
        timer = 0;
        _item = item;
        Managers.PRE.onTriggerPreset(item);
    }

    public bool isPresetButtonTouchedToSave()
    {
        return true;
    }

    public void checkIsLongClick()
    {
        if (Input.GetMouseButton(0))
        {
            timer += Time.deltaTime;
            if (timer > waitTime)
            {
                timer = 0;
                CurrentTouchBehaviour = eTouchPresetBehaviour.Hold;
                isHoldDownHandled = true;
            }
            else
            {
                isHoldDownHandled = false;
                CurrentTouchBehaviour = eTouchPresetBehaviour.Click;
            }
        }
    }

    private void OnMouseDrag()
    {
        checkIsLongClick();
    }

    private float waitTime = 2;
    /// <summary>
    /// Static, so this timer is shared by all instances.
    /// </summary>
    private static float timer = 0;
}
