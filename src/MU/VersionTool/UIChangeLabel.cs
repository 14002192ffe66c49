/*
 * Tracks, while recording is switched on, which UI labels listed in a localization sheet get seen
 * or have their text set, and writes the result back to text files. LoadAddLocalization fills a
 * static table keyed by label GUID from two comma-separated files, joining each sheet entry with
 * the label's file and object path. The label hooks find the UILabelMark on a label and update the
 * matching entry's flags, doing nothing unless recording is on and the table is non-empty.
 * SaveAddLocalization, also run by Space while recording, rewrites the sheet and logs entries
 * never seen. All state is static and shared by every instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;

namespace MU.VersionTool
{
public class UIChangeLabel : MonoBehaviour 
{
	/// <summary>
	/// Gates all tracking: while false, the hooks return without touching the table and
	/// SaveAddLocalization writes nothing.
	/// </summary>
	private static bool m_RecordLabel = false;
	public static bool V_RecordLabel {get{return m_RecordLabel;}set{m_RecordLabel=value;}}

    /// <summary>
    /// Filled only by LoadAddLocalization; the hooks change the isLook and isAddLocalization flags
    /// and SaveAddLocalization writes them back.
    /// </summary>
    private static Dictionary<int, NoAddNode> m_AddLocalizationDic = new Dictionary<int, NoAddNode>();
    private static List<string> m_NoLookList = new List<string>();
    public static NoAddNode GetNoAddNode(int Id)
    {
        if (m_AddLocalizationDic.ContainsKey(Id))
            return m_AddLocalizationDic[Id];
        return null;
    }
	
	/// <summary>
	/// Since the flag and table are static, any instance's Start wipes entries loaded earlier, so
	/// LoadAddLocalization must run after Start for its data to survive.
	/// </summary>
	void Start()
	{
		m_RecordLabel = false;
		m_AddLocalizationDic.Clear();
	}
    public static void LookLabel(UILabel lb)
	{
		if(m_RecordLabel && m_AddLocalizationDic.Count > 0)
		{
			UILabelMark lm = lb.GetComponent<UILabelMark>();
			if(lm != null && m_AddLocalizationDic.ContainsKey(lm.m_GUID))
			{
				m_AddLocalizationDic[lm.m_GUID].isLook = true;
			}
		}
    }
    public static void SetLabelText(UILabel lb, string strValue, bool bLockChange)
	{
		if(m_RecordLabel && m_AddLocalizationDic.Count > 0)
		{
			UILabelMark lm = lb.GetComponent<UILabelMark>();
			if(lm != null && m_AddLocalizationDic.ContainsKey(lm.m_GUID))
			{
				m_AddLocalizationDic[lm.m_GUID].isLook = true;
                // An unlocked change clears isAddLocalization unless isNeedAdd is set; a locked
                // change only records that the label was seen.
                if (!bLockChange && !m_AddLocalizationDic[lm.m_GUID].isNeedAdd)
					m_AddLocalizationDic[lm.m_GUID].isAddLocalization = false;
			}
		}
    }
    public static void SetLabelTextExt(UILabelExt lb, string strValue, bool bLockChange)
    {
        if (m_RecordLabel && m_AddLocalizationDic.Count > 0)
        {
            UILabelMark lm = lb.GetComponent<UILabelMark>();
            if (lm != null && m_AddLocalizationDic.ContainsKey(lm.m_GUID))
            {
                m_AddLocalizationDic[lm.m_GUID].isLook = true;
                // Unlike SetLabelText, isNeedAdd is not consulted here, so an unlocked change
                // clears isAddLocalization even for entries marked isNeedAdd.
                if(!bLockChange)
                    m_AddLocalizationDic[lm.m_GUID].isAddLocalization = false;
            }
        }
    }
    public static void LoadAddLocalization()
    {
        Dictionary<int, string> allLabelDic = new Dictionary<int, string>();
        string filePath = Application.dataPath + "/VersionTool/Csv/common/UILabelPath.txt";
        StreamReader fReader = new StreamReader(filePath, System.Text.Encoding.UTF8);
        string strLine = string.Empty;
        // The first line is a header, read and dropped before the loop.
        strLine = fReader.ReadLine();
        while ((strLine = fReader.ReadLine()) != null)
        {
            if (!string.IsNullOrEmpty(strLine))
            {
                string[] strlist = strLine.Split(new char[] { ',' });
                if (strlist.Length > 1)
                {
                    // int.Parse throws on a non-numeric first field; for a repeated GUID only the
                    // first line is kept, stored whole for the split further down.
                    int iguid = int.Parse(strlist[0]);
                    if (!allLabelDic.ContainsKey(iguid))
                        allLabelDic.Add(iguid, strLine);
                }
            }
        }
        fReader.Close();

        // Cleared only after the path index is built, so the table is replaced by this file's
        // entries, not merged.
        m_AddLocalizationDic.Clear();
        filePath = Application.dataPath + "/VersionTool/Csv/common/AddLocalization.txt";
        fReader = new StreamReader(filePath, System.Text.Encoding.UTF8);
        strLine = string.Empty;
        strLine = fReader.ReadLine();
        while ((strLine = fReader.ReadLine()) != null)
        {
            if (!string.IsNullOrEmpty(strLine))
            {
                string[] strlist = strLine.Split(new char[] { ',' });
                if (strlist.Length > 4)
                {
                    int iId = int.Parse(strlist[0]);
                    // The last three fields are flags and everything between them and the GUID is
                    // the text: 7,a,b,TRUE,FALSE,true has six fields, giving text a,b, add TRUE,
                    // look FALSE and need-add true.
                    string strChinese = string.Join(",", strlist, 1, strlist.Length - 4);
                    bool bAdd = false;
                    // Only the spellings true, TRUE and True count as set; any other value reads
                    // as false.
                    if (strlist[strlist.Length - 3] == "true" || strlist[strlist.Length - 3] == "TRUE" || strlist[strlist.Length - 3] == "True")
                        bAdd = true;
                    bool bLook = false;
                    if (strlist[strlist.Length - 2] == "true" || strlist[strlist.Length - 2] == "TRUE" || strlist[strlist.Length - 2] == "True")
                        bLook = true;
                    bool bNdd = false;
                    if (strlist[strlist.Length - 1] == "true" || strlist[strlist.Length - 1] == "TRUE" || strlist[strlist.Length - 1] == "True")
                        bNdd = true;
                    NoAddNode node = new NoAddNode();
                    node.id = iId;
                    node.chinese = strChinese;
                    node.isAddLocalization = bAdd;
                    node.isLook = bLook;
                    node.isNeedAdd = bNdd;
					if(allLabelDic.ContainsKey(iId))
					{
						string[] tmplist = allLabelDic[iId].Split(new char[] { ',' });
						node.filePath = tmplist[1];
						node.objectPath = tmplist[2];
					}
                    if (!m_AddLocalizationDic.ContainsKey(iId))
                        m_AddLocalizationDic.Add(iId, node);
                }
            }
        }
        fReader.Close();
    }
	/// <summary>
	/// Overwrites the sheet in the five-column layout LoadAddLocalization reads, with flags as TRUE
	/// or FALSE, then writes a log of entries whose isLook is still false, with their file and
	/// object paths.
	/// </summary>
	public static void SaveAddLocalization()
	{
		if(m_RecordLabel)
		{
			UnityEngine.Debug.Log("保存文字记录...");
            m_NoLookList.Clear();
			string filepath = Application.dataPath + "/VersionTool/Csv/common/AddLocalization.txt";
			StreamWriter fwriter = new StreamWriter(filepath,false);
			fwriter.WriteLine("GUID,显示文字,是否添加Localization,是否查看过,是否强制添加");
			foreach(KeyValuePair<int,NoAddNode> node in m_AddLocalizationDic)
            {
                string strIsAdd = "FALSE";
                if (node.Value.isAddLocalization)
                    strIsAdd = "TRUE";
                string strIsLook = "FALSE";
                if (node.Value.isLook)
                    strIsLook = "TRUE";
                string strIsNeedAdd = "FALSE";
                if (node.Value.isNeedAdd)
                    strIsNeedAdd = "TRUE";
                // Fields are not quoted; the reader takes the flags from the last three columns, so
                // text that contains a comma is read back whole.
                fwriter.WriteLine(string.Empty + node.Value.id + "," + node.Value.chinese + "," + strIsAdd + "," + strIsLook + "," + strIsNeedAdd);
                if (!node.Value.isLook)
                {
                    m_NoLookList.Add(string.Empty + node.Value.id + "," + node.Value.filePath + "," + node.Value.objectPath + "," + node.Value.chinese);
                }
			}
			fwriter.Close();

            filepath = Application.dataPath + "/VersionTool/Csv/common/Log/NoLookLocalization.txt";
            fwriter = new StreamWriter(filepath, false);
            fwriter.WriteLine("Id,文件路径,物体路径,显示文字");
            foreach(string str in m_NoLookList)
            {
                fwriter.WriteLine(str);
            }
            fwriter.Close();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Space saves only while recording, so a session can be written out at any point.
		if(m_RecordLabel && Input.GetKeyDown(KeyCode.Space))
		{
			SaveAddLocalization();
		}
	}
}
}
