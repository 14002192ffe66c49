using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The layout changes of one marked label (UILabelMark.m_GUID) for a foreign-language version,
/// built by TextManager from an AdjustInfo row: the original text and "Key:Value|..." config
/// against the current ones. Only what differs is flagged, so UILabelMark.OnAdjustLabel touches
/// nothing else on the label.
/// </summary>
public class AdjustLabel
{
    public int m_GUID;

    public bool m_bTextChange;
    public string m_strText = string.Empty;

    public bool m_FontSzieChange;
    public int m_FontSize;

    public bool m_bAlignmentChange;
    public NGUIText.Alignment m_Alignment;

    public bool m_bOverflowChange;
    public AdjustOverflow m_Overflow;

    public bool m_bPivotChange;
    public UIWidget.Pivot m_Pivot;

    public bool m_bSpacingXChange;
    public int m_SpacingX;

    public bool m_bSpacingYChange;
    public int m_SpacingY;

    public bool m_bWidthChange;
    public int m_Width;

    public bool m_bHeightChange;
    public int m_Height;

    public bool m_bPosChange;
    public Vector3 m_vPos;

    public bool m_bDepthChange;
    public int m_Depth;

    public bool m_bFontTypeChange;
    public FontType m_FontType;

    /// <summary>
    /// Fills the label's changes. Texts come as stored in AdjustInfo (newlines escaped, commas
    /// full-width). A config key counts as changed when the current config has it and the
    /// original config has another value or lacks it.
    /// </summary>
    public void F_Init(int pGUID, string pOldText, string pText, string pOldConfig, string pConfig)
    {
        m_GUID = pGUID;
        string oldText = UIAdjustLabel.ReplaceText(pOldText ?? string.Empty, false);
        string text = UIAdjustLabel.ReplaceText(pText ?? string.Empty, false);
        // Runtime labels are saved with empty texts (only their layout is adjusted).
        m_bTextChange = !string.IsNullOrEmpty(text) && text != oldText;
        m_strText = text;

        Dictionary<string, string> oldValues = SplitConfig(pOldConfig);
        Dictionary<string, string> newValues = SplitConfig(pConfig);
        AdjustProperty property = new AdjustProperty();
        try
        {
            property.F_Init(pConfig);
        }
        catch (Exception e)
        {
            Debug.LogError("AdjustLabel " + pGUID + " bad config '" + pConfig + "': " + e.Message);
            newValues.Clear();
        }

        m_FontSzieChange = IsChange(oldValues, newValues, "FontSize");
        m_FontSize = property.m_FontSize;
        m_bAlignmentChange = IsChange(oldValues, newValues, "Alignment");
        m_Alignment = property.m_Alignment;
        m_bOverflowChange = IsChange(oldValues, newValues, "Overflow");
        m_Overflow = property.m_Overflow;
        m_bPivotChange = IsChange(oldValues, newValues, "Pivot");
        m_Pivot = property.m_Pivot;
        m_bSpacingXChange = IsChange(oldValues, newValues, "SpacingX");
        m_SpacingX = property.m_SpacingX;
        m_bSpacingYChange = IsChange(oldValues, newValues, "SpacingY");
        m_SpacingY = property.m_SpacingY;
        m_bWidthChange = IsChange(oldValues, newValues, "Width");
        m_Width = property.m_Width;
        m_bHeightChange = IsChange(oldValues, newValues, "Height");
        m_Height = property.m_Height;
        m_bPosChange = IsChange(oldValues, newValues, "Pos");
        m_vPos = property.m_vPos;
        m_bDepthChange = IsChange(oldValues, newValues, "Depth");
        m_Depth = property.m_Depth;
        m_bFontTypeChange = IsChange(oldValues, newValues, "FontType");
        m_FontType = property.m_FontType;
    }

    /// <summary>
    /// True when anything at all is to be changed on the label.
    /// </summary>
    public bool V_HasChange
    {
        get
        {
            return m_bTextChange || m_FontSzieChange || m_bAlignmentChange || m_bOverflowChange || m_bPivotChange
                || m_bSpacingXChange || m_bSpacingYChange || m_bWidthChange || m_bHeightChange || m_bPosChange
                || m_bDepthChange || m_bFontTypeChange;
        }
    }

    private static bool IsChange(Dictionary<string, string> pOld, Dictionary<string, string> pNew, string pKey)
    {
        string newValue;
        if (!pNew.TryGetValue(pKey, out newValue))
        {
            return false;
        }
        string oldValue;
        return !pOld.TryGetValue(pKey, out oldValue) || oldValue != newValue;
    }

    /// <summary>
    /// "FontSize:20|Width:100" gives {FontSize:20, Width:100}; pieces without one ':' are skipped,
    /// as AdjustProperty.F_Init skips them.
    /// </summary>
    private static Dictionary<string, string> SplitConfig(string pConfig)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        if (string.IsNullOrEmpty(pConfig))
        {
            return values;
        }
        string[] property = pConfig.Split('|');
        for (int i = 0; i < property.Length; i++)
        {
            string[] temp = property[i].Split(':');
            if (temp.Length == 2)
            {
                values[temp[0]] = temp[1];
            }
        }
        return values;
    }
}
