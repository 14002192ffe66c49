using UnityEngine;

/// <summary>
/// The project's art-text label: a widget of its own beside NGUI's UILabel (the version tools
/// look for a UILabel first and a UILabelExt second), whose font is one of the game's fonts
/// chosen by FontType (ChangeFontType) rather than a font asset. Text is laid out like a label:
/// markup stripped when encoding is on, wrapped to the width, and a self-sizing label
/// (ResizeFreely / ResizeHeight) takes the printed size.
/// </summary>
public class UILabelExt : UIWidget
{
    /// <summary>Same members and order as UILabel.Overflow and AdjustOverflow, which are cast to it.</summary>
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    [SerializeField] string mText = "";
    [SerializeField] FontType mFontType = FontType.STHeiti;
    [SerializeField] int mFontSize = 16;
    [SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
    [SerializeField] bool mEncoding = true;
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] UILabel.Effect mEffectStyle = UILabel.Effect.None;
    [SerializeField] Color mEffectColor = Color.black;
    [SerializeField] int mSpacingX = 0;
    [SerializeField] int mSpacingY = 0;
    [SerializeField] bool mUseFloatSpacing = false;
    [SerializeField] float mFloatSpacingX = 0f;
    [SerializeField] float mFloatSpacingY = 0f;

    /// <summary>True once the text was set by code (not the text the label was made with).</summary>
    public bool isTextChange = false;
    /// <summary>While true, setting the text does not count as a change by code.</summary>
    [System.NonSerialized] public bool isLockTextChange = false;

    [System.NonSerialized] Font mTrueTypeFont;
    [System.NonSerialized] string mProcessedText;
    [System.NonSerialized] Vector2 mPrintedSize;

    public string text
    {
        get { return mText; }
        set
        {
            if (value == null) value = "";
            if (!isLockTextChange) isTextChange = true;
            MU.VersionTool.UIChangeLabel.SetLabelTextExt(this, value, isLockTextChange);
            if (mText == value) return;
            mText = value;
            ProcessText();
        }
    }

    public FontType FontType
    {
        get { return mFontType; }
        set { ChangeFontType(value); }
    }

    /// <summary>The font of the current FontType, once TextManager has loaded the fonts.</summary>
    public Font trueTypeFont
    {
        get { return mTrueTypeFont; }
    }

    /// <summary>
    /// Switches to another of the game's fonts and lays the text out again.
    /// </summary>
    public void ChangeFontType(FontType pType)
    {
        mFontType = pType;
        mTrueTypeFont = TextManager.GetFont(pType);
        ProcessText();
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { value = Mathf.Clamp(value, 0, 256); if (mFontSize != value) { mFontSize = value; ProcessText(); } }
    }

    public NGUIText.Alignment alignment
    {
        get { return mAlignment; }
        set { if (mAlignment != value) { mAlignment = value; MarkAsChanged(); } }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set { if (mOverflow != value) { mOverflow = value; ProcessText(); } }
    }

    public UILabel.Effect effectStyle
    {
        get { return mEffectStyle; }
        set { if (mEffectStyle != value) { mEffectStyle = value; MarkAsChanged(); } }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { if (mEffectColor != value) { mEffectColor = value; MarkAsChanged(); } }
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

    private float EffectiveSpacingX { get { return mUseFloatSpacing ? mFloatSpacingX : mSpacingX; } }
    private float EffectiveSpacingY { get { return mUseFloatSpacing ? mFloatSpacingY : mSpacingY; } }

    public string processedText
    {
        get { if (mProcessedText == null) ProcessText(); return mProcessedText; }
    }

    public Vector2 printedSize
    {
        get { if (mProcessedText == null) ProcessText(); return mPrintedSize; }
    }

    /// <summary>Lays the text out again and, for a self-sizing label, takes the printed size.</summary>
    public void ProcessText()
    {
        string plain = mEncoding ? NGUIText.StripSymbols(mText) : mText;
        float sx = EffectiveSpacingX, sy = EffectiveSpacingY;
        int wrapWidth = mOverflow == Overflow.ResizeFreely ? 0 : mWidth;
        string wrapped;
        NGUIText.WrapText(plain, mFontSize, sx, wrapWidth, 0, out wrapped);
        mProcessedText = wrapped;
        NGUIText.dynamicFont = mTrueTypeFont;
        NGUIText.bitmapFont = null;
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
        if (autoResizeBoxCollider) ResizeCollider();
        MarkAsChanged();
    }

    protected override void SetSize(int w, int h)
    {
        bool widthChanged = w != mWidth;
        base.SetSize(w, h);
        if (widthChanged && mOverflow != Overflow.ResizeFreely && mProcessedText != null) ProcessText();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (mTrueTypeFont == null) mTrueTypeFont = TextManager.GetFont(mFontType);
        if (mProcessedText == null) ProcessText();
    }
}
