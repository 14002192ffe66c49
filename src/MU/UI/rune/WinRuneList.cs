/*
 * Lets the player pick a rune from the pack to embed into one slot. Start builds the list once. It
 * gathers the attribute ids of all embedded runes and drops those of the rune in the target slot,
 * which F_SetEmbedPos collected. It then splits the pack runes not of type ATTR into those sharing
 * an attribute with what remains (m_HasList) and all others, sorts each by q_order from high to
 * low, and lists the others first. F_SetEmbedPos must therefore run before Start for the exclusion
 * to apply. Clicking an item sends an embed request only once a slot has been set.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Scence.Battle;
using MU.UI.Base;
using MU.Define;
using MU.Base.Rune;
using Core.Panel;
using MU.Manager;
using MU.Data.Config;

namespace MU.UI.rune
{
    public class WinRuneList : BaseWindow
    {
        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private GameObject m_RuneListItemPrefab;

        [SerializeField]
        private UILabel m_NumLabel;

        [SerializeField]
        private ScrollItemList m_ScrollItemList;

        [SerializeField]
        private GameObject m_BtnsGo;

        [SerializeField]
        private GameObject m_CompoundBtnGo;

        /// <summary>
        /// Target slot; -1 until F_SetEmbedPos is called, which blocks clicks.
        /// </summary>
        int m_EmbedPos = -1;
        /// <summary>
        /// Pack rune ids in display order; the slot index equals the list index.
        /// </summary>
        List<long> m_KeyList = new List<long>();
        /// <summary>
        /// Rune id to the item view last bound to it in OnInitItem.
        /// </summary>
        Dictionary<long, RuneListItem> m_Items = new Dictionary<long, RuneListItem>();
        /// <summary>
        /// Runes sharing an attribute with another embedded rune; their views are flagged through
        /// F_SetHas.
        /// </summary>
        List<long> m_HasList = new List<long>();
        /// <summary>
        /// Attribute ids of the rune already in the target slot, without duplicates.
        /// </summary>
        List<int> m_ExcuteAttrList = new List<int>();

        protected override void Start()
        {
            base.Start();

            InitAllRuneItems();
            // Shows pack count over capacity, e.g. 12 runes with MAX_NUM 50 reads 12/50.
            m_NumLabel.text = string.Format("{0}/{1}", RuneMgr.GetInstance().V_Model.V_PackRuns.Count, RuneMgr.GetInstance().V_Model.MAX_NUM);

            // If the opening effect has already finished, the guide shows now; otherwise it waits
            // for V_OnEffectFinish.
            if (V_Isloaded)
            {
                ShowGuide();
            }
            else
            {
                EventDelegate.Add(V_OnEffectFinish, ShowGuide);
            }

            RefreshBtns();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinRuneList;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        #region 额外的UI相关创建和控制

        private void RefreshBtns()
        {
            // Only an open compound function reveals its button and moves the button group to the
            // origin; otherwise the prefab layout stays.
            if(FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.RuneCompound))
            {
                m_CompoundBtnGo.SetActive(true);
                m_BtnsGo.transform.localPosition = Vector3.zero;
            }
        }

        #endregion

        void ShowGuide()
        {
            // The first-rune guide needs slot 0 to exist, since OnInitItem attaches its guide view
            // there.
            if (m_KeyList.Count > 0)
            {
                GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.Rune_FirstRune);
            }
        }

        /// <summary>
        /// Orders by q_order descending, e.g. 5 before 3; a missing rune or config compares equal.
        /// </summary>
        int SortRunes(long v1, long v2)
        {
            CRuneDataObj rune1 = RuneMgr.GetInstance().V_Model.F_GetPackRuneDateObj(v1);
            CRuneDataObj rune2 = RuneMgr.GetInstance().V_Model.F_GetPackRuneDateObj(v2);
            if (rune1 == null || rune2 == null)
            {
                return 0;
            }

            CRune config1 = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(rune1.V_ModelID);
            CRune config2 = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(rune2.V_ModelID);

            if (config1 != null && config2 != null)
            {
                return config2.q_order.CompareTo(config1.q_order);
            }

            return 0;
        }

        private void InitAllRuneItems()
        {
            Dictionary<long, CRuneDataObj> runes = RuneMgr.GetInstance().V_Model.V_PackRuns;
            
            // An empty pack returns before the callback and slots are registered, leaving the list
            // and m_KeyList empty.
            if (runes.Count < 1)
            {
                return;
            }            

            //已镶嵌道具的属性
            List<int> embedAttrIds = new List<int>();
            Dictionary<int, CRuneDataObj> embedRunes = RuneMgr.GetInstance().V_Model.V_EmbedRuns;
            foreach (CRuneDataObj embedRune in embedRunes.Values)
            {
                CRune config = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(embedRune.V_ModelID);
                if (null == config || string.IsNullOrEmpty(config.q_attr_type))
                {
                    continue;
                }

                // q_attr_type is a ';'-separated list of attribute ids; empty parts are skipped
                // and each id is kept once.
                string[] arr = config.q_attr_type.Split(';');
                for (int j = 0; j < arr.Length; j++)
                {
                    if (string.IsNullOrEmpty(arr[j]))
                    {
                        continue;
                    }

                    int attrId = int.Parse(arr[j]);
                    if (!embedAttrIds.Contains(attrId))
                    {
                        embedAttrIds.Add(attrId);
                    }
                }
            }

            //已被其他符文激活的属性
            for (int i = 0; i < m_ExcuteAttrList.Count; i++)
            {
                int attrId = m_ExcuteAttrList[i];
                // Because embedAttrIds holds each id once, an attribute of the target slot's rune
                // is removed even when another embedded rune also has it.
                if (embedAttrIds.Contains(attrId))
                {
                    embedAttrIds.Remove(attrId);
                }
            }

            //其他候选符文属性
            List<long> others = new List<long>();

            int canSwallowedType = (int)EM_RuneType.ATTR;

            foreach (CRuneDataObj packRune in runes.Values)
            {
                CRune config = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(packRune.V_ModelID);

                if (null != config)
                {
                    // ATTR-type runes are never listed.
                    if (config.q_rune_type == canSwallowedType)
                    {
                        continue;
                    }

                    //候补列表
                    bool valid = false;

                    if (!string.IsNullOrEmpty(config.q_attr_type))
                    {
                        string[] arr = config.q_attr_type.Split(';');

                        for (int i = 0; i < arr.Length; i++)
                        {
                            if (string.IsNullOrEmpty(arr[i]))
                            {
                                continue;
                            }

                            int attrId = int.Parse(arr[i]);
                            // One shared attribute is enough, e.g. "3;7" matches when 7 is
                            // embedded.
                            if(embedAttrIds.Contains(attrId))
                            {
                                valid = true;
                                break;
                            }
                        }
                    }

                    if(valid)
                    {
                        m_HasList.Add(packRune.V_ID);
                    }
                    else
                    {
                        others.Add(packRune.V_ID);
                    } 
                }
            }

            if (others.Count > 1)
            {
                others.Sort(SortRunes);
            }

            if (m_HasList.Count > 1)
            {
                m_HasList.Sort(SortRunes);
            }

            m_KeyList.Clear();
            // Others come first: others [a, b] and has [c] fill slots 0, 1 and 2 with a, b and c.
            m_KeyList.AddRange(others);
            m_KeyList.AddRange(m_HasList);

            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);

            for (int i = 0; i < m_KeyList.Count; i++)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }

            m_ScrollItemList.F_UpdateItemList();
        }

        void OnInitItem(GameObject go, int idx)
        {
            RuneListItem item = go.GetComponent<RuneListItem>();
            if (null != item)
            {
                // Out-of-range slots still get their parent set below but show no rune.
                if (idx < m_KeyList.Count)
                {
                    long runeId = m_KeyList[idx];

                    item.F_SetHas(m_HasList.Contains(runeId));
                    item.F_RefreshInfo(runeId);

                    m_Items[runeId] = item;

                    if (idx == 0)
                    {
                        // Slot 0 gets a UIGuideView tagged with Rune_FirstRune, the guide shown by
                        // ShowGuide and hidden on click.
                        UIGuideView guideView = go.AddComponent<UIGuideView>();
                        if (guideView != null)
                        {
                            guideView.V_GuildId.Add((int)EM_GuideType.Rune_FirstRune);
                        }
                    }
                }

                item.F_SetParent(this);
            }
        }

        public void F_SetEmbedPos(int pos)
        {
            // Stores the slot and records the attributes of the rune already there; an empty slot
            // adds none. Called before Start, this shapes the list built there.
            m_EmbedPos = pos;

            CRuneDataObj embedRune = RuneMgr.GetInstance().V_Model.F_GetEmbedRuneDateObj(pos);
            if (null != embedRune)
            {
                CRune config = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(embedRune.V_ModelID);
                if (null != config && !string.IsNullOrEmpty(config.q_attr_type))
                {
                    string[] arr = config.q_attr_type.Split(';');
                    for (int j = 0; j < arr.Length; j++)
                    {
                        if (string.IsNullOrEmpty(arr[j]))
                        {
                            continue;
                        }

                        int attrId = int.Parse(arr[j]);
                        if (!m_ExcuteAttrList.Contains(attrId))
                        {
                            m_ExcuteAttrList.Add(attrId);
                        }
                    }
                }
            }
        }

        public void F_OnClickRuneItem(long runeId)
        {
            // Without a target slot, clicks do nothing.
            if (m_EmbedPos < 0)
            {
                return;
            }

            GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.Rune_FirstRune);

            // Sends the embed request for the chosen rune and slot, then closes without waiting
            // for a reply.
            RuneMgr.GetInstance().V_NetLogic.F_ReqEmbedRune(runeId, m_EmbedPos);
            OnClickCloseBtn();
        }

        public void OnGetRuneBtnClick()
        {
            // Closes both rune windows before opening the tower window.
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinRune);
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinRuneList);
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTower);
        }

        public void OnCompundRuneBtnClick()
        {
            // While compound is locked, a system message tip shows and both windows stay open.
            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.RuneCompound))
            {
                CSystemmessage sysMsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(999030);
                if (null != sysMsg)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, sysMsg.q_system_message);
                }
                return;
            }

            UIManager.GetInstance().F_CloseWin(EM_WinType.WinRuneList);
            WinRune winRune = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRune) as WinRune;

            if (null != winRune)
            {
                // If WinRune is found, it switches to the Rune_Common tab.
                winRune.F_ShowIndexTab((int)EM_MultiRuneType.Rune_Common);
            }
        }
    }
}
