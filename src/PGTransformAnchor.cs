/*
 * Places this object at the midpoint of two transforms on the chosen axes, plus an offset, and can
 * force z. The pair is either assigned directly or, with DinamicAssigned, looked up once from
 * PGAnchorManager, which overwrites both fields. UpdateTransform runs only from Start, so later
 * moves need an outside call.
 */
using UnityEngine;

public class PGTransformAnchor : MonoBehaviour
{
	public Transform Transform1;

	public Transform Transform2;

	public bool LocalPosition = true;

	public bool SetZ;

	public float Z;

	public eAnchorAxis Anchor;

	public Vector2 offset;

	public bool DinamicAssigned;

	private bool anchorsAssigned = false;

	public eAnchorTypes ancTransform1;

	public eAnchorTypes ancTransform2;

	public void UpdateTransform()
	{
		if(!this.anchorsAssigned && this.DinamicAssigned)
			this.AssignAnchorTransforms(this.ancTransform1, this.ancTransform2);

		// Unity's object test also treats a destroyed transform as missing, which leaves the
		// position unchanged.
		if(!this.Transform1 || !this.Transform2) return;

		var newPos = Vector3.zero;
		if(this.LocalPosition)
		{
			newPos = this.transform.localPosition;
			// Z is applied before the axis switch, so it holds whichever axis is chosen.
			if(this.SetZ) newPos.z = Z;
			switch(this.Anchor)
			{
				case eAnchorAxis.X_Only:
					// Example: x values of 2 and 6 give 4, and an offset.x of 1 moves it to 5.
					newPos.x = (this.Transform1.localPosition.x + this.Transform2.localPosition.x) * 0.5f;
					break;
				
				case eAnchorAxis.Y_Only:
					newPos.y = (this.Transform1.localPosition.y + this.Transform2.localPosition.y) * 0.5f;
					break;

				case eAnchorAxis.XAndY:
					newPos.x = (this.Transform1.localPosition.x + this.Transform2.localPosition.x) * 0.5f;
					newPos.y = (this.Transform1.localPosition.y + this.Transform2.localPosition.y) * 0.5f;
					break;
			}
			newPos.x += this.offset.x;
			newPos.y += this.offset.y;
			
			this.transform.localPosition = newPos;
		}
		else
		{
			newPos = this.transform.position;
			if(this.SetZ) newPos.z = Z;
			switch(this.Anchor)
			{
				case eAnchorAxis.X_Only:
					newPos.x = (this.Transform1.position.x + this.Transform2.position.x) * 0.5f;
					break;
				
				case eAnchorAxis.Y_Only:
					newPos.y = (this.Transform1.position.y + this.Transform2.position.y) * 0.5f;
					break;

				case eAnchorAxis.XAndY:
					newPos.x = (this.Transform1.position.x + this.Transform2.position.x) * 0.5f;
					newPos.y = (this.Transform1.position.y + this.Transform2.position.y) * 0.5f;
					break;
			}
			newPos.x += this.offset.x;
			newPos.y += this.offset.y;
			
			this.transform.position = newPos;
		}
	}

	private void AssignAnchorTransforms(eAnchorTypes anc1, eAnchorTypes anc2)
	{
		// This flag is set first, so a None or unset anchor is not looked up again; the fields
		// stay null and later updates return early.
		this.anchorsAssigned = true;
		this.Transform1 = PGAnchorManager.inst.GetAnchorTransform(anc1);
		this.Transform2 = PGAnchorManager.inst.GetAnchorTransform(anc2);
	}

	private void Start()
	{
		this.UpdateTransform();
	}

	private void Update()
	{
	}
}
