/*
 * Lays out this object's UIWidget children in one row or column with a fixed padding between them
 * and aligns them across that row or column. It then shifts the whole block so that the chosen
 * pivot of its bounding box sits at this object's origin. Update runs one layout pass and then
 * switches the component off. RepositionEnable switches it back on to schedule another pass, and
 * Reposition lays out at once. The block size from the last pass is left in width and height.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A tweaked NGUI grid that better centers its children.
/// </summary>

public class XLUIGrid : UIWidgetContainer {
	
	public enum Arrangement{
		Horizontal,
		Vertical
	}

	/// <summary>
	/// Sets alignment across the stacking direction. Top, Bottom and Center apply to a Horizontal
	/// row, and Left, Right and Center to a Vertical column; any other value leaves items on the
	/// shared bottom or left edge.
	/// </summary>
	public enum InsidePivot
	{
		Top,
		Bottom,
		Center,
		Left,
		Right,
	}

	protected Transform mTrans;
	
	/// <summary>
	/// Sets where the block's bounding box is anchored relative to this transform; see
	/// GetPivotOffset.
	/// </summary>
	public UIWidget.Pivot pivot = UIWidget.Pivot.Center;
	public InsidePivot insidePivot = InsidePivot.Center;

	public Arrangement arrangement;

	public float padding;

	/// <summary>
	/// When true, children whose GameObject is inactive are left out of layout and out of index
	/// lookups.
	/// </summary>
	public bool hideInactive = false;	
	protected bool mReposition;

	/// <summary>
	/// Holds the block size from the last layout; it is not serialized, so it only ever holds
	/// runtime values.
	/// </summary>
	[System.NonSerialized]
	public float width;
	[System.NonSerialized]
	public float height;

	[System.NonSerialized]
	public object data;

	#region 方便调用

	public Transform cachedTransform{
		get
		{
			if (mTrans == null) mTrans = transform;
			return mTrans;
		}
	}
	
	public List<UIWidget> GetChildList(){
		Transform t = cachedTransform;
		List<UIWidget> list = new List<UIWidget>();

		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			// Children without a UIWidget are always skipped, so indexes count only widgets, in
			// sibling order.
			if (!hideInactive || child && NGUITools.GetActive(child.gameObject))
			{
				UIWidget w = child.GetComponent<UIWidget>();
				if (w)
				{
					list.Add(w);
				}
			}
		}
		
		return list;
	}

	public UIWidget GetChild(int index){

		List<UIWidget> arr = GetChildList ();
		// Returns null for an index past the end; the list is rebuilt on every call.
		return index < arr.Count ? arr[index] : null;

	}

	public int GetIndex(UIWidget widget){
		return GetChildList().IndexOf(widget);
	}

	public void AddChild(UIWidget widget)
	{
		if (widget != null)
		{
			Transform t = widget.cachedTransform;
			// The child gets zero position and unit scale but is not laid out until the next
			// Reposition.
			t.parent = cachedTransform;
			t.localPosition = Vector3.zero;
			t.localScale = Vector3.one;
		}
	}

	#endregion

	#region resetpos Update()
	/// <summary>
	/// Switching off after one pass means layout runs once per RepositionEnable, not every frame.
	/// </summary>
	protected virtual void Update(){
		Reposition ();
		enabled = false;
	}

	public virtual void RepositionEnable(){
		mReposition = true;
		enabled = true;
	}

	[ContextMenu("Execute")]
	public virtual void Reposition()
	{
		var list = GetChildList ();
		ResetPosition (list);
	}

	protected virtual void ResetPosition(List<UIWidget> list){

		mReposition = false;
		float x = 0f;
		float y = 0f;
		float maxWidth = 0f;
		float maxHeight = 0f;

		Vector3 pos;
		UIWidget item;
		if (arrangement == Arrangement.Horizontal) {
			// Each item is placed by its bottom-left corner. maxWidth starts at -padding so that
			// padding is counted only between items: widths 100 and 50 with padding 10 put the
			// items at x 0 and 110, and maxWidth becomes -10 + 110 + 60 = 160. An empty list
			// leaves the size at -padding by 0.
			maxWidth = -padding;
			for (int i = 0, imax = list.Count; i < imax; i++) {
				item = list[i];
				pos = item.cachedTransform.localPosition;
				pos.x = x;
				pos.y = y;
				XLUITools.SetWidgetPos(item, pos, UIWidget.Pivot.BottomLeft);

				x += item.width + padding;
				maxWidth += item.width + padding;
				maxHeight = Mathf.Max(maxHeight, item.height);
			}

			// This second pass needs the tallest height first. With maxHeight 40, a 20-high item
			// moves up 10 for Center and 20 for Top.
			if (insidePivot != InsidePivot.Bottom)
			{
				for (int i = 0, imax = list.Count; i < imax; i++) {
					item = list[i];
					pos = item.cachedTransform.localPosition;
					
					if (insidePivot == InsidePivot.Center)
					{
						pos.y += maxHeight * 0.5f - item.height * 0.5f;
					}
					else if (insidePivot == InsidePivot.Top)
					{
						pos.y += maxHeight - item.height;
					}
					
					item.cachedTransform.localPosition = pos;
				}
			}
		} else {
			maxHeight = -padding;
			// Walks the list backwards so the first child ends up on top, since y grows upward.
			// With heights 30 and 20 and padding 5, the last child sits at y 0, the first at y 25,
			// and maxHeight is -5 + 25 + 35 = 55.
			for (int i = list.Count - 1; i >= 0; --i) {
				item = list[i];
				pos = item.cachedTransform.localPosition;
				pos.x = x;
				pos.y = y;
				XLUITools.SetWidgetPos(item, pos, UIWidget.Pivot.BottomLeft);
				
				y += item.height + padding;
				maxWidth = Mathf.Max(maxWidth, item.width);
				maxHeight += item.height + padding;
			}
			
			// Shifts items right inside the column by the gap to the widest item: half the gap for
			// Center and all of it for Right.
			if (insidePivot != InsidePivot.Left)
			{
				for (int i = 0, imax = list.Count; i < imax; i++) {
					item = list[i];
					pos = item.cachedTransform.localPosition;
					
					if (insidePivot == InsidePivot.Center)
					{
						pos.x += maxWidth * 0.5f - item.width * 0.5f;
					}
					else if (insidePivot == InsidePivot.Right)
					{
						pos.x += maxWidth - item.width;
					}
					
					item.cachedTransform.localPosition = pos;
				}
			}
		}
		
		// The offset is added to positions already set, so the block keeps its inner layout and
		// moves as a whole.
		Vector2 offset = GetPivotOffset (pivot, maxWidth, maxHeight);

		for (int i = 0, imax = list.Count; i < imax; i++) {
			item = list[i];
			pos = item.cachedTransform.localPosition;
			
			pos.x += offset.x;
			pos.y += offset.y;
			
			item.cachedTransform.localPosition = pos;
		}

		this.width = maxWidth;
		this.height = maxHeight;

	}

	/// <summary>
	/// Returns the shift that moves a box with its bottom-left corner at the origin so that the
	/// chosen pivot point lands on the origin. For Center and a 160 by 40 box it is (-80, -20); for
	/// BottomLeft it is zero.
	/// </summary>
	public static Vector2 GetPivotOffset(UIWidget.Pivot pivot, float maxWidth, float maxHeight)
	{
		Vector2 offset = Vector2.zero;
		
		// Calculate the offset based on the pivot point
		switch (pivot) {
		case UIWidget.Pivot.TopLeft: 
			offset.x = 0f;
			offset.y -= maxHeight;
			break;
		case UIWidget.Pivot.Top:
			offset.x -= maxWidth * 0.5f;
			offset.y -= maxHeight;
			break;
		case UIWidget.Pivot.TopRight:
			offset.x -= maxWidth;
			offset.y -= maxHeight;
			break;
			
		case UIWidget.Pivot.Left:
			offset.x = 0f;
			offset.y -= maxHeight * 0.5f;
			break;
		case UIWidget.Pivot.Center:
			offset.x -= maxWidth * 0.5f;
			offset.y -= maxHeight * 0.5f;
			break;
		case UIWidget.Pivot.Right:
			offset.x -= maxWidth;
			offset.y -= maxHeight * 0.5f;
			break;
			
		case UIWidget.Pivot.BottomLeft: 
			offset.x = 0f;
			offset.y = 0f;
			break;
		case UIWidget.Pivot.Bottom:
			offset.x -= maxWidth * 0.5f;
			offset.y = 0f;
			break;
		case UIWidget.Pivot.BottomRight:
			offset.x -= maxWidth;
			offset.y = 0f;
			break;
		}
		return offset;
	}
	#endregion
}       
