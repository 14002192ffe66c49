// Stand-in for the NGUI plug-in: UISprite, a widget showing one sprite of an atlas (kept by name).
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { if (mAtlas != value) { mAtlas = value; MarkAsChanged(); } }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { if (mSpriteName != value) { mSpriteName = value; MarkAsChanged(); } }
	}

	public bool isValid { get { return GetAtlasSprite() != null; } }

	public Material material { get { return mAtlas != null ? mAtlas.spriteMaterial : null; } }

	public Texture mainTexture { get { Material m = material; return m != null ? m.mainTexture : null; } }

	/// <summary>The atlas entry of the current sprite, or null.</summary>
	public UISpriteData GetAtlasSprite()
	{
		return mAtlas != null && !string.IsNullOrEmpty(mSpriteName) ? mAtlas.GetSprite(mSpriteName) : null;
	}

	/// <summary>Sizes the widget to the sprite's pixels (with its padding).</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mType == Type.Tiled || mType == Type.Sliced) return;
		UISpriteData sp = GetAtlasSprite();
		if (sp == null) return;
		int w = sp.width + sp.paddingLeft + sp.paddingRight;
		int h = sp.height + sp.paddingTop + sp.paddingBottom;
		if (w > 0 && h > 0) SetDimensions(w, h);
	}
}
