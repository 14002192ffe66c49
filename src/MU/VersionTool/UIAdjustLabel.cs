/*
 * Lets a developer Shift+right-click NGUI labels in play mode, capture or re-apply each label's
 * text and layout as an AdjustInfo record keyed by GUID, and save edits to text files under a
 * folder for the current version type. Start reads three files (Old, Me and the plain AdjustInfo
 * file, held as the SVN set) and merges them into one record per GUID, pushing Me entries that
 * differ from Old to TextManager. SaveAdjustInfo and F_RemoveInfo compare each record against the
 * Old and SVN sets to decide what goes into the Me file, and SaveAdjustInfo also writes a conflict
 * report. AdjustProperty turns a pipe-separated "Key:Value" config string into label settings and
 * back, and AdjustInfo binds one GUID to its label, texts and those config strings.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MU.VersionTool;
using System.IO;
using System.Text;

public class UIAdjustLabel : MonoBehaviour {

    /// <summary>
    /// Merged working set, one AdjustInfo per label GUID. Filled by LoadAdjustInfo and added to by
    /// Update when a label not yet known is clicked.
    /// </summary>
    private static Dictionary<int, AdjustInfo> m_AdjustInfoDic = new Dictionary<int, AdjustInfo>();
    /// <summary>
    /// Raw records read from AdjustInfo_Old.txt. They serve as the baseline that a record is
    /// compared against to decide whether it changed.
    /// </summary>
    private static Dictionary<int, AdjustInfoConfig> m_AdjustInfoDic_Old = new Dictionary<int, AdjustInfoConfig>();
    /// <summary>
    /// Raw records read from AdjustInfo_Me.txt. Save and remove write entries into it by GUID but
    /// never remove an entry just because it matches Old again.
    /// </summary>
    private static Dictionary<int, AdjustInfoConfig> m_AdjustInfoDic_Me = new Dictionary<int, AdjustInfoConfig>();
    /// <summary>
    /// Raw records read from AdjustInfo.txt. Compared against Old and the current record to detect
    /// two-sided changes.
    /// </summary>
    private static Dictionary<int, AdjustInfoConfig> m_AdjustInfoDic_SVN = new Dictionary<int, AdjustInfoConfig>();

    /// <summary>
    /// Cleared together with the current selection but never filled here.
    /// </summary>
    private static List<AdjustInfo> m_OldAdjustInfo = new List<AdjustInfo>();
    /// <summary>
    /// Records under the cursor at the last Shift+right-click, without duplicate GUIDs.
    /// </summary>
    private static List<AdjustInfo> m_CurAdjustInfo = new List<AdjustInfo>();

    private static bool m_bAdjustLabel = false;

    /// <summary>
    /// 是否能使用
    /// </summary>
    public static bool V_bAdjustLabel { get { return m_bAdjustLabel; } set { m_bAdjustLabel = value; } }

    /// <summary>
    /// The collections are static, so they outlive any one component instance and are emptied here
    /// before loading. Otherwise entries from an earlier run would mix with the freshly read files.
    /// </summary>
    void Start() {
        m_bAdjustLabel = false;
        m_AdjustInfoDic.Clear();
        m_AdjustInfoDic_Old.Clear();
        m_AdjustInfoDic_Me.Clear();
        m_AdjustInfoDic_SVN.Clear();
        m_CurAdjustInfo.Clear();
        m_OldAdjustInfo.Clear();
        LoadAdjustInfo();
    }

    public static List<AdjustInfo> GetCurAdjustInfo() { return m_CurAdjustInfo; }

    public static void F_ClearSelAdjustInfo() {
        m_CurAdjustInfo.Clear();
        m_OldAdjustInfo.Clear();
    }

    /// <summary>
    /// With bReplace true, it turns real line breaks into the two-character sequences \n and \r and
    /// ASCII commas into full-width commas, so a text stays one comma-separated field on one line.
    /// For example, "a,b" followed by a newline and "c" becomes a，b\nc. With false it reverses
    /// this, so a full-width comma that was already in the original text also comes back as an
    /// ASCII comma.
    /// </summary>
    public static string ReplaceText(string str, bool bReplace) {
        if (bReplace) {
            string temp = str.Replace("\n", "\\n");
            temp = temp.Replace("\r", "\\r");
            temp = temp.Replace(",", "，");
            return temp;
        }
        else {
            string temp = str.Replace("\\n", "\n");
            temp = temp.Replace("\\r", "\r");
            temp = temp.Replace("，", ",");
            return temp;
        }
    }

    /// <summary>
    /// The three reads fill the Old, Me and SVN sets from files whose folder depends on
    /// VersionManager.V_CurVersionType. The merge that follows builds m_AdjustInfoDic.
    /// </summary>
    private static void LoadAdjustInfo() {
      
        ConfigManager.ReadAdjustInfo(m_AdjustInfoDic_Old, Application.dataPath + "/VersionTool/Csv/" + VersionManager.V_CurVersionType.ToString() + "/AdjustInfo_Old.txt" );

        ConfigManager.ReadAdjustInfo(m_AdjustInfoDic_Me, Application.dataPath + "/VersionTool/Csv/" + VersionManager.V_CurVersionType.ToString() + "/AdjustInfo_Me.txt" );

        ConfigManager.ReadAdjustInfo(m_AdjustInfoDic_SVN, Application.dataPath + "/VersionTool/Csv/" + VersionManager.V_CurVersionType.ToString() + "/AdjustInfo.txt" );
        
        m_AdjustInfoDic.Clear();

        // For each GUID in the SVN set, the Me entry wins only when Old lacks that GUID or differs
        // from Me, meaning it was edited locally. Example: Old has FontSize:24 and Me has
        // FontSize:30, so the Me values are used and sent to TextManager. If Me equals Old, the
        // SVN entry is used.
        foreach (AdjustInfoConfig info in m_AdjustInfoDic_SVN.Values) {
            AdjustInfoConfig temp = info;
            if (m_AdjustInfoDic_Me.ContainsKey(info.m_GUID)) {
                if (!m_AdjustInfoDic_Old.ContainsKey(info.m_GUID) || !m_AdjustInfoDic_Old[info.m_GUID].F_IsSame(m_AdjustInfoDic_Me[info.m_GUID])) {
                    temp = m_AdjustInfoDic_Me[info.m_GUID];
                    TextManager.UpdateAdjustLabel(temp.m_GUID, temp.m_OldText, temp.m_Text, temp.m_OldConfig, temp.m_Config);
                }
            }
            // The check keeps Add from throwing on a duplicate key.
            if (!m_AdjustInfoDic.ContainsKey(temp.m_GUID)) {
                AdjustInfo adjust = new AdjustInfo();
                adjust.m_GUID = temp.m_GUID;
                // If no path is known for the GUID, both path fields become empty strings instead
                // of null.
                LabelPathInfo PathInfo = TextManager.GetLabelPath(temp.m_GUID);
                if (PathInfo != null) {
                    adjust.m_PrefabPath = PathInfo.m_PrefabPath;
                    adjust.m_ObjPath = PathInfo.m_ObjPath;
                }
                else {
                    adjust.m_PrefabPath = string.Empty;
                    adjust.m_ObjPath = string.Empty;
                }
                adjust.m_StaticKey = temp.m_StaticKey;
                // Files hold escaped text (see ReplaceText), while records in memory hold real
                // line breaks and ASCII commas.
                adjust.m_OldText = ReplaceText(temp.m_OldText, false);
                adjust.m_Text = ReplaceText(temp.m_Text, false);
                adjust.m_OldConfig = temp.m_OldConfig;
                adjust.m_Config = temp.m_Config;
                // Parses m_Config into m_AdjustProperty, so the record's layout is ready before
                // any label is bound.
                adjust.F_Init(false);
                m_AdjustInfoDic.Add(temp.m_GUID, adjust);
            }
        }

        // Adds the GUIDs that exist only in Me, which the first loop never saw. Each of these is
        // always pushed to TextManager.
        foreach (AdjustInfoConfig info in m_AdjustInfoDic_Me.Values) {
            if (!m_AdjustInfoDic.ContainsKey(info.m_GUID)) {
                AdjustInfoConfig temp = m_AdjustInfoDic_Me[info.m_GUID];
                AdjustInfo adjust = new AdjustInfo();
                adjust.m_GUID = temp.m_GUID;
                LabelPathInfo PathInfo = TextManager.GetLabelPath(temp.m_GUID);
                if (PathInfo != null) {
                    adjust.m_PrefabPath = PathInfo.m_PrefabPath;
                    adjust.m_ObjPath = PathInfo.m_ObjPath;
                }
                else {
                    adjust.m_PrefabPath = string.Empty;
                    adjust.m_ObjPath = string.Empty;
                }
                adjust.m_StaticKey = temp.m_StaticKey;
                adjust.m_OldText = ReplaceText(temp.m_OldText, false);
                adjust.m_Text = ReplaceText(temp.m_Text, false);
                adjust.m_OldConfig = temp.m_OldConfig;
                adjust.m_Config = temp.m_Config;
                adjust.F_Init(false);
                m_AdjustInfoDic.Add(info.m_GUID, adjust);
                TextManager.UpdateAdjustLabel(info.m_GUID, info.m_OldText, info.m_Text, info.m_OldConfig, info.m_Config);
            }
        }
    }

    /// <summary>
    /// Folds every record into the Me set by a three-way check, then writes the Me file and a fresh
    /// conflict file. A record equal to its Old entry is skipped. One with no SVN entry goes into
    /// Me. When SVN also differs from Old, or Old lacks the GUID, and the record differs from SVN,
    /// a conflict row is written and the local version still goes into Me. When SVN equals Old, the
    /// record goes into Me if it differs from SVN.
    /// </summary>
    public static void SaveAdjustInfo() {
        Dictionary<int, string> ConflictInfo = new Dictionary<int, string>();

        foreach (AdjustInfo info in m_AdjustInfoDic.Values) {
            string OldText = string.Empty;
            string Text = string.Empty;
            // Texts are saved only when m_StaticKey is set. Otherwise they are written as empty
            // strings, so the label's own text is not recorded.
            if (!string.IsNullOrEmpty(info.m_StaticKey)) {
                OldText = info.m_OldText;
                Text = info.m_Text;
            }
            AdjustInfoConfig temp = new AdjustInfoConfig();
            temp.m_GUID = info.m_GUID;
            temp.m_StaticKey = info.m_StaticKey;
            // Escapes the texts the same way as the file format, so the comparisons below work on
            // escaped strings just as the loaded sets do.
            temp.m_OldText = ReplaceText(OldText, true);
            temp.m_Text = ReplaceText(Text,true);
            temp.m_OldConfig = info.m_OldConfig;
            temp.m_Config = info.m_Config;
            if (!m_AdjustInfoDic_Old.ContainsKey(info.m_GUID) || !m_AdjustInfoDic_Old[info.m_GUID].F_IsSame(temp)) {
                if (m_AdjustInfoDic_SVN.ContainsKey(info.m_GUID)) {
                    if (!m_AdjustInfoDic_Old.ContainsKey(info.m_GUID) || !m_AdjustInfoDic_SVN[info.m_GUID].F_IsSame(m_AdjustInfoDic_Old[info.m_GUID])) {
                        if (!m_AdjustInfoDic_SVN[info.m_GUID].F_IsSame(temp)) {
                            // Builds one row for the header written below: GUID, prefab path and
                            // object path. Then come five columns for the static key, old text,
                            // text, old config and config. Each column stays empty when the two
                            // sides agree, or shows both values when they differ.
                            string Path = info.m_GUID + "," + info.m_PrefabPath + "," + info.m_ObjPath;
                            AdjustInfoConfig Conflict = m_AdjustInfoDic_SVN[info.m_GUID];
                            if (temp.m_StaticKey != Conflict.m_StaticKey) {
                                Path += ",我的:" + temp.m_StaticKey + " = 别人的:" + Conflict.m_StaticKey;
                            }
                            else {
                                Path += ",";
                            }
                            if (temp.m_OldText != Conflict.m_OldText) {
                                Path += ",我的:" + temp.m_OldText + " = 别人的:" + Conflict.m_OldText;
                            }
                            else {
                                Path += ",";
                            }
                            if (temp.m_Text != Conflict.m_Text) {
                                Path += ",我的:" + temp.m_Text + " = 别人的:" + Conflict.m_Text;
                            }
                            else {
                                Path += ",";
                            }

                            // Config strings are compared per pipe-separated field, so only the
                            // differing properties appear, not the whole string.
                            Path += "," + GetConflictText(temp.m_OldConfig, Conflict.m_OldConfig);
                            Path += "," + GetConflictText(temp.m_Config, Conflict.m_Config);
                            

                            // Add cannot collide here, because each GUID comes from a single pass
                            // over a dictionary.
                            ConflictInfo.Add(info.m_GUID, Path);
                            m_AdjustInfoDic_Me[info.m_GUID] = temp;
                        }
                    }
                    else if (!m_AdjustInfoDic_SVN[info.m_GUID].F_IsSame(temp)) {
                        m_AdjustInfoDic_Me[info.m_GUID] = temp;
                    }
                }
                else {
                    m_AdjustInfoDic_Me[info.m_GUID] = temp;
                }
            }
        }
        // The Me file is written before the conflict file. Both are overwritten rather than
        // appended, since false is passed to ConfigManager.SaveAdjustInfo for Me and to the
        // StreamWriter for the conflict file.
        ConfigManager.SaveAdjustInfo(m_AdjustInfoDic_Me, Application.dataPath + "/VersionTool/Csv/" + VersionManager.V_CurVersionType.ToString() + "/AdjustInfo_Me.txt", false);
        string ConflictPath = Application.dataPath + "/VersionTool/Csv/" + VersionManager.V_CurVersionType.ToString() + "/AdjustInfo_Conflict.txt";
        ConfigManager.F_CreatePath(ConflictPath);
        // Encoding.UTF8 makes the StreamWriter write a byte order mark before the header. The
        // header is written even when there are no conflicts.
        StreamWriter writer = new StreamWriter(ConflictPath, false, Encoding.UTF8);
        writer.WriteLine("GUID,文件路径,物体路径,冲突是否静态文本,冲突原始文字,冲突当前文字,冲突原来Label属性,冲突当前Label属性");
        foreach (string Path in ConflictInfo.Values) {
            writer.WriteLine(Path);
        }
        writer.Close();
    }

    /// <summary>
    /// First folds every current record into the Me set by the same rules as SaveAdjustInfo,
    /// without the conflict report. Then it drops the id from all four dictionaries and rewrites
    /// the SVN, Me and Old files, so the GUID disappears from all three. It does not remove the id
    /// from m_CurAdjustInfo.
    /// </summary>
    public static void F_RemoveInfo(int id) {

        foreach (AdjustInfo info in m_AdjustInfoDic.Values) {
            string OldText = string.Empty;
            string Text = string.Empty;
            if (!string.IsNullOrEmpty(info.m_StaticKey)) {
                OldText = info.m_OldText;
                Text = info.m_Text;
            }
            AdjustInfoConfig temp = new AdjustInfoConfig();
            temp.m_GUID = info.m_GUID;
            temp.m_StaticKey = info.m_StaticKey;
            temp.m_OldText = ReplaceText(OldText, true);
            temp.m_Text = ReplaceText(Text, true);
            temp.m_OldConfig = info.m_OldConfig;
            temp.m_Config = info.m_Config;

            if (!m_AdjustInfoDic_Old.ContainsKey(info.m_GUID) || !m_AdjustInfoDic_Old[info.m_GUID].F_IsSame(temp)) {
                if (m_AdjustInfoDic_SVN.ContainsKey(info.m_GUID)) {
                    if (!m_AdjustInfoDic_Old.ContainsKey(info.m_GUID) || !m_AdjustInfoDic_SVN[info.m_GUID].F_IsSame(m_AdjustInfoDic_Old[info.m_GUID])) {
                        if (!m_AdjustInfoDic_SVN[info.m_GUID].F_IsSame(temp)) {
                            m_AdjustInfoDic_Me[info.m_GUID] = temp;
                        }
                    }
                    else if (!m_AdjustInfoDic_SVN[info.m_GUID].F_IsSame(temp)) {
                        m_AdjustInfoDic_Me[info.m_GUID] = temp;
                    }
                }
                else {
                    m_AdjustInfoDic_Me[info.m_GUID] = temp;
                }
            }
        }
        if (m_AdjustInfoDic.ContainsKey(id)) m_AdjustInfoDic.Remove(id);
        if (m_AdjustInfoDic_Old.ContainsKey(id)) m_AdjustInfoDic_Old.Remove(id);
        if (m_AdjustInfoDic_Me.ContainsKey(id)) m_AdjustInfoDic_Me.Remove(id);
        if (m_AdjustInfoDic_SVN.ContainsKey(id)) m_AdjustInfoDic_SVN.Remove(id);
        ConfigManager.SaveAdjustInfo(m_AdjustInfoDic_SVN, Application.dataPath + "/VersionTool/Csv/" + VersionManager.V_CurVersionType.ToString() + "/AdjustInfo.txt", false);
        ConfigManager.SaveAdjustInfo(m_AdjustInfoDic_Me, Application.dataPath + "/VersionTool/Csv/" + VersionManager.V_CurVersionType.ToString() + "/AdjustInfo_Me.txt", false);
        ConfigManager.SaveAdjustInfo(m_AdjustInfoDic_Old, Application.dataPath + "/VersionTool/Csv/" + VersionManager.V_CurVersionType.ToString() + "/AdjustInfo_Old.txt", false);
    }

    /// <summary>
    /// Returns an empty string when both config strings are equal. Otherwise it compares the
    /// pipe-separated fields by position and keeps only the differing ones from each side; fields
    /// past the end of the shorter side are kept from the longer one. Example:
    /// "FontSize:24|Pos:0_0_0" against "FontSize:30|Pos:0_0_0" gives me "FontSize:24" and New
    /// "FontSize:30". Each side is wrapped in square brackets.
    /// </summary>
    private static string GetConflictText(string strMe, string strNew) {
        string Info = string.Empty;
        if (strMe != strNew) {
            string me = string.Empty;
            string New = string.Empty;
            string[] tempMe = strMe.Split('|');
            string[] tempNew = strNew.Split('|');
            for (int i = 0; i < tempMe.Length; i++) {
                if (tempNew.Length > i) {
                    if (tempMe[i] != tempNew[i]) {
                        me += tempMe[i];
                        if (i < tempMe.Length - 1) {
                            me += "|";
                        }
                        New += tempNew[i];
                        if (i < tempMe.Length - 1) {
                            New += "|";
                        }
                    }
                }
                else {
                    me += tempMe[i];
                    me += "|";
                }
            }

            if (tempNew.Length > tempMe.Length) {
                for (int i = tempMe.Length; i < tempNew.Length; i++) {
                    New += tempNew[i];
                    New += "|";
                }
            }

            // The loops leave a trailing separator after the last kept field, and it is stripped
            // here.
            if (me.EndsWith("|")) {
                me = me.Substring(0, me.Length-1);
            }

            if (New.EndsWith("|")) {
                New = New.Substring(0, New.Length-1);
            }

            Info = "我的:[" + me + "] = 别人的:[" + New + "]";
        }
        return Info;
    }

    /// <summary>
    /// On Shift plus right-button press, this replaces the selection with every label under the
    /// cursor. A record already in m_AdjustInfoDic is rebound to the label, and its stored settings
    /// are applied (F_InitLabel with false). An unknown GUID gets a new record that captures the
    /// label's current state (true) and joins the working set.
    /// </summary>
    void Update() {
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetMouseButtonDown(1) && UICamera.mainCamera != null) {
            m_CurAdjustInfo.Clear();
            Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
            // Only colliders on the layer named "UI" are hit, so a marked label without a collider
            // on that layer cannot be picked.
            int mask = LayerMask.GetMask("UI");
            // RaycastAll returns hits in no guaranteed order, so the order of m_CurAdjustInfo is
            // not the depth order of the labels.
            RaycastHit[] hits = Physics.RaycastAll(ray, Mathf.Infinity, mask);
            if (hits != null && hits.Length > 0) {
                for (int i = 0; i < hits.Length; i++) {
                    if (hits[i].collider != null && hits[i].collider.gameObject != null) {
                        UILabelMark mark = hits[i].collider.GetComponent<UILabelMark>();
                        if (mark != null) {
                            bool bInfo = false;
                            // Removes duplicates by GUID, because a label can carry more than one
                            // collider.
                            for (int j = 0; j < m_CurAdjustInfo.Count; j++) {
                                if (m_CurAdjustInfo[j].F_IsSame(mark)) {
                                    bInfo = true;
                                    break;
                                }
                            }
                            if (!bInfo) {
                                AdjustInfo Info = null;
                                if (m_AdjustInfoDic.ContainsKey(mark.m_GUID)) {
                                    Info = m_AdjustInfoDic[mark.m_GUID];
                                    Info.F_InitLabel(mark,false);
                                }
                                else {
                                    Info = new AdjustInfo();
                                    Info.F_InitLabel(mark,true);
                                    m_AdjustInfoDic.Add(mark.m_GUID, Info);
                                }
                                m_CurAdjustInfo.Add(Info);
                            }
                        }
                    }
                }
                if (m_CurAdjustInfo.Count > 0) {
                    ShowAdjustUI();
                }
            }
        }
    }

    void ShowAdjustUI() {
        if (m_CurAdjustInfo.Count > 0) {
        }
    }

    void OnDestory() {
        SaveAdjustInfo();
    }
}

/// <summary>
/// Layout settings for one label. The defaults stand whenever a config string omits a key or is
/// empty.
/// </summary>
public class AdjustProperty {
    public int m_FontSize = 24;
    public AdjustOverflow m_Overflow = AdjustOverflow.ResizeFreely;
    public Vector3 m_vPos = Vector3.zero;
    public NGUIText.Alignment m_Alignment = NGUIText.Alignment.Center;
    public UIWidget.Pivot m_Pivot = UIWidget.Pivot.Center;
    public int m_SpacingX;
    public int m_SpacingY;
    public int m_Width;
    public int m_Height;
    /// <summary>
    /// -10000 means "not set": F_InitLabel then reads the depth back from the label instead of
    /// writing it.
    /// </summary>
    public int m_Depth = -10000;
    public FontType m_FontType;

    /// <summary>
    /// Splits on '|' and then on ':'. Entries that do not split into exactly two parts, and unknown
    /// keys, are ignored. FontSize is skipped if it is not an integer and clamped to 1..128, so
    /// "FontSize:200|Width:300" gives 128 and 300. The other keys use Parse and throw on a
    /// malformed value, and Pos needs three '_'-separated floats.
    /// </summary>
    public void F_Init(string strConfig) {
        if (!string.IsNullOrEmpty(strConfig)) {
            string[] property = strConfig.Split('|');
            for (int i = 0; i < property.Length; i++) {
                string[] temp = property[i].Split(':');
                if (temp.Length == 2) {
                    switch (temp[0]) {
                        case "FontSize":
                            int FontSize = 0;
                            if (int.TryParse(temp[1], out FontSize)) {
                                if (FontSize < 1) FontSize = 1;
                                if (FontSize > 128) FontSize = 128;
                                m_FontSize = FontSize;
                            }
                            break;
                        case "Pos":
                            string[] sPos = temp[1].Split('_');
                            m_vPos = new Vector3(float.Parse(sPos[0]), float.Parse(sPos[1]), float.Parse(sPos[2]));
                            break;
                        case "Overflow":
                            m_Overflow = (AdjustOverflow)Enum.Parse(typeof(AdjustOverflow), temp[1]);
                            break;
                        case "Alignment":
                            m_Alignment = (NGUIText.Alignment)Enum.Parse(typeof(NGUIText.Alignment), temp[1]);
                            break;
                        case "Pivot":
                            m_Pivot = (UIWidget.Pivot)Enum.Parse(typeof(UIWidget.Pivot), temp[1]);
                            break;
                        case "SpacingX":
                            m_SpacingX = int.Parse(temp[1]);
                            break;
                        case "SpacingY":
                            m_SpacingY = int.Parse(temp[1]);
                            break;
                        case "Width":
                            m_Width = int.Parse(temp[1]);
                            break;
                        case "Height":
                            m_Height = int.Parse(temp[1]);
                            break;
                        case "Depth":
                            m_Depth = int.Parse(temp[1]);
                            break;
                        case "FontType":
                            m_FontType = (FontType)Enum.Parse(typeof(FontType), temp[1]);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the settings to whichever of the two label kinds is present; only UILabelExt gets
    /// the font type.
    /// </summary>
    public void F_InitLabel(UILabel lb, UILabelExt lbExt) {

        if (lb != null) {
            lb.fontSize = m_FontSize;
            lb.alignment = m_Alignment;
            lb.pivot = m_Pivot;
            if (lb.useFloatSpacing) {
                lb.floatSpacingX = m_SpacingX;
                lb.floatSpacingY = m_SpacingY;
            }
            else {
                lb.spacingY = m_SpacingY;
                lb.spacingX = m_SpacingX;
            }

            // The cast maps by numeric value, so AdjustOverflow members must line up with
            // UILabel.Overflow and UILabelExt.Overflow.
            lb.overflowMethod = (UILabel.Overflow)m_Overflow;

            // Width is written in every mode except ResizeFreely. Height is also left alone in
            // ResizeHeight mode.
            if (m_Overflow != AdjustOverflow.ResizeFreely) {
                lb.width = m_Width;
            }
            if (m_Overflow != AdjustOverflow.ResizeFreely && m_Overflow != AdjustOverflow.ResizeHeight) {
                lb.height = m_Height;
            }
            // Anchors are cleared in every overflow mode except ClampContent and ShrinkContent.
            if (m_Overflow != AdjustOverflow.ClampContent && m_Overflow != AdjustOverflow.ShrinkContent) {
                GameObject Go = null;
                lb.SetAnchor(Go);
                lb.ResetAndUpdateAnchors();
            }
            lb.transform.localPosition = m_vPos;
            // With the sentinel depth, the label's actual depth is copied back, so a later
            // F_GetConfig records a real value.
            if (m_Depth > -10000) {
                lb.depth = m_Depth;
            }
            else {
                m_Depth = lb.depth;
            }
        }
        if (lbExt != null) {
            lbExt.fontSize = m_FontSize;
            lbExt.alignment = m_Alignment;
            lbExt.pivot = m_Pivot;
            if (lbExt.useFloatSpacing) {
                lbExt.floatSpacingX = m_SpacingX;
                lbExt.floatSpacingY = m_SpacingY;
            }
            else {
                lbExt.spacingY = m_SpacingY;
                lbExt.spacingX = m_SpacingX;
            }

            lbExt.overflowMethod = (UILabelExt.Overflow)m_Overflow;

            if (m_Overflow != AdjustOverflow.ResizeFreely) {
                lbExt.width = m_Width;
            }
            if (m_Overflow != AdjustOverflow.ResizeFreely && m_Overflow != AdjustOverflow.ResizeHeight) {
                lbExt.height = m_Height;
            }
            if (m_Overflow != AdjustOverflow.ClampContent && m_Overflow != AdjustOverflow.ShrinkContent) {
                GameObject Go = null;
                lbExt.SetAnchor(Go);
                lbExt.ResetAndUpdateAnchors();
            }
            lbExt.transform.localPosition = m_vPos;
            if (m_Depth > -10000) {
                lbExt.depth = m_Depth;
            }
            else {
                m_Depth = lbExt.depth;
            }
            lbExt.ChangeFontType(m_FontType);
        }
    }

    /// <summary>
    /// Writes all eleven keys in the format F_Init reads. Enums are written by name, which
    /// Enum.Parse reads back. Example:
    /// "FontSize:24|Pos:0_10_0|Overflow:ResizeFreely|…|Depth:5|FontType:…".
    /// </summary>
    public string F_GetConfig() {
        string Info = "FontSize:" + m_FontSize + "|Pos:" + m_vPos.x + "_" + m_vPos.y + "_" + m_vPos.z + "|Overflow:" + m_Overflow + "|Alignment:" + m_Alignment + "|Pivot:" + m_Pivot + "|SpacingX:" + m_SpacingX + "|SpacingY:" + m_SpacingY + "|Width:" + m_Width + "|Height:" + m_Height + "|Depth:" + m_Depth + "|FontType:" + m_FontType;
        return Info;
    }
}

/// <summary>
/// One label's record. Texts are held unescaped in memory. A non-empty m_StaticKey means the record
/// owns the label's text; when it is empty, the text is read from the label and saved as empty.
/// </summary>
public class AdjustInfo {
    public int m_GUID;
    public string m_PrefabPath = string.Empty;
    public string m_ObjPath = string.Empty;
    public UILabel m_Label;
    public UILabelExt m_LabelExt;
    public string m_StaticKey = string.Empty;
    public string m_OldText = string.Empty;
    public string m_Text = string.Empty;
    public string m_OldConfig = string.Empty;
    public string m_Config = string.Empty;
    public AdjustProperty m_AdjustProperty = new AdjustProperty();

    /// <summary>
    /// With bOld true, it restores m_Text from m_OldText and parses the old config. m_Config itself
    /// is left unchanged until something rebuilds it.
    /// </summary>
    public void F_Init(bool bOld) {
        string Config = m_Config;
        if (bOld) {
            m_Text = m_OldText;
            Config = m_OldConfig;
        }
        m_AdjustProperty.F_Init(Config);
    }

    /// <summary>
    /// Binds the record to the UILabel on the marked object, or to its UILabelExt if there is no
    /// UILabel; with neither, nothing is bound. With bGet true, it captures the label's current
    /// text and layout as both old and current values, so a fresh record starts with no difference.
    /// With bGet false, it pushes the stored values onto the label through F_Set.
    /// </summary>
    public void F_InitLabel(UILabelMark adj, bool bGet) {
        m_GUID = adj.m_GUID;
        LabelPathInfo PathInfo = TextManager.GetLabelPath(adj.m_GUID);
        if (PathInfo != null) {
            m_PrefabPath = PathInfo.m_PrefabPath;
            m_ObjPath = PathInfo.m_ObjPath;
        }
        else {
            m_PrefabPath = string.Empty;
            m_ObjPath = string.Empty;
        }
        UILabel label = adj.gameObject.GetComponent<UILabel>();
        if (label == null) {
            UILabelExt labelExt = adj.gameObject.GetComponent<UILabelExt>();
            if (labelExt != null) {
                m_LabelExt = labelExt;
                if (bGet) {
                    // A label whose text does not change is marked "TRUE" so that the tool manages
                    // its text; a changing one leaves the key empty.
                    if (m_LabelExt.isTextChange) {
                        m_StaticKey = string.Empty;
                    }
                    else {
                        m_StaticKey = "TRUE";
                    }
                    m_Text = m_LabelExt.text;
                    m_OldText = m_LabelExt.text;
                    m_AdjustProperty.m_FontSize = m_LabelExt.fontSize;
                    m_AdjustProperty.m_vPos = m_LabelExt.transform.localPosition;
                    m_AdjustProperty.m_Overflow = (AdjustOverflow)m_LabelExt.overflowMethod;
                    m_AdjustProperty.m_Alignment = m_LabelExt.alignment;
                    m_AdjustProperty.m_Pivot = m_LabelExt.pivot;
                    if (m_LabelExt.useFloatSpacing) {
                        // Float spacing is truncated to an int, for example 1.7 becomes 1, so a
                        // saved config can differ slightly from the label.
                        m_AdjustProperty.m_SpacingX = (int)m_LabelExt.floatSpacingX;
                        m_AdjustProperty.m_SpacingY = (int)m_LabelExt.floatSpacingY;
                    }
                    else {
                        m_AdjustProperty.m_SpacingX = m_LabelExt.spacingX;
                        m_AdjustProperty.m_SpacingY = m_LabelExt.spacingY;
                    }
                    m_AdjustProperty.m_Width = m_LabelExt.width;
                    m_AdjustProperty.m_Height = m_LabelExt.height;
                    m_AdjustProperty.m_Depth = m_LabelExt.depth;
                    m_AdjustProperty.m_FontType = m_LabelExt.FontType;
                    m_Config = m_AdjustProperty.F_GetConfig();
                    m_OldConfig = m_Config;
                }
            }
        }
        else {
            m_Label = label;
            if (bGet) {
                if (m_Label.isTextChange) {
                    m_StaticKey = string.Empty;
                }
                else {
                    m_StaticKey = "TRUE";
                }
                m_Text = m_Label.text;
                m_OldText = m_Label.text;
                m_AdjustProperty.m_FontSize = m_Label.fontSize;
                m_AdjustProperty.m_vPos = m_Label.transform.localPosition;
                m_AdjustProperty.m_Overflow = (AdjustOverflow)m_Label.overflowMethod;
                m_AdjustProperty.m_Alignment = m_Label.alignment;
                m_AdjustProperty.m_Pivot = m_Label.pivot;
                if (m_Label.useFloatSpacing) {
                    m_AdjustProperty.m_SpacingX = (int)m_Label.floatSpacingX;
                    m_AdjustProperty.m_SpacingY = (int)m_Label.floatSpacingY;
                }
                else {
                    m_AdjustProperty.m_SpacingX = m_Label.spacingX;
                    m_AdjustProperty.m_SpacingY = m_Label.spacingY;
                }
                m_AdjustProperty.m_Width = m_Label.width;
                m_AdjustProperty.m_Height = m_Label.height;
                m_AdjustProperty.m_Depth = m_Label.depth;
                // A plain UILabel exposes no font type, so a fixed value is recorded to keep the
                // config complete.
                m_AdjustProperty.m_FontType = FontType.STHeiti;
                m_Config = m_AdjustProperty.F_GetConfig();
                m_OldConfig = m_Config;
            }
        }
        if (!bGet) {
            F_Set();
        }
    }

    /// <summary>
    /// Copies text and layout onto another record and applies them. Position and depth are copied
    /// only on request, and the font type is never copied. The target's m_Config is rebuilt
    /// afterwards so a later save sees the copied values.
    /// </summary>
    public void F_Copy(AdjustInfo Info,bool bPos,bool bDepth) {
        Info.m_Text = m_Text;

        Info.m_AdjustProperty.m_FontSize = m_AdjustProperty.m_FontSize;
        Info.m_AdjustProperty.m_Overflow = m_AdjustProperty.m_Overflow;
        Info.m_AdjustProperty.m_Alignment = m_AdjustProperty.m_Alignment;
        Info.m_AdjustProperty.m_Pivot = m_AdjustProperty.m_Pivot;
        Info.m_AdjustProperty.m_SpacingX = m_AdjustProperty.m_SpacingX;
        Info.m_AdjustProperty.m_SpacingY = m_AdjustProperty.m_SpacingY;
        Info.m_AdjustProperty.m_Width = m_AdjustProperty.m_Width;
        Info.m_AdjustProperty.m_Height = m_AdjustProperty.m_Height;
        if (bPos) {
            Info.m_AdjustProperty.m_vPos = m_AdjustProperty.m_vPos;
        }
        if (bDepth) {
            Info.m_AdjustProperty.m_Depth = m_AdjustProperty.m_Depth;
        }
        Info.F_Set();
        Info.m_Config = Info.m_AdjustProperty.F_GetConfig();
    }

    /// <summary>
    /// When m_StaticKey is set, the record's text is written to the label, but only if it differs
    /// from the old text. Otherwise the label's text is read into the record. The layout is always
    /// applied afterwards.
    /// </summary>
    public void F_Set() {
        if (m_Label != null) {
            if (!string.IsNullOrEmpty(m_StaticKey)) {
                if (m_OldText != m_Text) {
                    m_Label.text = m_Text;
                }
            }
            else {
                m_Text = m_Label.text;
            }
        }
        if (m_LabelExt != null) {
            if (!string.IsNullOrEmpty(m_StaticKey)) {
                if (m_OldText != m_Text) {
                    m_LabelExt.text = m_Text;
                }
            }
            else {
                m_Text = m_LabelExt.text;
            }
        }
        m_AdjustProperty.F_InitLabel(m_Label, m_LabelExt);
    }

    /// <summary>
    /// After F_Init(true), m_Text equals m_OldText, so F_Set would skip the text write. The text is
    /// therefore written directly first to undo an edit already on the label.
    /// </summary>
    public void F_Reset() {
        //恢复初始
        F_Init(true);
        if (!string.IsNullOrEmpty(m_StaticKey)) {
            if (m_Label != null) m_Label.text = m_Text;
            if (m_LabelExt != null) m_LabelExt.text = m_Text;
        }
        F_Set();
    }

    /// <summary>
    /// The order matters: apply to the label, rebuild m_Config from the applied values, send them
    /// to TextManager, then save. The save reads the refreshed m_Config.
    /// </summary>
    public void F_Ok() {
        F_Set();
        m_Config = m_AdjustProperty.F_GetConfig();
        TextManager.UpdateAdjustLabel(m_GUID, m_OldText, m_Text, m_OldConfig, m_Config);
        UIAdjustLabel.SaveAdjustInfo();
    }

    /// <summary>
    /// Compares by GUID only.
    /// </summary>
    public bool F_IsSame(UILabelMark Path) {
        if (m_GUID == Path.m_GUID) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Shows a root object and fills every UILabelExt under it, including inactive ones, with localized
/// text.
/// </summary>
public class UIArtLabel : MonoBehaviour {

    [SerializeField]
    private GameObject m_LabelRoot;

    [SerializeField]
    private string m_SpriteName = string.Empty;

    public string V_SpriteName { get { return m_SpriteName; } set { m_SpriteName = value; } }

    public GameObject V_LabelRoot { get { return m_LabelRoot; } set { m_LabelRoot = value; } }


    /// <summary>
    /// A null or empty key hides the root. Otherwise strText is used as a Localization key for each
    /// label and its UILocalize, and the style is applied only when one is given.
    /// </summary>
    public void F_SetText(string strText, Vector3 vPos, string TextStyle) {
        if (m_LabelRoot != null) {
            if (!string.IsNullOrEmpty(strText)) {
                m_LabelRoot.SetActive(true);
                m_LabelRoot.transform.localPosition = vPos;
                UILabelExt[] Labels = m_LabelRoot.GetComponentsInChildren<UILabelExt>(true);
                if (Labels != null && Labels.Length > 0) {
                    for (int i = 0; i < Labels.Length; i++) {
                        UILocalize localize = Labels[i].GetComponent<UILocalize>();
                        if (localize != null) {
                            localize.key = strText;
                            localize.value = Localization.Get(strText);
                        }
                        Labels[i].text = Localization.Get(strText);
                        if (!string.IsNullOrEmpty(TextStyle)) {
                            TextManager.SetLabelExt(Labels[i], TextStyle);
                        }
                    }
                }
            }
            else {
                m_LabelRoot.SetActive(false);
            }
        }
    }
}

namespace MU.VersionTool {
    /// <summary>
    /// Plain data holder; nothing in this file reads or writes it.
    /// </summary>
    public class NoAddNode {
        public long id;
        public string filePath = string.Empty;
        public string objectPath = string.Empty;
        public string chinese = string.Empty;
        public bool isLook;
        public bool isAddLocalization;
        public bool isNeedAdd;
        public UILabel m_Label;
    }
}
