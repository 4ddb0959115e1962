/*
 * Holds nine PGAnchor references for a 3×3 grid of screen positions and maps eAnchorTypes values
 * onto them, so callers can set an anchor's position, set its offset, or fetch the reference
 * itself. At Start it sorts the screen into Mac or Ipad by its width-to-height ratio. It registers
 * itself in Awake as both inst and Managers.ANCM, and its public offset values are there for other
 * code to read.
 */
using _UnityCS;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

public class DPAnchorManager : MonoBehaviour
{
    public static DPAnchorManager inst;

    [SerializeField] public eDeviceType deviceType;
    public PGAnchor upperLeft;
    public PGAnchor upperCenter;
    public PGAnchor upperRight;
    public PGAnchor middleLeft;
    public PGAnchor middleCenter;
    public PGAnchor middleRight;
    public PGAnchor lowerLeft;
    public PGAnchor lowerCenter;
    public PGAnchor lowerRight;



    /// <summary>
    /// Width divided by height, set once in Start; for example, 1920×1080 gives about 1.78.
    /// </summary>
    public float ratioOfScreen;
    
    /// <summary>
    /// These are public serialized fields, so values set in the inspector override these defaults.
    /// </summary>
    public float iPadAnchorOffsetValueForBottom = -4.7f;
    public float macAnchorOffsetValueForBottom = -3f;

    public float mainViewDefaultOffsetValue = -2.15f;

    public PGAnchor mainViewAnchor;

    void Awake()
    {
        inst = this;
        Managers.ANCM = this;
    }

    void Start()
    {
        CheckDeviceType();
    }

    private void CheckDeviceType()
    {
        ratioOfScreen = CheckRatioOfScreen();
        // For example, 1440×900 gives exactly 1.6 and becomes Mac, while 1920×1080 gives 1.78 and
        // becomes Ipad. A ratio of 2.1 or more, such as 2560×1080 at about 2.37, matches neither
        // branch and leaves deviceType at its serialized value.
        if (ratioOfScreen <= 1.6f)
        {
            deviceType = eDeviceType.Mac;
        }
        else if (ratioOfScreen < 2.1f && ratioOfScreen > 1.6f)
        {
            deviceType = eDeviceType.Ipad;
        }
    }

    float CheckRatioOfScreen()
    {
        // Casting both sides to float avoids integer division, which would give 1 for 1920×1080
        // instead of 1.78.
        return (float) Screen.width / (float) Screen.height;
    }
    public void setAnchorTransformByDeviceType(eDeviceType type)
    {
        switch (type)
        {
            case eDeviceType.Mac:
                break;
            case eDeviceType.Ipad:
                break;
            case eDeviceType.IOS:
                break;
            case eDeviceType.Android:
                break;
            case eDeviceType.Windows:
                break;
        }
    }
    
    public void setAnchorTransformByAnchorType(eAnchorTypes anchorTypes, Vector3 v) {
		// Any value outside the nine listed cases falls through, so nothing is moved.
		switch (anchorTypes) {
			case eAnchorTypes.UpperLeft:
				upperLeft.transform._SetPos(v);
				break;
			case eAnchorTypes.UpperCenter:
				upperCenter.transform._SetPos(v);
				break;
			case eAnchorTypes.UpperRight:
				upperRight.transform._SetPos(v);
				break;
			case eAnchorTypes.MiddleLeft:
				middleLeft.transform._SetPos(v);
				break;
			case eAnchorTypes.MiddleCenter:
				middleCenter.transform._SetPos(v);
				break;
			case eAnchorTypes.MiddleRight:
				middleRight.transform._SetPos(v);
				break;
			case eAnchorTypes.LowerLeft:
				lowerLeft.transform._SetPos(v);
				break;
			case eAnchorTypes.LowerCenter:
				lowerCenter.transform._SetPos(v);
				break;
			case eAnchorTypes.LowerRight:
				lowerRight.transform._SetPos(v);
				break;
		}
	}
	
	public void SetAnchorOffsetByAnchorType(eAnchorTypes anchorTypes, Vector2 v2) {
		// Only stores the vector on the chosen anchor; nothing here recomputes a position.
		switch (anchorTypes) {
			case eAnchorTypes.UpperLeft:
				upperLeft.offset = v2;
				break;
			case eAnchorTypes.UpperCenter:
				upperCenter.offset = v2;
				break;
			case eAnchorTypes.UpperRight:
				upperRight.offset = v2;
				break;
			case eAnchorTypes.MiddleLeft:
				middleLeft.offset = v2;
				break;
			case eAnchorTypes.MiddleCenter:
				middleCenter.offset = v2;
				break;
			case eAnchorTypes.MiddleRight:
				middleRight.offset = v2;
				break;
			case eAnchorTypes.LowerLeft:
				lowerLeft.offset = v2;
				break;
			case eAnchorTypes.LowerCenter:
				lowerCenter.offset = v2;
				break;
			case eAnchorTypes.LowerRight:
				lowerRight.offset = v2;
				break;
		}
	}

	public PGAnchor GetAnchorReferenceByAnchorType(eAnchorTypes types) {
		switch (types) {
			case eAnchorTypes.UpperLeft:
				return upperLeft;
			case eAnchorTypes.UpperCenter:
				return upperCenter;
			case eAnchorTypes.UpperRight:
				return upperRight;
			case eAnchorTypes.MiddleLeft:
				return middleLeft;
			case eAnchorTypes.MiddleCenter:
				return middleCenter;
			case eAnchorTypes.MiddleRight:
				return middleRight;
			case eAnchorTypes.LowerLeft:
				return lowerLeft;
			case eAnchorTypes.LowerCenter:
				return lowerCenter;
			case eAnchorTypes.LowerRight:
				return lowerRight;
			// Any value outside the nine cases returns null, so callers must check the result
			// before using it.
			default:
				return null;
		}
	}
}
