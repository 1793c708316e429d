// Replaces NGUI (stubs/NGUI, see README "Stand-ins and replacements"): UIPanel keeps its depth, sorting order and
// alpha; UIRoot.list holds the enabled UI roots (the player prints the screens under them).
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public int depth;
	public int sortingOrder;
	public bool useSortingOrder;

	// The size of the screen the panels are laid out on.
	public Vector2 GetWindowSize() { return new Vector2(Screen.width, Screen.height); }
}

public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();

	void OnEnable() { list.Add(this); }

	void OnDisable() { list.Remove(this); }
}
