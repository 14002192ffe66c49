/*
 * Static helpers that load and save comma-separated text tables to and from dictionaries and sets.
 * Most Read methods clear the target, discard the first line as a header, skip empty lines, parse
 * each row with the row type's F_Init and keep only the first row per key. The matching Save
 * method creates the parent folder with F_CreatePath, writes the header and then one F_GetLine per
 * entry, overwriting the file unless an append flag is given. ReadCSV and ReadLine form a separate
 * byte-buffer reader that shares the static m_Offset cursor, so one ReadCSV call must finish
 * before another starts.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

public class ConfigManager
{
    /// <summary>
    /// Creates the folder that will hold the file at strPath: backslashes become slashes, the last
    /// segment is dropped as the file name, and the rest is rebuilt with trailing slashes. Example:
    /// "Data\Cfg\a.csv" yields "Data/Cfg/"; a bare "a.csv" yields an empty path and nothing is
    /// created.
    /// </summary>
    public static void F_CreatePath(string strPath)
    {
        strPath = strPath.Replace("\\", "/");
        string[] names = strPath.Split('/');
        string path = string.Empty;
        for (int i = 0; i < names.Length - 1; i++)
            path += names[i] + "/";
        if (path != string.Empty && !Directory.Exists(path))
            Directory.CreateDirectory(path);
    }

    /// <summary>
    /// Cursor into the buffer being parsed; ReadCSV resets it to 0 and ReadLine moves it past each
    /// line it returns.
    /// </summary>
    private static int m_Offset = 0;
    /// <summary>
    /// Splits a UTF-8 byte buffer into lines, skipping blank lines and leading control bytes; a
    /// null or empty buffer gives an empty list.
    /// </summary>
    public static BetterList<string> ReadCSV(byte[] mBuffer)
    {
        string line = string.Empty;
        m_Offset = 0;
        BetterList<string> vline = new BetterList<string>();
        while (mBuffer != null && m_Offset < mBuffer.Length)
        {
            line = ReadLine(mBuffer, true);
            if (line == null)
                return vline;

            // Turns the two-character escape backslash-n written in a cell into a real newline.
            line = line.Replace("\\n", "\n");
            vline.Add(line);
        }
        return vline;
    }

    /// <summary>
    /// Returns the next line starting at m_Offset without its terminator, or null when only bytes
    /// below 32 remain. With skipEmptyLines, leading bytes below 32 (CR, LF, tab and other
    /// controls) are skipped first, which also drops blank lines; bytes of multi-byte UTF-8
    /// characters are 128 or more, so they are never skipped.
    /// </summary>
    private static string ReadLine(byte[] mBuffer, bool skipEmptyLines)
    {
        int max = mBuffer.Length;

        if (skipEmptyLines)
        {
            while (m_Offset < max && mBuffer[m_Offset] < 32) ++m_Offset;
        }

        int end = m_Offset;

        if (end < max)
        {
            // At the buffer end with no terminator, end is pushed one past max so that the length
            // end - m_Offset - 1 still covers the last byte. Example: "ab" gives end 3 and length
            // 2, the same as "ab\n", where end is 3 after reading the newline.
            for (; ; )
            {
                if (end < max)
                {
                    int val = mBuffer[end++];
                    if (val == '\n' || val == '\r') break;
                }
                else { ++end; break; }
            }
            // A CR LF pair stops at the CR; the LF that follows is skipped by the next call as a
            // control byte.
            string line = Encoding.UTF8.GetString(mBuffer, m_Offset, end - m_Offset - 1);
            m_Offset = end;
            return line;
        }
        // Only control bytes were left, so the cursor parks at the end and ReadCSV's loop stops.
        m_Offset = max;
        return null;
    }

    /// <summary>
    /// Accepts only the exact spellings TRUE, true and True; anything else, including "1", "yes" or
    /// surrounding spaces, reads as false. GetTRUE writes TRUE or FALSE, which this accepts back.
    /// </summary>
    public static bool IsTRUE(string str)
    {
        if (string.IsNullOrEmpty(str))
            return false;
        if (str == "TRUE" || str == "true" || str == "True")
            return true;
        return false;
    }

    public static string GetTRUE(bool bl)
    {
        if (bl)
            return "TRUE";
        return "FALSE";
    }

    /// <summary>
    /// Loads GUID-keyed localization rows; the dictionary is cleared even when the file does not
    /// exist, and a non-numeric GUID field makes int.Parse throw out of this method.
    /// </summary>
    public static void ReadAddLocalization(Dictionary<int, LocalizationMap> vLoc, string strPath)
    {
        vLoc.Clear();
        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = string.Empty;
            // Discards the header line that SaveAddLocalization writes.
            str = sr.ReadLine();
            while ((str = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    LocalizationMap data = new LocalizationMap();
                    data.F_Init(str);
                    // When a GUID repeats, the first row wins and later ones are dropped.
                    if (!vLoc.ContainsKey(data.m_GUID))
                    {
                        vLoc.Add(data.m_GUID, data);
                    }
                }
            }
            sr.Close();
        }
    }

    public static void SaveAddLocalization(Dictionary<int, LocalizationMap> vLoc, string strPath)
    {
        F_CreatePath(strPath);
        // Overwrites the file; rows come out in the dictionary's enumeration order.
        StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8);
        sw.WriteLine("GUID,Localization");

        foreach (LocalizationMap data in vLoc.Values)
        {
            sw.WriteLine(data.F_GetLine());
        }
        sw.Close();
    }

    /// <summary>
    /// Same pattern as ReadAddLocalization for AddLocalizationCsv rows, each of which needs all
    /// five fields for F_Init.
    /// </summary>
    public static void ReadAddLocalizationCsv(Dictionary<int, AddLocalizationCsv> vLoc, string strPath)
    {
        vLoc.Clear();
        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = string.Empty;
            str = sr.ReadLine();
            while ((str = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    AddLocalizationCsv data = new AddLocalizationCsv();
                    data.F_Init(str);
                    if (!vLoc.ContainsKey(data.m_GUID))
                    {
                        vLoc.Add(data.m_GUID, data);
                    }
                }
            }
            sr.Close();
        }
    }

    public static void SaveAddLocalizationCsv(Dictionary<int, AddLocalizationCsv> vLoc, string strPath)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8);
        sw.WriteLine("GUID,显示文字,是否添加Localization,是否查看过,是否强制添加");

        foreach (AddLocalizationCsv data in vLoc.Values)
        {
            sw.WriteLine(data.F_GetLine());
        }
        sw.Close();
    }

    /// <summary>
    /// Loads label path rows and returns the largest GUID added, never less than 1. Example: GUIDs
    /// 3, 7 and 5 return 7; a missing or empty file returns 1.
    /// </summary>
    public static int ReadUIPath(Dictionary<int, LabelPathInfo> vPath, string strPath)
    {
        vPath.Clear();
        int iCount = 1;
        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = string.Empty;
            str = sr.ReadLine();
            while ((str = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    LabelPathInfo data = new LabelPathInfo();
                    data.F_Init(str);
                    if (!vPath.ContainsKey(data.m_GUID))
                    {
                        vPath.Add(data.m_GUID, data);
                        if (data.m_GUID > iCount)
                        {
                            iCount = data.m_GUID;
                        }
                    }
                }
            }
            sr.Close();
        }
        return iCount;
    }

    public static void SaveUIPath(Dictionary<int, LabelPathInfo> vPath, string strPath)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8);
        sw.WriteLine("GUID,预制路径,物体路径,文本");

        foreach (LabelPathInfo data in vPath.Values)
        {
            sw.WriteLine(data.F_GetLine());
        }
        sw.Close();
    }

    /// <summary>
    /// bNew picks the key: the new GUID when true, the old GUID when false, so the same file can be
    /// indexed either way; the first row per key is kept.
    /// </summary>
    public static void ReadUpgradeGUID(Dictionary<int, UpgradeGUID> vGUID, string strPath, bool bNew)
    {
        vGUID.Clear();
        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = string.Empty;
            str = sr.ReadLine();
            while ((str = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    UpgradeGUID data = new UpgradeGUID();
                    data.F_Init(str);

                    if (bNew)
                    {
                        if (!vGUID.ContainsKey(data.m_iNewGUID))
                        {
                            vGUID.Add(data.m_iNewGUID, data);
                        }
                    }
                    else
                    {
                        if (!vGUID.ContainsKey(data.m_iOldGUID))
                        {
                            vGUID.Add(data.m_iOldGUID, data);
                        }
                    }
                }
            }
            sr.Close();
        }
    }

    public static void SaveUpgradeGUID(Dictionary<int, UpgradeGUID> vGUID, string strPath)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8);
        sw.WriteLine("新GUID,老GUID,是否自动添加");

        foreach (UpgradeGUID data in vGUID.Values)
        {
            sw.WriteLine(data.F_GetLine());
        }
        sw.Close();
    }

    /// <summary>
    /// Reads translation rows into either or both maps, skipping whichever is null: vlKey maps the
    /// first field to the text, vlValue maps the text back to the first field, and the first
    /// occurrence wins in each.
    /// </summary>
    public static void ReadTranslation(Dictionary<string, string> vlKey, Dictionary<string, string> vlValue, string strPath)
    {
        if (vlKey != null)
            vlKey.Clear();

        if (vlValue != null)
            vlValue.Clear();

        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = string.Empty;
            str = sr.ReadLine();
            while ((str = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    string[] values = str.Split(',');
                    if (values.Length > 1)
                    {
                        string chinese = string.Empty;
                        // Fields after the first are rejoined with a full-width comma, so ASCII
                        // commas inside the text come back as full-width ones. Example: "k,a,b"
                        // gives the text "a，b".
                        for (int i = 1; i < values.Length; ++i)
                        {
                            if (i < values.Length - 1)
                            {
                                chinese = chinese + values[i] + "，";
                            }
                            else
                            {
                                chinese += values[i];
                            }
                        }

                        if (vlKey != null)
                        {
                            if (!vlKey.ContainsKey(values[0]))
                            {
                                vlKey.Add(values[0], chinese);
                            }
                        }

                        if (vlValue != null)
                        {
                            if (!vlValue.ContainsKey(chinese))
                            {
                                vlValue.Add(chinese, values[0]);
                            }
                        }
                    }
                }
            }
            sr.Close();
        }
    }

    /// <summary>
    /// Writes key,value lines with no quoting, so an ASCII comma in a value comes back as a
    /// full-width comma through ReadTranslation's rejoin.
    /// </summary>
    public static void SaveTranslation(Dictionary<string, string> vl, string strPath)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8);
        sw.WriteLine("中文,翻译文");
        foreach (string key in vl.Keys)
        {
            sw.WriteLine(key + "," + vl[key]);
        }
        sw.Close();
    }

    // 解析多语言 key
    public static void ReadLocalizationKey(Dictionary<string, string> vl, string strPath)
    {
        vl.Clear();
        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = sr.ReadLine();

            // The header is skipped only when the file has a first line; an empty file leaves str
            // null and the loop never runs.
            if (str != null)
            {
                str = sr.ReadLine();
            }

            while (str != null)
            {
                if (str != string.Empty)
                {
                    string str_TrimAll = str.Replace(" ", string.Empty);
                    // Lines whose text, with all spaces removed, begins with // are treated as
                    // comments and ignored.
                    if (str_TrimAll.StartsWith("//") == false)
                    {
                        string[] values = str.Split(new char[] { ',' });

                        string strTarg = string.Empty;
                        string strKey = string.Empty;

                        strKey = values[0];

                        int iStart;
                        // With three or more fields the second column is skipped and the text
                        // starts at the third; with exactly two, the second column is the text.
                        // Example: "k,1,你好" gives "你好" (the 1 being the column SaveLocalization
                        // writes), "k,hi" gives "hi", and "k" alone gives an empty string.
                        if (values.Length > 2)
                            iStart = 2;
                        else
                            iStart = 1;

                        for (int i = iStart; i < values.Length; ++i)
                        {
                            if (i < values.Length - 1)
                            {
                                strTarg = strTarg + values[i] + "，";
                            }
                            else
                            {
                                strTarg += values[i];
                            }
                        }

                        // Rows with an empty key are dropped; a repeated key keeps its first text.
                        if (!vl.ContainsKey(strKey) && (string.IsNullOrEmpty(strKey) == false))
                        {
                            vl.Add(strKey, strTarg);
                        }
                    }
                }
                str = sr.ReadLine();
            }

            sr.Close();
        }
    }

    //解析多互语言value
    public static void ReadLocalizationValue(Dictionary<string, List<string>> vl, string strPath)
    {
        vl.Clear();
        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = sr.ReadLine();

            if (str != null)
            {
                str = sr.ReadLine();
            }

            while (str != null)
            {
                if (str != string.Empty)
                {
                    string str_TrimAll = str.Replace(" ", string.Empty);
                    if (str_TrimAll.StartsWith("//") == false)
                    {
                        string[] values = str.Split(new char[] { ',' });

                        // Reverse of ReadLocalizationKey: the text becomes the key and the first
                        // field becomes the value. strKey starts as null, and a one-field row
                        // never enters the loop, so the check below skips that row.
                        string strTarg = null;
                        string strKey = null;

                        strTarg = values[0];

                        int iStart;
                        if (values.Length > 2)
                            iStart = 2;
                        else
                            iStart = 1;

                        for (int i = iStart; i < values.Length; ++i)
                        {
                            if (i < values.Length - 1)
                            {
                                strKey = strKey + values[i] + "，";
                            }
                            else
                            {
                                strKey += values[i];
                            }
                        }

                        if (!string.IsNullOrEmpty(strKey))
                        {
                            if (!vl.ContainsKey(strKey))
                            {
                                vl.Add(strKey, new List<string>());
                            }

                            // A text shared by several keys collects them all in file order,
                            // repeats included.
                            vl[strKey].Add(strTarg);
                        }
                    }
                }
                str = sr.ReadLine();
            }

            sr.Close();
        }
    }

    /// <summary>
    /// With bAdd the file is appended to and no header is written; otherwise it is overwritten with
    /// a fresh header. Each line puts the constant 1 in the English column, which
    /// ReadLocalizationKey skips when a row has three or more fields.
    /// </summary>
    public static void SaveLocalization(Dictionary<string, string> Loc, string strPath, bool bAdd = false)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, bAdd, Encoding.UTF8);
        if (!bAdd)
            sw.WriteLine("Key,English,Chinese");
        foreach (string key in Loc.Keys)
        {
            sw.WriteLine(key + ",1," + Loc[key]);
        }
        sw.Close();
    }

    public static void ReadAdjustInfo(Dictionary<int, AdjustInfoConfig> Adjust, string strPath)
    {
        Adjust.Clear();
        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = sr.ReadLine();

            while ((str = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    string[] values = str.Split(',');

                    if (values.Length > 1)
                    {
                        // The GUID is parsed here only to test for duplicates; F_Init then parses
                        // the whole line again and reads fields up to index 5, so a row needs six
                        // fields.
                        int iGUID = int.Parse(values[0]);
                        if (!Adjust.ContainsKey(iGUID))
                        {
                            AdjustInfoConfig cfg = new AdjustInfoConfig();
                            cfg.F_Init(str);
                            Adjust.Add(iGUID, cfg);
                        }
                    }
                }
            }
            sr.Close();
        }
    }

    /// <summary>
    /// Appends without a header when bAdd is true, as SaveLocalization does.
    /// </summary>
    public static void SaveAdjustInfo(Dictionary<int, AdjustInfoConfig> Adjust, string strPath, bool bAdd = false)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, bAdd, Encoding.UTF8);
        if (!bAdd)
            sw.WriteLine("GUID,是否静态文本,原始文字,当前文字,原来Label属性,当前Label属性");
        foreach (AdjustInfoConfig cfg in Adjust.Values)
        {
            sw.WriteLine(cfg.F_GetLine());
        }
        sw.Close();
    }

    /// <summary>
    /// Every line is read as label text, since SaveArtLabelText writes no header. Repeated lines are kept once.
    /// </summary>
    public static void LoadArtLabelText(HashSet<string> LabelText, string strPath)
    {
        LabelText.Clear();

        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str;
            while ((str = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(str) && !LabelText.Contains(str))
                {
                    LabelText.Add(str);
                }
            }
            sr.Close();
        }
    }

    public static void SaveArtLabelText(HashSet<string> LabelText, string strPath)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8);
        foreach (string str in LabelText)
        {
            sw.WriteLine(str);
        }
        sw.Close();
    }

    /// <summary>
    /// Collects each distinct character above 0x7F in the whole file, so ASCII letters, digits,
    /// punctuation and line breaks are never stored. Characters are UTF-16 units, so one outside
    /// the Basic Multilingual Plane is kept as two separate surrogate halves.
    /// </summary>
    public static void LoadArtLabelWord(HashSet<char> LabelWord, string strPath)
    {
        LabelWord.Clear();

        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = sr.ReadToEnd();
            for (int i = 0; i < str.Length; ++i)
            {
                if (str[i] > 0x7F && !LabelWord.Contains(str[i]))
                {
                    LabelWord.Add(str[i]);
                }
            }
            sr.Close();
        }
    }

    /// <summary>
    /// Writes the characters back-to-back with no header or separators, the form LoadArtLabelWord
    /// reads.
    /// </summary>
    public static void SaveArtLabelWord(HashSet<char> LabelWord, string strPath)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8);
        foreach (char str in LabelWord)
        {
            sw.Write(str);
        }
        sw.Close();
    }

    /// <summary>
    /// Keys each row by atlas name and sprite name joined with &amp;, and stores the whole raw line
    /// as the value; a row needs at least two fields for values[1].
    /// </summary>
    public static void ReadRepateSprite(Dictionary<string, string> Dic, string strPath)
    {
        Dic.Clear();
        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = sr.ReadLine();

            if (str != null)
            {
                str = sr.ReadLine();
            }

            while (str != null)
            {
                if (str != string.Empty)
                {
                    string str_TrimAll = str.Replace(" ", string.Empty);
                    if (str_TrimAll.StartsWith("//") == false)
                    {
                        string[] values = str.Split(new char[] { ',' });

                        string strKey = values[0] + "&" + values[1];

                        if (!Dic.ContainsKey(strKey))
                        {
                            Dic.Add(strKey, str);
                        }
                    }
                }
                str = sr.ReadLine();
            }

            sr.Close();
        }
    }

    /// <summary>
    /// Writes the stored raw lines back verbatim, so columns beyond the first two round-trip
    /// untouched.
    /// </summary>
    public static void SaveRepateSprite(Dictionary<string, string> Dic, string strPath)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8);
        sw.WriteLine("图集名称,图片名称,替换图片名称,替换Localization,文字位置,文字样式,替换中文");
        foreach (string key in Dic.Values)
        {
            sw.WriteLine(key);
        }
        sw.Close();
    }

    /// <summary>
    /// Keys rows by their path field; F_Init needs at least two fields, the second one numeric.
    /// </summary>
    public static void ReadUpgradeFile(Dictionary<string, UpgradeInfo> Dic, string strPath)
    {
        Dic.Clear();
        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = sr.ReadLine();

            while ((str = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    string[] values = str.Split(',');
                    if (!Dic.ContainsKey(values[0]))
                    {
                        UpgradeInfo info = new UpgradeInfo();
                        info.F_Init(str);
                        Dic.Add(values[0], info);
                    }
                }
            }
            sr.Close();
        }
    }

    public static void SaveUpgradeFile(Dictionary<string, UpgradeInfo> Dic, string strPath)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8);
        sw.WriteLine("可升级文件路径,类型,是否处理");
        foreach (string key in Dic.Keys)
        {
            sw.WriteLine(Dic[key].F_GetLine());
        }
        sw.Close();
    }

    /// <summary>
    /// vInfo is not cleared, so lines are added to any groups already present. Raw lines are
    /// grouped by their second field, the prefab path, keeping file order within each group.
    /// </summary>
    public static void ReadAdjustInfoNoMerge(Dictionary<string, AdjustMergePrefab> vInfo, string strPath)
    {
        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = sr.ReadLine();

            while ((str = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    string[] values = str.Split(',');

                    if (values.Length > 1)
                    {
                        AdjustMergePath pathInfo = new AdjustMergePath();
                        if (!vInfo.ContainsKey(values[1]))
                        {
                            vInfo[values[1]] = new AdjustMergePrefab();
                            vInfo[values[1]].m_strPath = values[1];
                        }
                        pathInfo.m_strInfo = str;
                        vInfo[values[1]].m_vPath.Add(pathInfo);
                    }
                }
            }
            sr.Close();
        }
    }

    /// <summary>
    /// Lines are written group by group, so rows for one prefab end up next to each other even if
    /// they were apart in the source file.
    /// </summary>
    public static void SaveAdjustInfoNoMerge(Dictionary<string, AdjustMergePrefab> vInfo, string strPath)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8);

        sw.WriteLine("GUID,预制路径,物体路径,是否静态文本,原始文字,当前文字,原来Label属性,当前Label属性");
        foreach (AdjustMergePrefab info in vInfo.Values)
        {
            for (int i = 0; i < info.m_vPath.Count; ++i)
            {
                sw.WriteLine(info.m_vPath[i].m_strInfo);
            }
        }
        sw.Close();
    }

    /// <summary>
    /// vInfo is not cleared; only the first field of each row after the header is kept.
    /// </summary>
    public static void ReadFilterAtlas(HashSet<string> vInfo, string strPath)
    {
        if (File.Exists(strPath))
        {
            StreamReader sr = new StreamReader(strPath, Encoding.UTF8);
            string str = sr.ReadLine();

            while ((str = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    string[] values = str.Split(',');

                    if (!vInfo.Contains(values[0]))
                    {
                        vInfo.Add(values[0]);
                    }
                }
            }
            sr.Close();
        }
    }

    /// <summary>
    /// One path per line under a single header, matching what ReadFilterAtlas reads.
    /// </summary>
    public static void SaveFilterAtlas(HashSet<string> vInfo, string strPath)
    {
        F_CreatePath(strPath);
        StreamWriter sw = new StreamWriter(strPath, false, Encoding.UTF8);
        sw.WriteLine("过滤图集文件路径");
        foreach (string key in vInfo)
        {
            sw.WriteLine(key);
        }
        sw.Close();
    }
}
