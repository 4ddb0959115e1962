/*
 * Lets an object be dragged horizontally. On release it snaps back if it ended left of other;
 * otherwise the two swap positions.
 */
using UnityEngine;
using DG.Tweening;

public class TestDrag : MonoBehaviour {
	
	public Vector2 screenPoint;
	public Vector2 offset;
	public Transform other;
	
	bool isDrag;

	private Vector3 firstPos;
	
	void OnMouseDown() {
		firstPos = transform.position;
		isDrag = true;
		 // This offset keeps the grab point under the cursor while dragging.
		 offset = firstPos -Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
	}
	
	void OnMouseUp()
	{
		isDrag = false;
		Debug.Log("OnMouseUp");
		if (transform.position.x < other.position.x)
		{
			transform.position = firstPos;
		}
		else
		{
			transform.position = other.position;
			other.position = firstPos;
		}
	}
	
	void OnMouseDrag() {

		if (isDrag)
		{
			Vector2 screenPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

			float x = Camera.main.ScreenToWorldPoint(screenPoint).x + offset.x;

			transform.position = new Vector3(x, transform.position.y, -1f);
		}
	}
	
}
