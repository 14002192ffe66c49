/*
 * Inspects UI text: holding Left Ctrl and pressing the right mouse button casts a ray from the
 * NGUI main UI camera through the cursor and gathers every UILabelMark hit that also has a UILabel
 * or UILabelExt. GetLabel exposes that static list, GetText reads each label's text, and
 * GetLocalization gives its key, from an attached UILocalize or else from the GUID table
 * LoadConfigInfo reads from Resources/addlocalization.txt.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using MU.VersionTool;

/// <summary>
/// UI文字检测工具
/// 按住ctrl+点击鼠标右键查看UI文字信息
/// </summary>
public class UILabelInfo : MonoBehaviour 
{
	private static bool m_bLabelInfo = false;
	public static bool V_bLabelInfo {get{return m_bLabelInfo;}set{m_bLabelInfo=value;}}
    /// <summary>
    /// Holds labels from the latest click; it is cleared whenever a click is handled with a UI
    /// camera, so a click that hits nothing leaves it empty.
    /// </summary>
    private static List<UILabelMark> m_CurLabel = new List<UILabelMark>();
    private static Dictionary<int, string> m_LocalizationMapList = new Dictionary<int, string>();
	// Use this for initialization
	void Start () {
		m_bLabelInfo = false;
	}

    private static void LoadConfigInfo()
    {
        m_LocalizationMapList.Clear();
        string filepath = Application.dataPath + "/Resources/addlocalization.txt";
        if (File.Exists(filepath))
        {
            StreamReader sr = new StreamReader(filepath, System.Text.Encoding.UTF8);
            // The first line is a header and is skipped.
            string s = sr.ReadLine();
            if (s != null)
                s = sr.ReadLine();
            while (s != null)
            {
                if (s != string.Empty)
                {
                    // Spaces are stripped only to detect a // comment line; the split below still
                    // uses the original line.
                    string str = s.Replace(" ", string.Empty);
                    if (!str.StartsWith("//"))
                    {
                        //0   "GUID"
                        //1   "本地化对应<SystemConfig>.txt文件中的Text c列ID"
                        string[] strlist = s.Split(new char[] { ',' });
                        // The first field is the GUID, the second its localization id; a repeated
                        // GUID keeps its first value, and a missing file leaves the table empty.
                        int igid = int.Parse(strlist[0]);
                        if (!m_LocalizationMapList.ContainsKey(igid))
                            m_LocalizationMapList.Add(igid, strlist[1]);
                    }
                }
                s = sr.ReadLine();
            }
            sr.Close();
        }
    }

    public static List<UILabelMark> GetLabel()
    {
        return m_CurLabel;
    }

    public static string GetLocalization(UILabelMark lm)
    {
        string strLocal = string.Empty;
        UILocalize lz = lm.GetComponent<UILocalize>();
        // An attached UILocalize's key takes priority; only without one is the loaded table used,
        // and an unknown GUID gives an empty string.
        if (lz == null)
        {
            if (m_LocalizationMapList.ContainsKey(lm.m_GUID))
            {
                strLocal = m_LocalizationMapList[lm.m_GUID];
            }
        }
        else
        {
            strLocal = lz.key;
        }
        return strLocal;
    }


    public static string GetText(UILabelMark lm)
    {
        UILabel lb = lm.GetComponent<UILabel>();
        if (lb != null)
            return lb.text;
        UILabelExt lbx = lm.GetComponent<UILabelExt>();
        if (lbx != null)
            return lbx.text;
        return string.Empty;
    }
	// Update is called once per frame
    void Update()
    {
        //按下左Ctrl键
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetMouseButtonDown(1))
        {
            if (UICamera.mainCamera != null)
            {
                m_CurLabel.Clear();
                Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
                int mask = LayerMask.GetMask("UI");
                // Only objects with a physics collider on the UI layer are hit; distance is
                // unlimited and hits come in no guaranteed order.
                RaycastHit[] raycasthit = Physics.RaycastAll(ray, float.PositiveInfinity, mask);
                if (raycasthit != null && raycasthit.Length > 0)
                {
                    for (int i = 0; i < raycasthit.Length; i++)
                    {
                        if (raycasthit[i].collider != null && raycasthit[i].collider.gameObject != null)
                        {
                            UILabelMark uilabelmark = raycasthit[i].collider.GetComponent<UILabelMark>();
                            if (uilabelmark != null)
                            {
                                // Marks on objects with neither a UILabel nor a UILabelExt are not
                                // collected.
                                UILabel lb = uilabelmark.GetComponent<UILabel>();
                                if (lb != null)
                                {
                                    m_CurLabel.Add(uilabelmark);
                                }
                                else
                                {
                                    UILabelExt lbx = uilabelmark.GetComponent<UILabelExt>();
                                    if (lbx != null)
                                    {
                                        m_CurLabel.Add(uilabelmark);
                                    }
                                }
                            }
                        }
                    }

                    if (m_CurLabel.Count > 0)
                    {
                        ShowLabelInfoUI();
                    }
                }
            }
        }
	}

    private void ShowLabelInfoUI()
    {
        if (m_CurLabel.Count > 0)
        {

        }
    }
}
