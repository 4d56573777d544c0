// Stand-in for NGUI's UIButton and EventDelegate: the sprite it shows when idle, and the methods hooked to its tap.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	/// <summary>The methods that a tap runs, as the scene hooks them (NGUI's On Click list).</summary>
	public List<EventDelegate> onClick = new List<EventDelegate>();

	string mNormalSprite;

	/// <summary>Setting it also shows it on the button's own UISprite, as NGUI does in the normal state.</summary>
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null)
				sprite.spriteName = value;
		}
	}

	void OnClick()
	{
		foreach (EventDelegate hook in onClick.ToArray())
			hook.Execute();
	}
}

/// <summary>A method of a behaviour, by name, as the editor saves a hook.</summary>
public class EventDelegate
{
	readonly MonoBehaviour mTarget;
	readonly string mMethodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	/// <summary>Calls the method on its behaviour alone.</summary>
	public void Execute()
	{
		Messages.Send(mTarget, mMethodName, null);
	}
}
