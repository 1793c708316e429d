// Replaces NGUI (stubs/NGUI, see README "Stand-ins and replacements"): input. A tap reaches a GameObject as the
// messages OnPress(true), OnPress(false), OnClick, and a drag as OnPress(true), OnDragStart, OnDrag(delta),
// OnDragEnd, OnPress(false), sent with GameObject.SendMessage (the player sends them, as NGUI's UICamera does);
// UIEventListener turns them into its delegates. UICamera keeps the touch the messages belong to, EventDelegate
// holds the callbacks of NGUI's lists (UIInput.onSubmit, UITweener.onFinished, ...).
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public VoidDelegate onDragStart;
	public VoidDelegate onDragEnd;
	public BoolDelegate onPress;

	// A disabled button takes no taps (NGUI turns its collider off).
	bool live
	{
		get
		{
			foreach (UIButton b in GetComponents<UIButton>()) if (!b.isEnabled) return false;
			return true;
		}
	}

	void OnClick() { if (onClick != null && live) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null && live) onPress(gameObject, isPressed); }
	void OnDragStart() { if (onDragStart != null && live) onDragStart(gameObject); }
	void OnDragEnd() { if (onDragEnd != null && live) onDragEnd(gameObject); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	// The game's form: with addCollider the object is made to take taps, as NGUI only sends them to objects
	// with a collider: it gets a BoxCollider the size of its widget when it has none. Callers pass true for the
	// buttons, items and touch areas they listen to; the delegates already set stay (the guide reads them).
	public static UIEventListener Get(GameObject go, bool addCollider)
	{
		if (addCollider && go.GetComponents<Collider>().Length == 0)
		{
			BoxCollider box = go.AddComponent<BoxCollider>();
			UIWidget[] widgets = go.GetComponents<UIWidget>();
			if (widgets.Length > 0) box.size = new Vector3(widgets[0].width, widgets[0].height, 0f);
		}
		return Get(go);
	}
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	// The touch the current event belongs to and where it is on the screen (-1 is the mouse, 0.. fingers).
	public static int currentTouchID = -1;
	public static Vector2 lastEventPosition;

	static readonly Dictionary<int, MouseOrTouch> touches = new Dictionary<int, MouseOrTouch> { { -1, new MouseOrTouch() } };
	static Camera mCamera;

	public static MouseOrTouch GetTouch(int id, bool createIfMissing)
	{
		MouseOrTouch touch;
		if (!touches.TryGetValue(id, out touch) && createIfMissing) touches[id] = touch = new MouseOrTouch();
		return touch;
	}

	// The camera that sees the UI: the one under the first UI root.
	public static Camera currentCamera
	{
		get
		{
			if (mCamera == null && UIRoot.list.Count > 0) mCamera = UIRoot.list[0].GetComponentInChildren<Camera>();
			return mCamera;
		}
	}
}

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	// The list then holds this callback only.
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray()) if (del.mCallback != null) del.mCallback();
	}
}

public static class RealTime
{
	public static float time { get { return Time.realtimeSinceStartup; } }
}
