using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Per-version text data of the UI: the game's fonts (FontType), the localization keys added to
/// marked labels (UILabelMark.OnChangeLabel), the label layout changes of foreign versions
/// (UILabelMark.OnAdjustLabel), the label paths the version tool shows, and the sprite
/// replacements. VersionManager.Init/InitAfterLoad load them; the tables are the version tool's
/// CSV files (ConfigManager formats), read from the downloaded res folder
/// (res/VersionTool/&lt;version&gt;/…) or else from the project's VersionTool/Csv folder.
/// </summary>
public class TextManager
{
    private const string ADJUST_INFO_FILE = "AdjustInfo.txt";
    private const string LABEL_PATH_FILE = "UILabelPath.txt";
    private const string ADD_LOCALIZATION_FILE = "AddLocalizationKey.txt";
    private const string REPLACE_SPRITE_FILE = "RepateSprite.txt";
    private const string COMMON_FOLDER = "common";

    private static Dictionary<FontType, Font> m_FontDic = new Dictionary<FontType, Font>();
    private static Dictionary<int, LocalizationMap> m_AddLocalizationDic = new Dictionary<int, LocalizationMap>();
    private static Dictionary<int, LabelPathInfo> m_LabelPathDic = new Dictionary<int, LabelPathInfo>();
    private static Dictionary<int, AdjustLabel> m_AdjustLabelDic = new Dictionary<int, AdjustLabel>();
    /// <summary>Key "atlas&amp;sprite", as ConfigManager.ReadRepateSprite keys it.</summary>
    private static Dictionary<string, ReplaceSprite> m_ReplaceSpriteDic = new Dictionary<string, ReplaceSprite>();

    /// <summary>
    /// Full path of a version tool table: the res copy first, then the project's VersionTool/Csv
    /// copy; null when neither exists.
    /// </summary>
    private static string FindTable(string pFolder, string pFile)
    {
        string rel = pFolder + "/" + pFile;
        string resPath = MU.Tool.PathHelper.GetInstance().F_PathCombineRes("VersionTool/" + rel);
        if (File.Exists(resPath))
        {
            return resPath;
        }
        string toolPath = Application.dataPath + "/VersionTool/Csv/" + rel;
        if (File.Exists(toolPath))
        {
            return toolPath;
        }
        return null;
    }

    private static string VersionFolder
    {
        get { return VersionManager.V_CurVersionType.ToString(); }
    }

    #region 字体

    /// <summary>
    /// Loads the font of every FontType: the version's own font (Resources Font/&lt;version&gt;/&lt;name&gt;)
    /// before the common one (Font/&lt;name&gt;); a font that ships with neither is the system font
    /// of that name.
    /// </summary>
    public static void InitFont()
    {
        foreach (FontType type in Enum.GetValues(typeof(FontType)))
        {
            string name = type.ToString();
            Font font = Resources.Load<Font>("Font/" + VersionFolder + "/" + name);
            if (font == null)
            {
                font = Resources.Load<Font>("Font/" + name);
            }
            if (font == null)
            {
                font = new Font(name);
                font.fontNames = new string[] { name };
            }
            m_FontDic[type] = font;
        }
    }

    /// <summary>
    /// After login every label on screen that has no font yet takes the font of its FontType.
    /// </summary>
    public static void InitCommonFont()
    {
        if (m_FontDic.Count == 0)
        {
            InitFont();
        }
        UILabel[] labels = UnityEngine.Object.FindObjectsOfType<UILabel>();
        for (int i = 0; i < labels.Length; i++)
        {
            if (labels[i].trueTypeFont == null && labels[i].bitmapFont == null)
            {
                labels[i].trueTypeFont = GetFont(labels[i].FontType);
            }
        }
        UILabelExt[] labelExts = UnityEngine.Object.FindObjectsOfType<UILabelExt>();
        for (int i = 0; i < labelExts.Length; i++)
        {
            if (labelExts[i].trueTypeFont == null)
            {
                labelExts[i].ChangeFontType(labelExts[i].FontType);
            }
        }
    }

    public static Font GetFont(FontType pType)
    {
        Font font;
        if (m_FontDic.TryGetValue(pType, out font))
        {
            return font;
        }
        if (m_FontDic.TryGetValue(FontType.STHeiti, out font))
        {
            return font;
        }
        return null;
    }

    #endregion

    #region 多国语言

    /// <summary>
    /// Loads the localization keys added to marked labels ("GUID,Localization" rows).
    /// </summary>
    public static void InitAddLocalization()
    {
        string path = FindTable(VersionFolder, ADD_LOCALIZATION_FILE) ?? FindTable(COMMON_FOLDER, ADD_LOCALIZATION_FILE);
        m_AddLocalizationDic.Clear();
        if (path != null)
        {
            ConfigManager.ReadAddLocalization(m_AddLocalizationDic, path);
        }
    }

    public static LocalizationMap GetAddLocalization(int pGUID)
    {
        LocalizationMap map;
        m_AddLocalizationDic.TryGetValue(pGUID, out map);
        return map;
    }

    #endregion

    #region 适配

    /// <summary>
    /// Loads the label paths and the version's layout changes (AdjustInfo rows).
    /// </summary>
    public static void InitAdjustLabel()
    {
        m_LabelPathDic.Clear();
        string pathFile = FindTable(COMMON_FOLDER, LABEL_PATH_FILE);
        if (pathFile != null)
        {
            ConfigManager.ReadUIPath(m_LabelPathDic, pathFile);
        }
        m_AdjustLabelDic.Clear();
        string adjustFile = FindTable(VersionFolder, ADJUST_INFO_FILE);
        if (adjustFile != null)
        {
            Dictionary<int, AdjustInfoConfig> infos = new Dictionary<int, AdjustInfoConfig>();
            ConfigManager.ReadAdjustInfo(infos, adjustFile);
            foreach (AdjustInfoConfig info in infos.Values)
            {
                UpdateAdjustLabel(info.m_GUID, info.m_OldText, info.m_Text, info.m_OldConfig, info.m_Config);
            }
        }
    }

    /// <summary>
    /// Sets the layout change of one label from its original and current text and config; a
    /// label whose current state equals the original has none.
    /// </summary>
    public static void UpdateAdjustLabel(int pGUID, string pOldText, string pText, string pOldConfig, string pConfig)
    {
        AdjustLabel adjust = new AdjustLabel();
        adjust.F_Init(pGUID, pOldText, pText, pOldConfig, pConfig);
        if (adjust.V_HasChange)
        {
            m_AdjustLabelDic[pGUID] = adjust;
        }
        else
        {
            m_AdjustLabelDic.Remove(pGUID);
        }
    }

    public static AdjustLabel GetAdjustLabel(int pGUID)
    {
        AdjustLabel adjust;
        m_AdjustLabelDic.TryGetValue(pGUID, out adjust);
        return adjust;
    }

    public static LabelPathInfo GetLabelPath(int pGUID)
    {
        LabelPathInfo info;
        m_LabelPathDic.TryGetValue(pGUID, out info);
        return info;
    }

    /// <summary>
    /// Applies a text style ("Key:Value|…": FontSize, FontType, Color, Effect, EffectColor,
    /// SpacingX, SpacingY; colours as RRGGBB or RRGGBBAA) to an art label. Unknown keys and bad
    /// values are skipped.
    /// </summary>
    public static void SetLabelExt(UILabelExt pLabel, string pTextStyle)
    {
        if (pLabel == null || string.IsNullOrEmpty(pTextStyle))
        {
            return;
        }
        string[] property = pTextStyle.Split('|');
        for (int i = 0; i < property.Length; i++)
        {
            string[] temp = property[i].Split(':');
            if (temp.Length != 2)
            {
                continue;
            }
            string value = temp[1].Trim();
            int iValue;
            Color color;
            switch (temp[0].Trim())
            {
                case "FontSize":
                    if (int.TryParse(value, out iValue))
                    {
                        pLabel.fontSize = iValue;
                    }
                    break;
                case "FontType":
                    if (Enum.IsDefined(typeof(FontType), value))
                    {
                        pLabel.ChangeFontType((FontType)Enum.Parse(typeof(FontType), value));
                    }
                    break;
                case "Color":
                    if (TryParseColor(value, out color))
                    {
                        pLabel.color = color;
                    }
                    break;
                case "Effect":
                    if (Enum.IsDefined(typeof(UILabel.Effect), value))
                    {
                        pLabel.effectStyle = (UILabel.Effect)Enum.Parse(typeof(UILabel.Effect), value);
                    }
                    break;
                case "EffectColor":
                    if (TryParseColor(value, out color))
                    {
                        pLabel.effectColor = color;
                    }
                    break;
                case "SpacingX":
                    if (int.TryParse(value, out iValue))
                    {
                        pLabel.spacingX = iValue;
                    }
                    break;
                case "SpacingY":
                    if (int.TryParse(value, out iValue))
                    {
                        pLabel.spacingY = iValue;
                    }
                    break;
            }
        }
    }

    private static bool TryParseColor(string pHex, out Color pColor)
    {
        pColor = Color.white;
        if (pHex.StartsWith("#"))
        {
            pHex = pHex.Substring(1);
        }
        if (pHex.Length != 6 && pHex.Length != 8)
        {
            return false;
        }
        uint rgba;
        if (!uint.TryParse(pHex, System.Globalization.NumberStyles.HexNumber, null, out rgba))
        {
            return false;
        }
        if (pHex.Length == 6)
        {
            rgba = (rgba << 8) | 0xFF;
        }
        pColor = new Color(((rgba >> 24) & 0xFF) / 255f, ((rgba >> 16) & 0xFF) / 255f, ((rgba >> 8) & 0xFF) / 255f, (rgba & 0xFF) / 255f);
        return true;
    }

    #endregion

    #region 图片替换

    /// <summary>
    /// Loads the version's sprite replacements: "atlas,sprite,replacement sprite,replacement
    /// localization key,text position x_y_z,text style[,…]".
    /// </summary>
    public static void InitReplaceSprite()
    {
        m_ReplaceSpriteDic.Clear();
        string path = FindTable(VersionFolder, REPLACE_SPRITE_FILE);
        if (path == null)
        {
            return;
        }
        Dictionary<string, string> lines = new Dictionary<string, string>();
        ConfigManager.ReadRepateSprite(lines, path);
        foreach (KeyValuePair<string, string> line in lines)
        {
            string[] values = line.Value.Split(',');
            ReplaceSprite replace = new ReplaceSprite();
            replace.m_ReplaceSpriteName = values.Length > 2 ? values[2] : string.Empty;
            replace.m_ReplaceText = values.Length > 3 ? values[3] : string.Empty;
            if (values.Length > 4 && !string.IsNullOrEmpty(values[4]))
            {
                string[] pos = values[4].Split('_');
                float x, y, z = 0f;
                if (pos.Length >= 2 && float.TryParse(pos[0], out x) && float.TryParse(pos[1], out y))
                {
                    if (pos.Length > 2)
                    {
                        float.TryParse(pos[2], out z);
                    }
                    replace.m_TextPos = new Vector3(x, y, z);
                }
            }
            replace.m_TextStyle = values.Length > 5 ? values[5] : string.Empty;
            m_ReplaceSpriteDic[line.Key] = replace;
        }
    }

    #endregion
}
