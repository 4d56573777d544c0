// Stand-in for NGUI's widget classes (UIWidget, UIBasicSprite, UISprite, UITexture, UILabel): they hold what is set.
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>A drawable NGUI element: colour and size as set.</summary>
public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}

public class UIBasicSprite : UIWidget
{
	public enum Flip
	{
		Nothing,
		Horizontally,
		Vertically,
		Both,
	}

	public Flip flip = Flip.Nothing;

	float mFillAmount = 1f;

	/// <summary>Filled part of the sprite, kept between 0 and 1 like NGUI does.</summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	public string spriteName = "";
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;
}

public class UILabel : UIWidget
{
	public string text = "";

	static readonly Regex UrlTag = new Regex(@"\[url=([^\]]*)\]");

	/// <summary>
	/// The link of the [url=…] tag under the given point. Without glyph geometry the label's
	/// first link stands for the one under the point; null when the text has no link.
	/// </summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		if (string.IsNullOrEmpty(text))
			return null;
		Match m = UrlTag.Match(text);
		return m.Success ? m.Groups[1].Value : null;
	}
}
