// Replaces NGUI (stubs/NGUI, see README "Stand-ins and replacements"): the widgets. UIRect, UIWidget, UILabel,
// UISprite, UITexture, UIBasicSprite, UIAtlas and UIDrawCall keep what the game sets on them (text, colour,
// sprite name, atlas, texture, size, depth, pivot, fill) so that it can be read back; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	Transform mTrans;
	protected float mAlpha = 1f;

	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public virtual float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	// Anchors are not modelled: nothing is anchored, so there is nothing to update.
	public void ResetAndUpdateAnchors() { }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	protected Color mColor = Color.white;
	protected int mWidth = 100;
	protected int mHeight = 100;
	protected Pivot mPivot = Pivot.Center;
	protected Material mMat;

	public int depth;

	// Nothing is drawn, so no draw call holds the widget.
	public UIDrawCall drawCall;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = Mathf.Clamp01(value); } }
	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }
	public virtual Material material { get { return mMat; } set { mMat = value; } }

	public void SetDimensions(int w, int h) { mWidth = w; mHeight = h; }

	// Moving the pivot keeps the widget's rectangle where it is: the transform moves to the new pivot point.
	public Pivot pivot
	{
		get { return mPivot; }
		set
		{
			if (mPivot == value) return;
			Vector2 before = PivotOffset(mPivot), after = PivotOffset(value);
			mPivot = value;
			Transform t = cachedTransform;
			Vector3 s = t.localScale;
			t.localPosition += new Vector3((after.x - before.x) * mWidth * s.x, (after.y - before.y) * mHeight * s.y, 0f);
		}
	}

	// Where the pivot sits in the rectangle, from its bottom-left corner (0..1 on each side).
	static Vector2 PivotOffset(Pivot p)
	{
		int i = (int)p;
		return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
	}
}

public class UILabel : UIWidget
{
	string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
	public UIAtlas atlas;
	public bool applyGradient;
	public Color gradientTop = Color.white;
	public Color gradientBottom = Color.white;

	public override Material material
	{
		get { return mMat != null ? mMat : (atlas != null ? atlas.spriteMaterial : null); }
		set { mMat = value; }
	}

	// The size of the sprite as the atlas lists it.
	public void MakePixelPerfect()
	{
		if (atlas == null) return;
		UISpriteData sp = atlas.spriteList.Find(s => s.name == spriteName);
		if (sp != null) SetDimensions(sp.width, sp.height);
	}
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;
	public Shader shader;

	// Textures here hold no pixels: the widget keeps its size.
	public void MakePixelPerfect() { }
}

public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial;
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UIDrawCall : MonoBehaviour
{
	public Material dynamicMaterial;
}
