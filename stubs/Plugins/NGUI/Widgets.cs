// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UIBasicSprite, UISprite, UI2DSprite, UITexture): data holders, nothing drawn.
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public int depth;
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public Pivot pivot = Pivot.Center;

	public override float alpha { get { return color.a; } set { color.a = value; } }

	// Headless there is no geometry to keep in place, so it is the same as pivot.
	public Pivot rawPivot { get { return pivot; } set { pivot = value; } }
}

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	static readonly Regex colorTags = new Regex(@"\[[0-9a-fA-F]{6}\]|\[-\]");

	public string text = string.Empty;
	public Color effectColor = Color.white;
	public Overflow overflowMethod = Overflow.ResizeFreely;
	public int fontSize = 20;

	// A deterministic measure: every character is fontSize wide and every line fontSize high;
	// all overflow modes but ResizeFreely wrap at the widget's width. Colour tags take no room.
	public Vector2 printedSize
	{
		get
		{
			float w = 0f;
			int lines = 0;
			bool wrap = overflowMethod != Overflow.ResizeFreely && width > 0;
			foreach (string line in colorTags.Replace(text ?? string.Empty, string.Empty).Split('\n'))
			{
				float lw = line.Length * fontSize;
				lines += wrap && lw > width ? (int)Math.Ceiling(lw / width) : 1;
				w = Math.Max(w, wrap ? Math.Min(lw, width) : lw);
			}
			return new Vector2(w, lines * fontSize);
		}
	}
}

public abstract class UIBasicSprite : UIWidget
{
	float mFill = 1f;

	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	public string spriteName = string.Empty;

	public void MakePixelPerfect() { }
}

public class UI2DSprite : UIBasicSprite { }

public class UITexture : UIBasicSprite
{
	Material mMat;

	public Texture mainTexture;

	public Material material { get { return mMat ?? (mMat = new Material()); } set { mMat = value; } }
}
