// Stand-in for the NGUI plug-in: UIAtlas (a list of named sprite rectangles over one material) and UISpriteData.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int x = 0;
	public int y = 0;
	public int width = 0;
	public int height = 0;
	public int borderLeft = 0;
	public int borderRight = 0;
	public int borderTop = 0;
	public int borderBottom = 0;
	public int paddingLeft = 0;
	public int paddingRight = 0;
	public int paddingTop = 0;
	public int paddingBottom = 0;


	public void SetRect(int x, int y, int width, int height)
	{
		this.x = x; this.y = y; this.width = width; this.height = height;
	}

	public void SetPadding(int left, int bottom, int right, int top)
	{
		paddingLeft = left; paddingBottom = bottom; paddingRight = right; paddingTop = top;
	}

	public void SetBorder(int left, int bottom, int right, int top)
	{
		borderLeft = left; borderBottom = bottom; borderRight = right; borderTop = top;
	}

	public void CopyFrom(UISpriteData sd)
	{
		name = sd.name;
		SetRect(sd.x, sd.y, sd.width, sd.height);
		SetBorder(sd.borderLeft, sd.borderBottom, sd.borderRight, sd.borderTop);
		SetPadding(sd.paddingLeft, sd.paddingBottom, sd.paddingRight, sd.paddingTop);
	}
}

public class UIAtlas : MonoBehaviour
{
	[SerializeField] Material material;
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
	[SerializeField] float mPixelSize = 1f;
	[SerializeField] UIAtlas mReplacement;

	public Material spriteMaterial
	{
		get { return mReplacement != null ? mReplacement.spriteMaterial : material; }
		set { if (mReplacement != null) mReplacement.spriteMaterial = value; else material = value; }
	}

	public Texture texture { get { Material m = spriteMaterial; return m != null ? m.mainTexture : null; } }

	public List<UISpriteData> spriteList
	{
		get { return mReplacement != null ? mReplacement.spriteList : mSprites; }
		set { if (mReplacement != null) mReplacement.spriteList = value; else mSprites = value ?? new List<UISpriteData>(); }
	}

	public float pixelSize
	{
		get { return mReplacement != null ? mReplacement.pixelSize : mPixelSize; }
		set { if (mReplacement != null) mReplacement.pixelSize = value; else mPixelSize = value; }
	}

	/// <summary>Another atlas that this one forwards to.</summary>
	public UIAtlas replacement
	{
		get { return mReplacement; }
		// Assigning this atlas to itself keeps the old replacement, where NGUI sets it to null;
		// NGUI also unlinks a mutual replacement and calls MarkAsChanged, which this stub skips.
		set { if (value != this) mReplacement = value; }
	}

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData sd in spriteList) if (sd != null && sd.name == name) return sd;
		return null;
	}

	public List<string> GetListOfSprites()
	{
		List<string> names = new List<string>();
		foreach (UISpriteData sd in spriteList) if (sd != null && !string.IsNullOrEmpty(sd.name)) names.Add(sd.name);
		return names;
	}

	/// <summary>
	/// Refreshes only sprites whose atlas is exactly this object; NGUI also follows replacement
	/// atlases and refreshes fonts and labels.
	/// </summary>
	public void MarkAsChanged()
	{
		foreach (UISprite sp in FindObjectsOfType<UISprite>())
			if (sp.atlas == this) sp.MarkAsChanged();
	}
}
