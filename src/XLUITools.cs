/*
 * Static helpers for NGUI widgets and transforms: placing a widget through a temporary pivot,
 * cached built-in textures, resetting local transforms, refreshing anchors, building colours from
 * 0–255 channels and snapping numbers to even integers.
 */
using UnityEngine;

public static class XLUITools
{
	public static Texture2D _blackTexture;
	public static Texture2D _whiteTexture;

	#region 调整widget  pivot
	public static void SetWidgetPos(UIWidget widget, Vector3 pos, UIWidget.Pivot pivot)
	{
		// Sets the position while the widget uses the given pivot, then puts its own pivot back.
		// XLUIGrid relies on this to place items by a corner whatever their pivot.
		UIWidget.Pivot pivotCache = widget.pivot;
		widget.pivot = pivot;
		widget.cachedTransform.localPosition = pos;
		widget.pivot = pivotCache;
	}
	#endregion

	#region textrue
	public static Texture2D blackTexture
	{
		get
		{
			if (_blackTexture == null)
			{
				_blackTexture = Texture2D.blackTexture;
			}
			return _blackTexture;
		}
	}
	
	public static Texture2D whiteTexture
	{
		get
		{
			if (_whiteTexture == null)
			{
				_whiteTexture = Texture2D.whiteTexture;
			}
			return _whiteTexture;
		}
	}
	#endregion
	
	#region Transform
	/// <summary>
	/// 重置坐标
	/// </summary>
	/// <param name="trans"></param>
	public static void ResetLocal(this Transform trans)
	{
		trans.localPosition = Vector3.zero;
		trans.localScale = Vector3.one;
		trans.localRotation = Quaternion.identity;
	}
	
	/// <summary>
	/// 重置父物体，并改变坐标
	/// </summary>
	/// <param name="trans"></param>
	/// <param name="parent"></param>
	public static void ResetParent(this Transform trans, Transform parent)
	{
		// Passing false keeps local rather than world values; the next three lines reset them
		// anyway.
		trans.SetParent(parent, false);
		trans.localPosition = Vector3.zero;
		trans.localScale = Vector3.one;
		trans.localRotation = Quaternion.identity;	
	}
	
	public static void UpdateAnchors(UIWidget rect)
	{
		// The array includes the widget on rect itself as well as those on its descendants.
		var anchors = rect.GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < anchors.Length; ++i)
		{
			anchors[i].ResetAndUpdateAnchors();
		}
	}
	#endregion
	
	#region UI
	// 颜色
	public static Color GetColor(int r, int g, int b){
		// Divides by 255 to map into Unity's 0 to 1 range, so (255, 128, 0) gives (1, about 0.502,
		// 0) with alpha 1.
		return new Color(){r = r/255f, g = g/255f, b = b/255f, a = 1};
	}
	
	public static Color GetColor(int r, int g, int b, int a)
	{
		return new Color(){r = r/255f, g = g/255f, b = b/255f, a = a/255f};
	}
	
	#endregion	

	/// <summary>
	/// 向下取偶数
	/// </summary>
	public static int ToEvenNum(float n)
	{
		// Rounds half up, then lowers odd results by one. For example, 3.4 gives 3 and then 2, 4.6
		// gives 5 and then 4, and -1.2 gives -1 and then -2, since a negative odd remainder is -1.
		int round = Mathf.FloorToInt(n + 0.5f);
		if (round % 2 != 0)
		{
			round -= 1;
		}
		return round;
	}
	
	public static Vector3 ToEvenNum(Vector3 n)
	{
		n.x = ToEvenNum(n.x);
		n.y = ToEvenNum(n.y);
		n.z = ToEvenNum(n.z);
		return n;
	}
}
