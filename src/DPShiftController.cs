/*
 * Up and down buttons step an integer ShiftValue within minShiftValue..maxShiftValue. Each press
 * flashes that button's background, raises eventOnChangeValue, rewrites the shift text and saves
 * the preset. A second text shows a mix knob value set from outside.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using TMPro;
using UnityEngine;

public class DPShiftController : BaseProcessorController
{
    
    public int minShiftValue;
    public int maxShiftValue;

    private int _shiftValue;
    
    public int ShiftValue {
        get { return _shiftValue;}
        set { _shiftValue = value; }
    }

    public SpriteRenderer upActiveSprite;
    public SpriteRenderer downActiveSprite;

    public TextMeshPro tmShiftValue;
    public TextMeshPro tmMixKnobValue;
    
    public event Action<int> eventOnChangeValue;

    public void OnShiftUp()
    {
        setActiveBGStatusOfButtons(upActiveSprite);
        
        // The increment goes through the property before clamping, so with a max of 12 the value
        // becomes 13 and is clamped back to 12, and the event below still fires with 12.
        ShiftValue = Mathf.Clamp(++ShiftValue, minShiftValue, maxShiftValue);
        // Invoked without a null check, so a listener must be attached before the first press.
        eventOnChangeValue(ShiftValue);
        setValueToShiftUI(ShiftValue);
		SaveCurrentPreset ();
    }

    public void ONShiftDown()
    {
        setActiveBGStatusOfButtons(downActiveSprite);
        
        ShiftValue = Mathf.Clamp(--ShiftValue, minShiftValue, maxShiftValue);
        eventOnChangeValue(ShiftValue);
        setValueToShiftUI(ShiftValue);
		SaveCurrentPreset ();
	}

    public void setValueToShiftUI(int val) {
        setShiftValueToUIText(val.ToString());
    }

    public void setMixKnobValueUI(float val) {
        // Floors before formatting, so 42.7 shows as "42".
        setMixKnobValueToUIText(Mathf.Floor(val).ToString());
    }

    public void setShiftValueToUIText(String value){
        tmShiftValue.text = value;        
    }

    public void setMixKnobValueToUIText(String value){
        tmMixKnobValue.text = value;
    }

    private void setActiveBGStatusOfButtons(SpriteRenderer activeBGSprite)
    {
        // Fades the sprite to the active colour over 0.3 seconds, then back to passive over 0.1
        // seconds.
        Sequence sequence = DOTween.Sequence();
        Tweener toActiveTween = activeBGSprite.DOColor(Managers.COLORS.UI_PROCESSOR_BTN_ACTIVE_BG_COLOR, 0.3f);
        Tweener toPassiveTween = activeBGSprite.DOColor(Managers.COLORS.UI_PROCESSOR_BTN_PASSIVE_BG_COLOR, 0.1f);
        sequence.Append(toActiveTween).Append(toPassiveTween).SetEase(Ease.Linear);           
    }
}
