// Stand-in for the NGUI plug-in: UITexture, a widget showing one texture.
using UnityEngine;

/// <summary>
/// Texture and shader fall back to the material's when unset; each setter marks the widget changed
/// only on a new value.
/// </summary>
public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;
	[SerializeField] Shader mShader;
	[SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public Texture mainTexture
	{
		get { return mTexture != null ? mTexture : (mMat != null ? mMat.mainTexture : null); }
		set { if (mTexture != value) { mTexture = value; MarkAsChanged(); } }
	}

	public Material material
	{
		get { return mMat; }
		set { if (mMat != value) { mMat = value; MarkAsChanged(); } }
	}

	public Shader shader
	{
		get { return mShader != null ? mShader : (mMat != null ? mMat.shader : null); }
		set { if (mShader != value) { mShader = value; MarkAsChanged(); } }
	}

	public Rect uvRect
	{
		get { return mRect; }
		set { if (mRect != value) { mRect = value; MarkAsChanged(); } }
	}

	/// <summary>Sizes the widget to the texture's pixels.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Texture tex = mainTexture;
		if (tex != null && tex.width > 0 && tex.height > 0 && mType != Type.Tiled && mType != Type.Sliced) SetDimensions(tex.width, tex.height);
	}
}
