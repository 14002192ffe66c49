// Stand-in for the NGUI plug-in: UILabel, a widget showing a text (with the project's additions isTextChange,
// isLockTextChange, isKeepCharCount and FontType). The printed size is NGUIText's estimate; a label that resizes
// itself (ResizeFreely / ResizeHeight) takes that size when its text or settings change.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
	public enum Crispness { Never, OnDesktop, Always }

	[SerializeField] string mText = "";
	[SerializeField] Font mTrueTypeFont;
	[SerializeField] UIFont mFont;
	[SerializeField] int mFontSize = 16;
	[SerializeField] FontType mFontType = FontType.STHeiti;
	[SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
	[SerializeField] bool mEncoding = true;
	[SerializeField] int mMaxLineCount = 0;
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] Vector2 mEffectDistance = Vector2.one;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] bool mApplyGradient = false;
	[SerializeField] Color mGradientTop = Color.white;
	[SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
	[SerializeField] int mSpacingX = 0;
	[SerializeField] int mSpacingY = 0;
	[SerializeField] bool mUseFloatSpacing = false;
	[SerializeField] float mFloatSpacingX = 0f;
	[SerializeField] float mFloatSpacingY = 0f;

	/// <summary>Project addition: true once the text was set by code (not the text the label was made with).</summary>
	public bool isTextChange = false;
	/// <summary>Project addition: while true, setting the text does not count as a change by code.</summary>
	[System.NonSerialized] public bool isLockTextChange = false;
	/// <summary>Project addition: keep the number of characters when the text is fitted (chat lines).</summary>
	public bool isKeepCharCount = false;

	[System.NonSerialized] string mProcessedText;
	[System.NonSerialized] Vector2 mPrintedSize;

	public string text
	{
		get { return mText; }
		set
		{
			if (value == null) value = "";
			if (!isLockTextChange) isTextChange = true;
			if (mText == value) return;
			mText = value;
			ProcessText();
		}
	}

	public Font trueTypeFont
	{
		get { return mTrueTypeFont; }
		set { if (mTrueTypeFont != value) { mTrueTypeFont = value; ProcessText(); } }
	}

	public UIFont bitmapFont
	{
		get { return mFont; }
		set { if (mFont != value) { mFont = value; ProcessText(); } }
	}

	/// <summary>Project addition: which of the game's fonts the label uses.</summary>
	public FontType FontType
	{
		get { return mFontType; }
		set { mFontType = value; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { value = Mathf.Clamp(value, 0, 256); if (mFontSize != value) { mFontSize = value; ProcessText(); } }
	}

	public int defaultFontSize { get { return mFont != null && mTrueTypeFont == null ? mFont.defaultSize : mFontSize; } }

	public NGUIText.Alignment alignment
	{
		get { return mAlignment; }
		set { if (mAlignment != value) { mAlignment = value; MarkAsChanged(); } }
	}

	public bool supportEncoding
	{
		get { return mEncoding; }
		set { if (mEncoding != value) { mEncoding = value; ProcessText(); } }
	}

	public int maxLineCount
	{
		get { return mMaxLineCount; }
		set { if (mMaxLineCount != value) { mMaxLineCount = Mathf.Max(value, 0); ProcessText(); } }
	}

	public bool multiLine
	{
		get { return mMaxLineCount != 1; }
		set { maxLineCount = value ? 0 : 1; }
	}

	public Effect effectStyle
	{
		get { return mEffectStyle; }
		set { if (mEffectStyle != value) { mEffectStyle = value; MarkAsChanged(); } }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { if (mEffectColor != value) { mEffectColor = value; MarkAsChanged(); } }
	}

	public Vector2 effectDistance
	{
		get { return mEffectDistance; }
		set { if (mEffectDistance != value) { mEffectDistance = value; MarkAsChanged(); } }
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set { if (mOverflow != value) { mOverflow = value; ProcessText(); } }
	}

	public bool applyGradient
	{
		get { return mApplyGradient; }
		set { if (mApplyGradient != value) { mApplyGradient = value; MarkAsChanged(); } }
	}

	public Color gradientTop
	{
		get { return mGradientTop; }
		set { if (mGradientTop != value) { mGradientTop = value; MarkAsChanged(); } }
	}

	public Color gradientBottom
	{
		get { return mGradientBottom; }
		set { if (mGradientBottom != value) { mGradientBottom = value; MarkAsChanged(); } }
	}

	public int spacingX
	{
		get { return mSpacingX; }
		set { if (mSpacingX != value) { mSpacingX = value; ProcessText(); } }
	}

	public int spacingY
	{
		get { return mSpacingY; }
		set { if (mSpacingY != value) { mSpacingY = value; ProcessText(); } }
	}

	public bool useFloatSpacing
	{
		get { return mUseFloatSpacing; }
		set { if (mUseFloatSpacing != value) { mUseFloatSpacing = value; ProcessText(); } }
	}

	public float floatSpacingX
	{
		get { return mFloatSpacingX; }
		set { if (mFloatSpacingX != value) { mFloatSpacingX = value; ProcessText(); } }
	}

	public float floatSpacingY
	{
		get { return mFloatSpacingY; }
		set { if (mFloatSpacingY != value) { mFloatSpacingY = value; ProcessText(); } }
	}

	public float effectiveSpacingX { get { return mUseFloatSpacing ? mFloatSpacingX : mSpacingX; } }
	public float effectiveSpacingY { get { return mUseFloatSpacing ? mFloatSpacingY : mSpacingY; } }

	/// <summary>The text as printed: markup taken out when encoding is on, wrapped to the width.</summary>
	public string processedText
	{
		get { if (mProcessedText == null) ProcessText(); return mProcessedText; }
	}

	public Vector2 printedSize
	{
		get { if (mProcessedText == null) ProcessText(); return mPrintedSize; }
	}

	public override Vector4 drawingDimensions { get { return base.drawingDimensions; } }

	/// <summary>Lays the text out again and, for a self-sizing label, takes the printed size as the widget size.</summary>
	public void ProcessText()
	{
		string plain = mEncoding ? NGUIText.StripSymbols(mText) : mText;
		float sx = effectiveSpacingX, sy = effectiveSpacingY;
		int wrapWidth = mOverflow == Overflow.ResizeFreely ? 0 : mWidth;
		string wrapped;
		NGUIText.WrapText(plain, mFontSize, sx, wrapWidth, mMaxLineCount, out wrapped);
		mProcessedText = wrapped;
		NGUIText.finalSize = mFontSize;
		NGUIText.finalSpacingX = sx;
		NGUIText.spacingY = sy;
		NGUIText.finalLineHeight = mFontSize + sy;
		NGUIText.fontScale = 1f;
		NGUIText.regionWidth = 0;
		NGUIText.rectWidth = 0;
		NGUIText.maxLines = 0;
		NGUIText.encoding = false;
		mPrintedSize = NGUIText.CalculatePrintedSize(wrapped);
		if (mOverflow == Overflow.ResizeFreely)
			SetSize(Mathf.Max(Mathf.CeilToInt(mPrintedSize.x), minWidth), Mathf.Max(Mathf.CeilToInt(mPrintedSize.y), minHeight));
		else if (mOverflow == Overflow.ResizeHeight)
			SetSize(mWidth, Mathf.Max(Mathf.CeilToInt(mPrintedSize.y), minHeight));
		MarkAsChanged();
	}

	protected override void SetSize(int w, int h)
	{
		bool widthChanged = w != mWidth;
		base.SetSize(w, h);
		if (widthChanged && mOverflow != Overflow.ResizeFreely && mProcessedText != null) ProcessText();
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		ProcessText();
	}

	/// <summary>The text wrapped to the width of the label, and whether it fits its height.</summary>
	public bool Wrap(string text, out string final) { return Wrap(text, out final, 1000000); }

	public bool Wrap(string text, out string final, int height)
	{
		int lines = mMaxLineCount;
		if (lines <= 0)
		{
			float lineHeight = mFontSize + effectiveSpacingY;
			lines = lineHeight > 0f ? Mathf.Max(1, Mathf.FloorToInt((height + effectiveSpacingY) / lineHeight)) : 0;
		}
		return NGUIText.WrapText(mEncoding ? NGUIText.StripSymbols(text) : text, mFontSize, effectiveSpacingX, mWidth, lines, out final);
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		if (mProcessedText == null) ProcessText();
	}
}
