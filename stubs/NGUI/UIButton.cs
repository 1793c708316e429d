// Replaces NGUI (stubs/NGUI, see README "Stand-ins and replacements"): the controls. UIButton (isEnabled: a
// disabled button shows disabledColor and takes no taps), UIToggle (a tap flips it, functionName goes to its
// eventReceiver), UIInput (value, shown by its label; Submit runs onSubmit), UIProgressBar/UISlider (value 0..1,
// onChange).
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
	public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);

	// The game's: a tap on the button calls callback.
	public void SetOnClick(UIEventListener.VoidDelegate callback) { UIEventListener.Get(gameObject).onClick = callback; }
}

public class UIButton : UIButtonColor
{
	bool mIsEnabled = true;
	Color mDefaultColor;

	public bool isEnabled
	{
		get { return mIsEnabled; }
		set
		{
			if (mIsEnabled == value) return;
			mIsEnabled = value;
			UIWidget[] widgets = GetComponents<UIWidget>();
			if (widgets.Length == 0) return;
			if (!value) mDefaultColor = widgets[0].color;
			widgets[0].color = value ? mDefaultColor : disabledColor;
		}
	}
}

public class UIToggle : UIWidgetContainer
{
	public bool value;
	// What a prefab may set: the message (functionName) its change sends to eventReceiver.
	public GameObject eventReceiver;
	public string functionName = "OnActivate";

	void OnClick()
	{
		if (!enabled) return;
		value = !value;
		if (eventReceiver != null) eventReceiver.transform.SendMessage(functionName, value);
	}
}

public class UIInput : MonoBehaviour
{
	// The input whose onSubmit runs.
	public static UIInput current;

	public UILabel label;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	string mValue = "";
	string mDefaultText = "";

	public string value { get { return mValue; } set { mValue = value ?? ""; UpdateLabel(); } }

	// What the label shows while the value is empty.
	public string defaultText { get { return mDefaultText; } set { mDefaultText = value ?? ""; UpdateLabel(); } }

	// What the return key does: hands the value to onSubmit.
	public void Submit()
	{
		current = this;
		EventDelegate.Execute(onSubmit);
		current = null;
	}

	void UpdateLabel()
	{
		UILabel l = label != null ? label : GetComponentInChildren<UILabel>();
		if (l != null) l.text = mValue.Length > 0 ? mValue : mDefaultText;
	}
}

public class UIProgressBar : UIWidgetContainer
{
	float mValue = 1f;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); EventDelegate.Execute(onChange); }
	}
}

public class UISlider : UIProgressBar
{
}
