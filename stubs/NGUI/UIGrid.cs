// Replaces NGUI (stubs/NGUI, see README "Stand-ins and replacements"): layout. UIGrid.Reposition lays the active
// children out in cells from the top-left; UIScrollView moves its content by the drags it gets and back with
// ResetPosition; UICenterOnChild scrolls its scroll view so that a child sits in the middle.
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	// Cells a line before the next line starts; 0: one line.
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public void Reposition()
	{
		Transform t = transform;
		int x = 0, y = 0;
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!child.gameObject.activeSelf) continue;
			float z = child.localPosition.z;
			child.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	// Where the content was before it was scrolled.
	internal Vector3 start;
	bool mHasStart;

	public bool isDragging { get; private set; }

	void Awake() { Mark(); }

	internal void Mark()
	{
		if (mHasStart) return;
		start = transform.localPosition;
		mHasStart = true;
	}

	public void ResetPosition()
	{
		Mark();
		transform.localPosition = start;
	}

	void OnDragStart() { isDragging = true; }

	void OnDrag(Vector2 delta)
	{
		Mark();
		transform.localPosition += new Vector3(delta.x, delta.y, 0f);
	}

	void OnDragEnd() { isDragging = false; }
}

public class UICenterOnChild : MonoBehaviour
{
	public void CenterOn(Transform target)
	{
		UIScrollView view = null;
		for (Transform t = transform; t != null && view == null; t = t.parent)
		{
			UIScrollView[] views = t.GetComponents<UIScrollView>();
			if (views.Length > 0) view = views[0];
		}
		if (view == null || target == null) return;
		view.Mark();
		Transform vt = view.transform;
		Vector3 p = vt.InverseTransformPoint(target.position);
		vt.localPosition = new Vector3(view.start.x - p.x, view.start.y - p.y, vt.localPosition.z);
	}
}
