/*
 * Runs a window that lists special activities as a carousel of items built from the activity
 * model, loads a banner image chosen by the player's pid, and opens a pid-specific link when the
 * banner is clicked. Start initialises from the model, reads two global config strings, sets the
 * banner texture, then builds the item list. Both config strings use the format "pid|url;pid|url".
 * The previous and next handlers step through the items built in F_RefreshWin, with wrap-around.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using MU;
using MU.Manager;
using MU.Data.Net;
using MU.Define;
using Core.Panel;
using MU.Tool;
using MU.Scence.Battle;
using MU.Scence.GameLogin;

namespace MU.UI.activity
{
    public class WinSpecialActivity : BaseWindow {

        #region memberFields
        [SerializeField]
        private GameObject m_specialItem;

        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private UITexture m_ActivityIcon;

        [SerializeField]
        private UILabel m_Label_tips;
        #endregion

        private string m_url;
        private List<SpecialActivityItem> m_specialList = new List<SpecialActivityItem>();
        protected override void Awake()
        {
            base.Awake();
        }

        protected override void Start () {
            base.Start();
            Init(ActivityMgr.GetInstance().V_Model);

            // The config 811 string is only stored here. It is parsed later, on each banner click.
            Data.Config.CGlobal globalInfo = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(811);
            if (null != globalInfo)
            {
                m_url = globalInfo.q_string_value;
            }

            Data.Config.CGlobal globalIconURL = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(814);
            if (null != globalIconURL)
            {
                string urls = globalIconURL.q_string_value;
                try
                {
                    if (!string.IsNullOrEmpty(urls))
                    {
                        string realUrl = string.Empty;

                        // An exact pid match wins and stops the scan. A pid of 0 is a fallback,
                        // and the last such entry seen wins. For example, with "0|a;7|b", pid 7
                        // gets b and pid 3 gets a.
                        string[] rItem = urls.Split(';');

                        for (int i = 0; i < rItem.Length; i++)
                        {
                            string[] rPidUrl = rItem[i].Split('|');
                            // An entry with no '|' or a non-numeric pid throws. The catch below
                            // then logs the string and leaves the icon unset, even when an earlier
                            // entry had matched.
                            int pid = Convert.ToInt32(rPidUrl[0]);
                            string url = rPidUrl[1];

                            if (LoginMgr.GetInstance().V_AccoutInfo.V_Pid == pid)
                            {
                                realUrl = url;
                                break;
                            }
                            else if (pid == 0)
                            {
                                realUrl = url;
                            }
                        }

                        // An empty result means no entry matched the pid and no pid-0 entry
                        // exists.
                        if (!string.IsNullOrEmpty(realUrl))
                        {
                                TextureAtlas.GetInstance().F_SetNewTextureByUrl(m_ActivityIcon, realUrl, null);
                        }
                        else
                        {
                            Debuger.Log(new object[] { "------解析不到" + urls + "-----pid:" + LoginMgr.GetInstance().V_AccoutInfo.V_Pid });
                        }
                    }
                }
                catch (Exception)
                {
                    Debuger.LogError("----解析失败：" + urls);
                }
            }

            F_RefreshWin();
        }

        public override MU.Define.EM_WinType F_GetWinType() { return Define.EM_WinType.WinSpecialActivity; }

        public override bool F_CheckCanOpen()
        {
            // Opening is never refused; this only triggers the top-window effect.
            ShowTopWindowEffect();

            return true;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }

        /// <summary>
        /// Builds the items only while the grid has fewer than two children, so later calls do not
        /// duplicate them. It then activates the first item. The params signature accepts arguments
        /// but ignores them.
        /// </summary>
        private void F_RefreshWin(params object[] pArgs)
        {
            if (m_Grid.transform.childCount < 2 && ActivityMgr.GetInstance().V_Model.V_SpecialActivityList != null)
            {
                List<OperateActivityInfo> infos = ActivityMgr.GetInstance().V_Model.V_SpecialActivityList;
                for (int i = 0; i < infos.Count; i++)
                {
                    GameObject go = GameObject.Instantiate(m_specialItem);
                    SpecialActivityItem item = go.GetComponent<SpecialActivityItem>();
                    if (item != null)
                    {
                        item.Init(infos[i].title, infos[i].url, i);
                        go.SetActive(true);
                        m_Grid.AddChild(go.transform);
                        // The scale is reset to one after the item is parented to the grid.
                        go.transform.localScale = Vector3.one;
                    }
                    m_specialList.Add(item);
                }
                // Reposition lays out the new children after all of them are added.
                m_Grid.Reposition();
            }

            if (m_specialList.Count > 0)
            {
                m_specialList[0].SetActive(true);
            }
        }

        public void OnActivityImClick()
        {
            try
            {
                // Unlike the icon lookup, there is no pid-0 fallback here. Every entry whose pid
                // equals the player's opens its URL, so duplicates open several. A malformed entry
                // aborts the remaining entries.
                if (!string.IsNullOrEmpty(m_url))
                {
                    string[] rItem = m_url.Split(';');
                    for (int i = 0; i < rItem.Length; i++)
                    {
                        string[] rPidUrl = rItem[i].Split('|');
                        int pid = Convert.ToInt32(rPidUrl[0]);
                        string url = rPidUrl[1];
                        if (LoginMgr.GetInstance().V_AccoutInfo.V_Pid == pid)
                        {
                            Application.OpenURL(url);
                        }
                    }
                }
            }
            catch
            {
                Debuger.LogError("解析失败：" + m_url);
            }
        }

        /// <summary>
        /// Finds the first active item and activates the one after it, wrapping at the end. With
        /// three items and index 2 active, index 0 is activated. If no item is active, nothing
        /// happens.
        /// </summary>
        public void OnShowNextIndex()
        {
            for (int i = 0; i < m_specialList.Count; i++)
            {
                if(m_specialList[i].F_IsAcitve())
                {
                    int nextIndex = (i + 1) % m_specialList.Count;
                    m_specialList[nextIndex].SetActive(true);
                    return;
                }
            }
        }

        public void OnShowPreIndex()
        {
            for (int i = 0; i < m_specialList.Count; i++)
            {
                if (m_specialList[i].F_IsAcitve())
                {
                    // Adding Count before subtracting keeps the value non-negative. With three
                    // items and index 0 active, (0 + 3 - 1) % 3 = 2.
                    int preIndex = (i + m_specialList.Count - 1) % m_specialList.Count;
                    m_specialList[preIndex].SetActive(true);
                    return;
                }
            }
        }
    }
}
