// Stand-in for the NGUI plug-in: NGUIText, the shared text settings and the text measuring.
// There is no font rendering: a character is taken as half the font size wide (a wide, e.g. CJK, character as
// the full size) plus the spacing, and a line as the line height.
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }
	public enum SymbolStyle { None, Normal, Colored }

	public static UIFont bitmapFont;
	public static Font dynamicFont;
	public static int fontSize = 16;
	public static float fontScale = 1f;
	public static float pixelDensity = 1f;
	public static int finalSize = 0;
	public static int rectWidth = 1000000;
	public static int regionWidth = 1000000;
	public static int maxLines = 0;
	public static float spacingX = 0f;
	public static float spacingY = 0f;
	public static float finalSpacingX = 0f;
	public static float finalLineHeight = 0f;
	public static Alignment alignment = Alignment.Left;
	public static bool encoding = false;

	static readonly Regex sSymbols = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisuc]|/?sub|/?sup|url=[^\]]*|/url)\]");

	/// <summary>The text without NGUI's markup ([rrggbb], [-], [b], [url=...] ...).</summary>
	public static string StripSymbols(string text)
	{
		if (string.IsNullOrEmpty(text)) return text;
		return sSymbols.Replace(text, "");
	}

	public static float CharWidth(char c, float size)
	{
		return c < 0x2E80 ? size * 0.5f : size;
	}

	/// <summary>Lays the text out in lines no wider than maxWidth (0: no limit). Returns (widest line, line count,
	/// width of the last line).</summary>
	static Vector3 Measure(string text, float size, float spacing, float maxWidth, int lineLimit)
	{
		if (string.IsNullOrEmpty(text)) return Vector3.zero;
		float widest = 0f, x = 0f;
		int lines = 1;
		foreach (char c in text)
		{
			if (c == '\r') continue;
			if (c == '\n')
			{
				if (lineLimit > 0 && lines >= lineLimit) break;
				widest = Mathf.Max(widest, x); x = 0f; lines++;
				continue;
			}
			float w = CharWidth(c, size) + spacing;
			if (maxWidth > 0f && x > 0f && x + w > maxWidth + 0.01f)
			{
				if (lineLimit > 0 && lines >= lineLimit) break;
				widest = Mathf.Max(widest, x); x = 0f; lines++;
			}
			x += w;
		}
		widest = Mathf.Max(widest, x);
		return new Vector3(widest, lines, x);
	}

	/// <summary>The size of the text printed with the current settings (finalSize, finalSpacingX, finalLineHeight, regionWidth).</summary>
	public static Vector2 CalculatePrintedSize(string text)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		float size = finalSize > 0 ? finalSize : fontSize;
		float lineHeight = finalLineHeight > 0f ? finalLineHeight : size + spacingY;
		Vector3 m = Measure(encoding ? StripSymbols(text) : text, size * fontScale, finalSpacingX, regionWidth > 0 ? regionWidth : rectWidth, maxLines);
		return new Vector2(m.x, m.y * lineHeight - (m.y > 0 ? spacingY : 0f));
	}

	/// <summary>Measures a text as the label would print it: x the widest line, y the height, z where the last line ends.</summary>
	public static Vector3 CalculatePrintedSize(UILabel label, string text, int maxWidth, int lineLimit, float heightOffset, bool stripSymbols = false)
	{
		if (label == null || string.IsNullOrEmpty(text)) return Vector3.zero;
		if (stripSymbols || label.supportEncoding) text = StripSymbols(text);
		float spacingXValue = label.useFloatSpacing ? label.floatSpacingX : label.spacingX;
		float spacingYValue = label.useFloatSpacing ? label.floatSpacingY : label.spacingY;
		Vector3 m = Measure(text, label.fontSize, spacingXValue, maxWidth, lineLimit);
		float lineHeight = label.fontSize + spacingYValue + heightOffset;
		return new Vector3(m.x, m.y * lineHeight, m.z);
	}

	/// <summary>Cuts the text where it stops fitting into the width and line count; false if it was cut.</summary>
	public static bool WrapText(string text, float size, float spacing, int width, int lineLimit, out string final)
	{
		final = text ?? "";
		if (string.IsNullOrEmpty(text) || (width <= 0 && lineLimit <= 0)) return true;
		StringBuilder sb = new StringBuilder();
		float x = 0f;
		int lines = 1;
		foreach (char c in text)
		{
			if (c == '\n')
			{
				if (lineLimit > 0 && lines >= lineLimit) { final = sb.ToString(); return false; }
				sb.Append(c); x = 0f; lines++;
				continue;
			}
			float w = CharWidth(c, size) + spacing;
			if (width > 0 && x > 0f && x + w > width + 0.01f)
			{
				if (lineLimit > 0 && lines >= lineLimit) { final = sb.ToString(); return false; }
				sb.Append('\n'); x = 0f; lines++;
			}
			sb.Append(c); x += w;
		}
		final = sb.ToString();
		return true;
	}
}
