/*
 * Holds the nine screen anchor transforms and a static instance through which anchored objects
 * look them up by eAnchorTypes, and defines the axis choice those objects share.
 */
using UnityEngine;

public enum eAnchorAxis
{
	X_Only,
	Y_Only,
	/// <summary>
	/// XAndY has the value 200, not 2, so an integer 2 is not XAndY and falls through every axis
	/// switch shown here.
	/// </summary>
	XAndY = 200
}

public class PGAnchorManager : MonoBehaviour
{
	public static PGAnchorManager inst;
	
	public Transform UpperLeft;
	
	public Transform UpperCenter;
	
	public Transform UpperRight;
	
	public Transform MiddleLeft;
	
	public Transform MiddleCenter;

	public Transform MiddleRight;

	public Transform LowerLeft;
	
	public Transform LowerCenter;

	public Transform LowerRight;
	
	/// <summary>
	/// Maps an anchor type to its slot; None and any value outside the enum return null, and so
	/// does a slot left unset.
	/// </summary>
	public Transform GetAnchorTransform(eAnchorTypes anc)
	{
		switch(anc)
		{
			case eAnchorTypes.None:
				return null;
			case eAnchorTypes.UpperLeft:
				return this.UpperLeft;
			case eAnchorTypes.UpperCenter:
				return this.UpperCenter;
			case eAnchorTypes.UpperRight:
				return this.UpperRight;
			case eAnchorTypes.MiddleLeft:
				return this.MiddleLeft;
			case eAnchorTypes.MiddleCenter:
				return this.MiddleCenter;
			case eAnchorTypes.MiddleRight:
				return this.MiddleRight;
			case eAnchorTypes.LowerLeft:
				return this.LowerLeft;
			case eAnchorTypes.LowerCenter:
				return this.LowerCenter;
			case eAnchorTypes.LowerRight:
				return this.LowerRight;
		}
		return null;
	}

	private void Awake()
	{
		// Awake sets the instance so that Start-time lookups by anchored objects find it; a later
		// manager's Awake replaces it.
		inst = this;
	}
}
