// Stand-in for the NGUI interface library: event delegates, buttons, toggles and scroll views.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback callback) { mCallback = callback; }

	public void Execute() { mCallback(); }

	/// Adds the callback to the list unless it is already there (as NGUI does).
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate d in list) if (d.mCallback == callback) return d;
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Execute(List<EventDelegate> list)
	{
		for (int i = 0; i < list.Count; i++) list[i].Execute();
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public void OnClick() { if (enabled) EventDelegate.Execute(onClick); }

	public override string ToString() { return "UIButton" + (enabled ? "" : " disabled"); }
}

public class UIToggle : MonoBehaviour
{
	static Dictionary<int, UIToggle> mActive = new Dictionary<int, UIToggle>();

	/// Toggles with the same non-zero group act as radio buttons.
	public int group = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mIsActive;

	/// The toggle that is on in that group, or null.
	public static UIToggle GetActiveToggle(int group)
	{
		UIToggle t;
		return mActive.TryGetValue(group, out t) ? t : null;
	}

	/// In a group a toggle is turned off only by turning another one on (as NGUI does).
	public bool value
	{
		get { return mIsActive; }
		set { if (group == 0 || value) Set(value); }
	}

	void Set(bool state)
	{
		if (mIsActive == state) return;
		if (group != 0)
		{
			UIToggle other = GetActiveToggle(group);
			if (state)
			{
				mActive[group] = this;
				if (other != null && other != this) other.Set(false);
			}
			else if (other == this) mActive.Remove(group);
		}
		mIsActive = state;
		EventDelegate.Execute(onChange);
	}

	void OnEnable() { if (mIsActive && group != 0 && GetActiveToggle(group) == null) mActive[group] = this; }

	void OnDisable() { if (group != 0 && GetActiveToggle(group) == this) mActive.Remove(group); }

	public void OnClick() { if (enabled) value = !value; }

	public override string ToString() { return "UIToggle " + (mIsActive ? "on" : "off") + (group != 0 ? " group " + group : ""); }
}

public class UIScrollView : MonoBehaviour
{
	public override string ToString() { return "UIScrollView"; }
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	public override string ToString() { return "UIDragScrollView"; }
}
