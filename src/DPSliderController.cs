/*
 * Turns vertical mouse drags on a handle into a slider value and mirrors it on a clipped progress
 * bar. normalizeValue linearly maps between the handle's local Y range, the MinValue to MaxValue
 * range and the bar's scale range. Pressing records the handle-to-pointer offset and highlights
 * the background. Dragging moves the clamped handle, updates the bar and raises eventOnChangeValue
 * only when the value differs. Releasing restores the background and saves the preset.
 */
using System;
using _UnityCS;
using DG.Tweening;
using UnityEngine;

public class DPSliderController : BaseProcessorController
{
    public Transform handle;

    public float MinValue = 0f;
    public float MaxValue = 100f;
    public float RangeStart = 0f;
    public float RangeEnd = 100f;

    private float firstPos;
    private float t = 0;
    private float speed = 1.1f;

    public float oldValue;

    public bool isDown = false;

    private float diff;
    private Vector3 ScreenPos;

    public float handleYMinValue = 0f;
    public float handleYMaxValue = 2.45f;

    public float progressBarMin = 0;
    public float progressBarMax = 50;

    public tk2dClippedSprite progressBarHighlight;

    public event Action<int, float> eventOnChangeValue;

    private void Start()
    {
    }

    /// <summary>
    /// Positions the UI from a value without raising eventOnChangeValue. With the defaults, 50
    /// gives a bar scale of 25 and a handle Y of 1.225.
    /// </summary>
    public void setValueToSliderUI(float sliderValue)
    {
        var sliderUIValue = normalizeValue(sliderValue, MinValue, MaxValue, progressBarMin, progressBarMax);
        setProgressBarHighlightScale(sliderUIValue);

        var handleUIPosValue =
            normalizeValue(sliderValue, MinValue, MaxValue, handleYMinValue, handleYMaxValue);
        handle._SetLocalPosY(handleUIPosValue);
    }

    public void setProgressBarHighlightScale(float value)
    {
        progressBarHighlight.scale = new Vector3(value, progressBarHighlight.scale.y, progressBarHighlight.scale.z);
    }

    private void OnMouseDown()
    {
        isDown = true;
        if (!isDown)
            return;
        ScreenPos = DPChainManager.inst.UICam.ScreenToWorldPoint(Input.mousePosition);
        setActiveBGStatus(isDown);
        // Keeping this offset stops the handle jumping to the pointer on the first drag frame.
        diff = handle.localPosition.y - ScreenPos.y;
    }

    private void OnMouseDrag()
    {
        if (!isDown)
            return;

        ScreenPos = DPChainManager.inst.UICam.ScreenToWorldPoint(Input.mousePosition);

        handle._SetLocalPosY(Mathf.Clamp(ScreenPos.y + diff, handleYMinValue, handleYMaxValue));

        var localPosition = handle.localPosition.y;
        var nV = normalizeValue(localPosition, handleYMinValue, handleYMaxValue, MinValue, MaxValue);
        var sliderUIValue =
            normalizeValue(localPosition, handleYMinValue, handleYMaxValue, progressBarMin, progressBarMax);
        setProgressBarHighlightScale(sliderUIValue);
        oldValue = Value;
        if (nV != oldValue)
        {
            Value = nV;
            eventOnChangeValue?.Invoke(controllerEnumIndex, Value);
        }
    }

    private void OnMouseUp()
    {
        isDown = false;
        setActiveBGStatus(isDown);
        SaveCurrentPreset();
    }

    /// <summary>
    /// Linear remap: 1.225 in 0 to 2.45 mapped onto 0 to 100 gives 50. Inputs outside the source
    /// range extrapolate, and equal valmin and valmax give an infinite or NaN float.
    /// </summary>
    private float normalizeValue(float val, float valmin, float valmax, float min, float max)
    {
        float result = (((val - valmin) / (valmax - valmin)) * (max - min)) + min;
        return result;
    }


    private void setActiveBGStatus(bool isControllerActive)
    {
        if (isControllerActive)
        {
            activeBgSpriteRenderer.DOColor(Managers.COLORS.UI_PROCESSOR_BTN_ACTIVE_BG_COLOR, 0.2f).SetEase(Ease.Linear);
        }
        else
        {
            activeBgSpriteRenderer.DOColor(Managers.COLORS.UI_PROCESSOR_BTN_PASSIVE_BG_COLOR, 0.2f).SetEase(Ease.Linear);
        }
    }
}
