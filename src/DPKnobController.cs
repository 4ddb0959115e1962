/*
 * Turns mouse drags on a rotary knob into a value between RangeStart and RangeEnd. OnMouseDown
 * marks the knob active, fades in its background and points the handle at the pointer. Each
 * OnMouseDrag measures the pointer's angle around the handle, rotates the handle within MinAngle
 * and MaxAngle, converts the angle to a value in handleGesture and sends the audio chain to the
 * engine. A changed value is raised through eventOnChangeValue, tagged with controllerEnumIndex,
 * and OnMouseUp fades the background out and saves the preset. setValueToKnobUI runs the reverse
 * mapping so presets can position the handle without raising the event.
 */
using System;
using _UnityCS;
using DG.Tweening;
using UnityEngine;

public class DPKnobController : BaseProcessorController
{
    public float MinAngle = -130f;
    public float MaxAngle = 130f;
    public float RangeEnd = 100f;
    public float RangeStart;

    public Transform handle;
    
    private float firstPos;
    private float angle;
    private float speed = 1.1f;

    public float oldValue;
        
    private Camera cameraComp;

    public bool isFirstTouch;
    public float firstAngle;
    
    public event Action<int, float> eventOnChangeValue;

    // Use this for initialization
    void Start()
    {
        // Start must run before any mouse event, since the angle math converts screen positions
        // through this camera.
        cameraComp =  DPManager.inst.UICamera.GetComponent<Camera>();

		activeBgSpriteRenderer.color = Managers.COLORS.UI_PROCESSORCONTROLLERS_PASSIVE;
	}

    void OnMouseDrag()
    {
        if (!isActive) return;
        
        float rotationAngle = calculateRotationToFingerPosition();
		
        // speed amplifies the pointer angle, so a pointer at 100 degrees gives 110, which the
        // clamp below keeps within the 130 limit.
        angle = rotationAngle * speed;
        
        // The handle is rotated by the negated angle, the same sign setValueToKnobUI uses for
        // presets.
        handle._SetLocalEulerAnglesZ(Mathf.Clamp(-angle, MinAngle, MaxAngle));

		Debug.Log(string.Format("rotation value: {0}", angle));
        
        handleGesture(angle);
		Managers.AUM.SendCurrentChainToEngineOverIpc ();
    }

    void OnMouseDown()
    {
        firstPos = Input.mousePosition.y + Input.mousePosition.x;
        firstAngle = calculateRotationToFingerPosition();
        handle._SetLocalEulerAnglesZ(Mathf.Clamp(-firstAngle, MinAngle, MaxAngle));
        
        isActive = true;
        
		setActiveBGStatus(isActive);

        isFirstTouch = true;
    }
    

    void OnMouseUp()
    {
        isActive = false;
        setActiveBGStatus(isActive);
		SaveCurrentPreset ();
    }

    private float CalculateCurrentRotationOfTap()
    {
        Vector2 screenPos = cameraComp.WorldToViewportPoint(transform.position);
        Vector2 mouseOnScreen = cameraComp.ScreenToViewportPoint(Input.mousePosition);
        return AngleBetweenTwoPoints(screenPos, mouseOnScreen);
    }
    
    float calculateRotationToFingerPosition(){        
        Vector2 diference = (Vector2)cameraComp.ScreenToWorldPoint(Input.mousePosition) - (Vector2)handle.transform.position;
		// Atan2(x, y) measures from straight up, clockwise positive, in degrees, so a pointer
		// directly right of the handle gives 90 and one directly below gives 180 or -180.
		return Mathf.Atan2(diference.x, diference.y) * 180 / Mathf.PI;
    }
    
    float AngleBetweenTwoPoints(Vector2 currentHandler, Vector2 mouseOnScreen)
    {       				
        return Mathf.Atan2(mouseOnScreen.y - currentHandler.y, mouseOnScreen.x - currentHandler.x) * Mathf.Rad2Deg;
    }   

    private void setActiveBGStatus(bool isControllerActive) {
		// Fading in enables the background object when the tween starts; fading out disables it
		// only once the 0.2 second tween completes.
		Tweener colorTween = isControllerActive ? activeBgSpriteRenderer.DOColor(Managers.COLORS.UI_PROCESSORCONTROLLERS_ACTIVE, 0.2f) : activeBgSpriteRenderer.DOColor(Managers.COLORS.UI_PROCESSORCONTROLLERS_PASSIVE, 0.2f);
        colorTween.SetEase(Ease.Linear);
        if (isControllerActive)
        {
            colorTween.OnStart(() => activeBgSpriteRenderer.gameObject.SetActive(true));
        } else
        {
            colorTween.OnComplete(() => activeBgSpriteRenderer.gameObject.SetActive(false));
        }
        
    }
    
    public void setValueToKnobUI(float val) {
		Value = Math.Min(RangeEnd, Mathf.Max(RangeStart, val));        
        float widthAngleMax = (MaxAngle - MinAngle);
        float widthRangeMax = (RangeEnd - RangeStart);
        // With the defaults 0..100 and -130..130, a value of 50 gives (50 - 0) / 100 * 260 - 130 =
        // 0 degrees and 100 gives 130.
        float angle = (val - RangeStart) / widthRangeMax * widthAngleMax + MinAngle;
        setAngle(-angle);        
    }

    private void setAngle(float val)
    {			
        handle._SetLocalEulerAnglesZ(val);
    }

    void handleGesture(float angle) {
        //take care of "jump" from 360 to 0 (the angle is in degrees)
        double midnithe = ((360 + MinAngle - MaxAngle) / 2 + MaxAngle);
        float newA = angle;
        if (newA > midnithe) {
            newA -= 360;
        } else if (newA < (midnithe - 360)) {
            newA += 360;
        }
        float t = Mathf.Min(MaxAngle, Mathf.Max(MinAngle, newA));
        float totalAngle = (MaxAngle - MinAngle);
        float totalRadius = (RangeEnd - RangeStart);
        // With the defaults an angle of 65 gives (65 + 130) / 260 * 100 = 75; angles past an end
        // stop are clamped first and yield 0 or 100.
        float currentValue = ((t - MinAngle) / totalAngle) * totalRadius + RangeStart;
        oldValue = Value;
        // The event fires only on an actual change, so dragging against an end stop stays silent.
        if (currentValue != oldValue)
        {
            Value = currentValue;
            if (eventOnChangeValue != null) {
				eventOnChangeValue(controllerEnumIndex, Value);
            }
        }        
    }    
}
