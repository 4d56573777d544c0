// Stand-in for NGUI's UIButton: the sprite it shows when idle.
using UnityEngine;

public class UIButton : MonoBehaviour
{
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
}
