/*
 * Moves this object onto one of the screen anchor points held by PGAnchorManager, copying the
 * anchor's x, y or both and adding a fixed offset. UpdateTransform resolves the anchor through the
 * manager, then writes either the local or the world position. It runs on every FixedUpdate while
 * updateAktif is true, and can also run at Start, either at once or after UpdateDelay seconds
 * through PGTaskManager. PGAnchorManager.inst must exist before the first update, and
 * PGTaskManager.inst must exist when a delay is used.
 */
using UnityEngine;

public enum eAnchorTypes
{
	None,
	UpperLeft,
	UpperCenter,
	UpperRight,
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	LowerLeft,
	LowerCenter,
	LowerRight
}

public class PGAnchor : MonoBehaviour
{
	private Transform anchorTransform;

	/// <summary>
	/// Which manager anchor to follow; None makes the lookup return null, so UpdateTransform then
	/// does nothing.
	/// </summary>
	public eAnchorTypes refTransform;

	public Vector2 offset;

	public bool LocalPosition = true;

	// if true, i will update at start
	public bool UpdateOnStart = false;

	// Update delay if UpdateOnStart is active
	public float UpdateDelay = 0.0f;

	private bool anchorAssigned = false;

	/// <summary>
	/// Axes copied from the anchor; it defaults to X_Only, the enum's zero value.
	/// </summary>
	public eAnchorAxis Axis;

	/// <summary>
	/// Gates the per-step update in FixedUpdate; Start sets it back to true.
	/// </summary>
	public bool updateAktif = true;


	public void UpdateTransform()
	{
		// The anchor is looked up only once. anchorAssigned is set even when the lookup returns null,
		// so changing refTransform later, or a missing anchor, is never looked up again.
		if(!this.anchorAssigned)
			this.AssignAnchorTransforms(this.refTransform);

		// With no anchor the object keeps its position, and the offset is not applied either.
		if(this.anchorTransform == null) return;

		var newPos = Vector3.zero;
		if(this.LocalPosition)
		{
			newPos = this.transform.localPosition;
			switch(this.Axis)
			{
				case eAnchorAxis.X_Only:
					newPos.x = this.anchorTransform.localPosition.x;
					break;

				case eAnchorAxis.Y_Only:
					newPos.y = this.anchorTransform.localPosition.y;
					break;

				case eAnchorAxis.XAndY:
					newPos.x = this.anchorTransform.localPosition.x;
					newPos.y = this.anchorTransform.localPosition.y;
					break;
			}
			// The offset is added after the copy, so with X_Only an anchor local x of 3 and an
			// offset.x of 1 give x 4.
			newPos.x += this.offset.x;
			newPos.y += this.offset.y;

			this.transform.localPosition = newPos;
		}
		else
		{
			// World-space branch: the same rules as above, but it reads and writes position
			// instead of localPosition.
			newPos = this.transform.position;
			switch(this.Axis)
			{
				case eAnchorAxis.X_Only:
					newPos.x = this.anchorTransform.position.x;
					break;

				case eAnchorAxis.Y_Only:
					newPos.y = this.anchorTransform.position.y;
					break;

				case eAnchorAxis.XAndY:
					newPos.x = this.anchorTransform.position.x;
					newPos.y = this.anchorTransform.position.y;
					break;
			}
			newPos.x += this.offset.x;
			newPos.y += this.offset.y;

			this.transform.position = newPos;
		}
	}

	private void AssignAnchorTransforms(eAnchorTypes anchorType)
	{
		this.anchorAssigned = true;
		this.anchorTransform = PGAnchorManager.inst.GetAnchorTransform(anchorType);
	}

	private void Start()
	{
		this.updateAktif = true;
		if(this.UpdateOnStart)
		{
			if(this.UpdateDelay > 0.0f)
			{
				// Returning here skips the immediate update, so only the delayed call and
				// FixedUpdate move the object.
				PGTaskManager.inst.TimedMethod(this.UpdateDelay, this.UpdateTransform);
				return;
			}
			this.UpdateTransform();
		}
	}

	private void disableUpdate()
	{
		this.updateAktif = false;
	}

	private void FixedUpdate()
	{
		if(this.updateAktif)
			this.UpdateTransform();
	}
}
