/*
 * Turns a knob handle around its local z axis while the mouse drags over this object's collider.
 */
using UnityEngine;
using _UnityCS;

public class PGKnobControl : MonoBehaviour
{
	public Transform handle;

	public float MinAngle;

	public float MaxAngle = 279f;

	public float RangeStart;

	public float RangeEnd = 100f;

	private float firstPos;

	private float speed = 1.3f;
	
	private float angle;
	
	private void OnMouseDrag()
	{
		// The angle is the drop in mouse x plus y since the press, times 1.3, then clamped: a sum
		// of 500 falling to 450 gives 65 degrees, whatever the handle's earlier rotation.
		this.angle = (this.firstPos - (Input.mousePosition.y + Input.mousePosition.x)) * this.speed;
		_UnityCSTransform._SetLocalEulerAnglesZ(this.handle, Mathf.Clamp(this.angle, this.MinAngle, this.MaxAngle));
	}
	
	private void OnMouseDown()
	{
		this.firstPos = Input.mousePosition.y + Input.mousePosition.x;
	}
}
