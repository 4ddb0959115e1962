/*
 * Spreads the listed items at even steps from min along one axis, skipping excluded ones, whenever
 * InitWithSize supplies a new range.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using _UnityCS;

public class PGItemContainer : MonoBehaviour
{
	public eAnchorAxis axis;

	private float size;

	public float min;

	public float max;

	// list of items to space evenly
	public List<Transform> Items = new List<Transform>();

	// list of items to exclude from container
	public List<Transform> ExcludeItems = new List<Transform>();

	public void InitWithSize(float _min, float _max)
	{
		this.min = _min;
		this.max = _max;
		this.AlignItems();
	}
	
	private void AlignItems()
	{
		this.size = Mathf.Abs(this.max - this.min);
		var list = this.Items.Except(this.ExcludeItems).ToList();
		// The step divides the span by the item count, so the last item stops one step short of
		// max: min 0, max 10 and four items give 0, 2.5, 5 and 7.5.
		var offset = this.size / list.Count;
		var pointer = this.min;
		_UnityCSIEnumarable._Each(list, t => {
			// Only X_Only sets x; Y_Only and XAndY both set y.
			if(axis == eAnchorAxis.X_Only)
				_UnityCSTransform._SetPosX(t, pointer);
			else
				_UnityCSTransform._SetPosY(t, pointer);
			pointer += offset;
		});
	}
}
