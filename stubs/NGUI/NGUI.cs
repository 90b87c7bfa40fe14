// Stand-ins for the NGUI UI kit's widgets (the kit can't be had here), in the global namespace as
// src/ uses them: labels, sliders, the text input, event delegates and NGUITools. Nothing is drawn;
// the player's screen prints what they hold.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class EventDelegate
{
	public delegate void Callback();

	Callback callback;

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = new EventDelegate { callback = callback };
		list.Add(d);
		return d;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach(EventDelegate d in list.ToArray())
		{
			d.callback();
		}
	}
}

public class UIProgressBar : MonoBehaviour
{
	/// <summary>
	/// The bar whose onChange list is running.
	/// </summary>
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	float mValue = 1;

	public float value
	{
		get { return mValue; }
		set
		{
			if(mValue != value)
			{
				mValue = value;
				current = this;
				EventDelegate.Execute(onChange);
				current = null;
			}
		}
	}
}

public class UISlider : UIProgressBar { }

/// <summary>
/// A text field whose value is shown in its label; an empty value shows the label's first text.
/// </summary>
public class UIInput : MonoBehaviour
{
	/// <summary>
	/// The field whose onSubmit list is running.
	/// </summary>
	public static UIInput current;

	public UILabel label;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	string mValue = "";
	string defaultText;

	public string value
	{
		get { return mValue; }
		set
		{
			if(defaultText == null)
			{
				defaultText = label.text;
			}
			mValue = value ?? "";
			label.text = mValue == "" ? defaultText : mValue;
		}
	}

	public void Submit()
	{
		current = this;
		EventDelegate.Execute(onSubmit);
		current = null;
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}
