/*
 * Shows the rune embedding slots: each open slot gets an item view under its anchor, its lock
 * child is removed and its connecting lines are lit, and a tip names the dungeon tied to the next
 * slot. Start binds three rune model events and calls OnGrooveNumChange once to build the slots
 * already open; the handlers then refresh slot views, the info view and the level-up button. The
 * selected slot lives in m_SelectPos. F_SetSelectPos sets it, F_ClearSelect resets it to -1, and
 * the button handlers do nothing while it is negative.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using MU.Scence.Battle;

using MU.Define;
using MU.Data.Config;

using MU.Manager;
using MU.Base.Rune;

using MU.Common;


namespace MU.UI.rune
{
    public class PanelRuneEmbed : Core.Panel.BaseTabPanel
    {
        private const int MAX_LAYER = 8;

        [SerializeField]
        private RuneInfoView m_InfoView;
        [SerializeField]
        private UILabel m_TipLabel;
        [SerializeField]
        private GameObject m_InfoTipObj;
        [SerializeField]
        private GameObject m_EmbedItemPrefab;
        [SerializeField]
        private GameObject m_ChangeBtnObj;
        [SerializeField]
        private GameObject m_EmbedBtnObj;

        [SerializeField]
        private UIButton m_lvUpBtn;
        [SerializeField]
        private UILabel m_LvUpBtnLabel;
        [SerializeField]
        private GameObject m_LvUpDot;

        /// <summary>
        /// Slot anchors, indexed by slot position. A position at or beyond this count gets no view
        /// and no lock removal.
        /// </summary>
        [SerializeField]
        private List<Transform> m_PosTransList = new List<Transform>();

        /// <summary>
        /// Line objects, indexed by the values stored in m_LinghtLines.
        /// </summary>
        [SerializeField]
        private List<GameObject> m_LineObjs = new List<GameObject>();

        /// <summary>
        /// -1 means no slot is selected.
        /// </summary>
        private int m_SelectPos = -1;

        /// <summary>
        /// Maps a slot index to its item view. It holds at most one view per slot.
        /// </summary>
        private Dictionary<int, EmbedItemView> m_RuneItems;

        //坐标关联线条
        private Dictionary<int, List<int>> m_LinghtLines = new Dictionary<int, List<int>>()
        {
            {0,new List<int>{ 0,7}},
            {1,new List<int>{ 2}},
            {2,new List<int>{ 1}},
            {3,new List<int>{ 4,5}},
            {4,new List<int>{ 3,6}},
            {5,new List<int>{8,11}},
            {6,new List<int>{ 9,10 }},
            {7,new List<int>{ 12}},
        };

        /// <summary>
        /// Number of slots already unlocked on screen. OnGrooveNumChange only handles indices from
        /// here up to the model's new count, so slots are never rebuilt and a lower count is
        /// ignored.
        /// </summary>
        private int m_HasOpenNum = 0;

        void Start()
        {
            this.Init(RuneMgr.GetInstance().V_Model);

            BindModel(EM_RuneEventType.EmbedRuneChange, OnEmbedRuneChange);
            BindModel(EM_RuneEventType.RuneEmbedGrooveNumChange, OnGrooveNumChange);
            BindModel(EM_RuneEventType.RuneCurExpChange, OnCurExpChange);

            // Created before OnGrooveNumChange, because that call adds views to it.
            m_RuneItems = new Dictionary<int, EmbedItemView>();

            // Called with no arguments to unlock and build every slot that is open when the panel
            // starts.
            OnGrooveNumChange();

            WinRune winRune = (WinRune)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRune);
            if (winRune != null)
            {
                // If the rune window has already loaded, the guide check runs now. Otherwise it
                // waits until the window's effect finishes.
                if (winRune.V_Isloaded)
                {
                    ShowGuide();
                }
                else
                {
                    EventDelegate.Add(winRune.V_OnEffectFinish, ShowGuide);
                }
            }
        }
        //打开主界面后首次打开符文页面时检测是否弹出新手引导
        void ShowGuide()
        {
            GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.Rune_Embed);
        }

        private void LightLines(int pos)
        {
            if (m_LinghtLines.ContainsKey(pos))
            {
                List<int> lines = m_LinghtLines[pos];
                for (int i = 0; i < lines.Count; i++)
                {
                    int idx = lines[i];
                    if (m_LineObjs.Count > idx)
                    {
                        m_LineObjs[idx].SetActive(true);
                    }
                }
            }
        }

        private void CreateEmbedRuneItemView(int idx)
        {
            // Indices with no anchor are ignored.
            if (idx >= m_PosTransList.Count) return;

            Transform trans = m_PosTransList[idx];
            GameObject obj = GameObject.Instantiate(m_EmbedItemPrefab);
            if (null != obj)
            {
                // Parented to the slot anchor with unit scale and zero local position, so the view
                // sits on the slot.
                obj.transform.parent = trans;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                EmbedItemView itemView = obj.GetComponent<EmbedItemView>();
                if (null != itemView)
                {
                    itemView.F_SetParent(this);
                    itemView.F_RefreshPos(idx);

                    // The dictionary keeps the first view added for a slot. A later one for the
                    // same index is logged and not tracked.
                    if (m_RuneItems.ContainsKey(idx))
                    {
                        Debuger.LogError("该位置已镶嵌符文:" + idx);
                        return;
                    }

                    m_RuneItems.Add(idx, itemView);
                }
            }
        }

        private void SetCanEmbedRune(bool val)
        {
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeRuneEmbedGroove, val.ToString());
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Rune, val);
        }

        private void RefreshTipTxt(CDungeonBase cfg)
        {
            // The second '_' field is read as a type. For "x_3", type 3 formats EliteDungeon_Desc3
            // with design_base_num3; any type of 8 or more uses EliteDungeon_Desc4. A condition
            // with one field adds no extra text.
            string[] conditions = cfg.q_addit_condition.Split('_');

            string additstr = string.Empty;
            if (conditions.Length > 1)
            {
                int type = int.Parse(conditions[1]);
                if (type < 8)
                {
                    additstr = string.Format(Localization.Get("EliteDungeon_Desc3"), Localization.Get("design_base_num" + type));
                }
                else
                {
                    additstr = Localization.Get("EliteDungeon_Desc4");
                }
            }

            // The dungeon name, followed by the extra condition text, fills rune_unlock_tip.
            m_TipLabel.text = string.Format(Localization.Get("rune_unlock_tip"), cfg.q_name + additstr);
            m_TipLabel.gameObject.SetActive(true);
        }

        void OnEmbedRuneChange(params object[] args)
        {
            // The first argument is the changed slot index, as an int.
            int idx = (int)args[0];

            // An existing view is refreshed; otherwise a view is created, which
            // CreateEmbedRuneItemView skips for slots with no anchor.
            if (m_RuneItems.ContainsKey(idx))
            {
                m_RuneItems[idx].F_RefreshPos(idx);
            }
            else
            {
                CreateEmbedRuneItemView(idx);
            }

            // Only a change to the selected slot refreshes the side panel. Reselecting it swaps
            // the embed and change buttons to match whether the slot now holds a rune.
            if (idx == m_SelectPos)
            {
                m_InfoView.F_Refresh(idx);
                F_SetSelectPos(idx);

                UpdateLvUpBtn();
            }
        }

        void OnCurExpChange(params object[] args)
        {
            // Refreshes with m_SelectPos as it stands, even when it is -1.
            m_InfoView.F_Refresh(m_SelectPos);
            UpdateLvUpBtn();

            GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.Rune_Swallow);
        }

        //设置开放的符文镶嵌位置
        public void OnGrooveNumChange(params object[] args)
        {
            int openNum = RuneMgr.GetInstance().V_Model.V_OpenGrooveNum;

            if (m_HasOpenNum >= openNum)
            {
                return;
            }

            int max = m_PosTransList.Count;
            // Example: with m_HasOpenNum 2 and openNum 4, slots 2 and 3 lose their lock child,
            // light their lines and get views.
            for (int i = m_HasOpenNum; i < openNum; i++)
            {
                if (i < max)
                {
                    Transform lockTrans = m_PosTransList[i].Find("lock");
                    if (null != lockTrans)
                    {
                        GameObject.Destroy(lockTrans.gameObject);
                    }
                }
                // Both calls also run for indices past the anchor list. LightLines depends only on
                // the map, and CreateEmbedRuneItemView returns early.
                LightLines(i);
                CreateEmbedRuneItemView(i);
            }

            m_HasOpenNum = openNum;

            // Global config 275 holds ';'-separated "count_dungeonId" pairs. openNum is raised by
            // one to the count after the next unlock. With 3 slots open, an entry "4_<id>" picks
            // the dungeon for the tip. If nothing matches, the label is left unchanged.
            CGlobal cfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(275);
            if (null != cfg)
            {
                openNum++;
                string[] conditions = cfg.q_string_value.Split(';');
                for (int i = 0; i < conditions.Length; i++)
                {
                    string[] val = conditions[i].Split('_');
                    if (val.Length > 1 && openNum == int.Parse(val[0]))
                    {
                        CDungeonBase dungeon = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(int.Parse(val[1]));
                        if (dungeon != null)
                        {
                            RefreshTipTxt(dungeon);
                        }
                    }
                }
            }
        }

        public void OnLvUpBtnClick()
        {
            // Does nothing when no slot is selected.
            if (m_SelectPos < 0)
            {
                return;
            }

            GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.Rune_Upgrade, true);

            CRuneDataObj runeObj = RuneMgr.GetInstance().V_Model.F_GetEmbedRuneDateObj(m_SelectPos);
            if (runeObj != null)
            {
                CRune cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(runeObj.V_ModelID);
                if (cfg != null)
                {
                    // A rune already at max level is logged and no request is sent.
                    if (cfg.q_level == cfg.q_max_level)
                    {
                        Debuger.LogError("符文已满级！！！");
                        return;
                    }

                    // The request names the rune by its instance id, not its model id.
                    RuneMgr.GetInstance().V_NetLogic.F_ReqLvUpRune(runeObj.V_ID);
                }
            }
        }

        public void OnEmbedBtnClick()
        {
            if (m_SelectPos < 0)
            {
                return;
            }

            GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.Rune_Pack, true);

            // The callback captures this panel and reads m_SelectPos when it runs, so the list
            // window targets the slot selected at that moment.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinRuneList, true, (v) =>
            {
                WinRuneList winRuneList = v as WinRuneList;
                if (null != winRuneList)
                {
                    winRuneList.F_SetEmbedPos(m_SelectPos);
                }
            });
        }

        public void OnAllRunesBtnClick()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinAllRunes, true);
        }

        public void F_ClearSelect()
        {
            // The guard covers both "nothing selected" and a selected slot that has no view.
            if (m_SelectPos >= 0 && m_RuneItems.ContainsKey(m_SelectPos))
            {
                m_RuneItems[m_SelectPos].F_SetSelect(false);
            }

            m_SelectPos = -1;
        }

        private void UpdateLvUpBtn()
        {
            // If the slot has no embedded rune or its config is missing, the button keeps its
            // previous state.
            CRuneDataObj runeObj = RuneMgr.GetInstance().V_Model.F_GetEmbedRuneDateObj(m_SelectPos);
            if (runeObj != null)
            {
                CRune cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(runeObj.V_ModelID);
                if (cfg != null)
                {
                    bool isEnable = true;
                    // The button is disabled at max level, or when current exp is below q_exp_max.
                    // For example, q_exp_max 500 and exp 300 leave it disabled.
                    if (cfg.q_level == cfg.q_max_level)
                    {//满级
                        isEnable = false;
                    }
                    else if (cfg.q_exp_max > RuneMgr.GetInstance().V_Model.V_RuneCurExp)
                    {
                        isEnable = false;
                    }

                    m_lvUpBtn.isEnabled = isEnable;
                    // The red dot follows the enabled state.
                    m_LvUpDot.SetActive(isEnable);

                    if (!isEnable)
                    {
                        m_LvUpBtnLabel.color = UtilUI.BUTON_DISABLE_COLOR;
                        m_LvUpBtnLabel.effectColor = UtilUI.BUTON_DISABLE_OUTLINECOLOR;
                    }
                    else
                    {
                        m_LvUpBtnLabel.color = UtilUI.BUTON_NORMAL_COLOR;
                        m_LvUpBtnLabel.effectColor = UtilUI.BUTON_OUTLINECOLOR_GREEN;

                        //显示
                        GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.Rune_Upgrade);
                    }

                }
            }
        }

        public void F_SetSelectPos(int pos)
        {
            m_SelectPos = pos;

            // For an empty slot, it shows the embed button and tip, hides the info view, and swaps
            // the embed guide for the pack guide. For a filled slot, it shows the change button
            // and refreshed info view, then updates the level-up button.
            if (!RuneMgr.GetInstance().V_Model.V_EmbedRuns.ContainsKey(pos))
            {
                m_EmbedBtnObj.SetActive(true);
                m_ChangeBtnObj.SetActive(false);
                m_InfoView.gameObject.SetActive(false);
                m_InfoTipObj.SetActive(true);

                //隐藏选择镶嵌引导
                GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.Rune_Embed, true);
                //显示选择符文引导
                GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.Rune_Pack);
            }
            else
            {
                m_EmbedBtnObj.SetActive(false);
                m_ChangeBtnObj.SetActive(true);
                m_InfoView.F_Refresh(pos);
                m_InfoView.gameObject.SetActive(true);
                m_InfoTipObj.SetActive(false);

                UpdateLvUpBtn();
            }
        }
    }
}
