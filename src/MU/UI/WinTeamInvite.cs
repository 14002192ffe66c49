/*
 * Lists pending team invites as toggle rows cloned from a template and answers the selected one.
 * Each row's toggle reports through OnTogSelect, which maps the toggle's instance id back to the
 * invite key and stores it in m_selectId. Agreeing or refusing removes that invite from the team
 * model and sends the choice (0 to agree, 1 to refuse); OnDestroySelect then destroys every row
 * and rebuilds the list from the remaining entries, or closes the window when none are left.
 * m_DicMemberInfo holds the invites currently shown and is the source for each rebuild.
 */
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;

namespace MU.UI
{
    public class WinTeamInvite : BaseWindow
    {
        /// <summary>
        /// Vertical spacing between rows; row i is placed at y = -50 * i, so the third row (i = 2)
        /// sits at -100.
        /// </summary>
        private int m_CellHeight = 50;

        [SerializeField] private UIButton m_BtnAgree;

        /// <summary>
        /// Row toggles keyed by invite key, used to destroy every row before a rebuild.
        /// </summary>
        private Dictionary<long, UIToggle> m_DicUIToggle = new Dictionary<long, UIToggle>();

        /// <summary>
        /// Maps a toggle's Unity instance id to its invite key, since onChange only exposes the
        /// toggle through UIToggle.current.
        /// </summary>
        private Dictionary<int, long> m_DicWidget2Id = new Dictionary<int, long>();

        private Dictionary<long, TeamMemberInfo> m_DicMemberInfo = new Dictionary<long, TeamMemberInfo>();
        [SerializeField]
        private GameObject m_goCellItem;

        /// <summary>
        /// Invite key chosen by the player; 0 or below counts as no selection.
        /// </summary>
        private long m_selectId;


        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_BtnAgree.onClick, OnClickAgree);
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTeamInvite;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();

            return true;
        }

        private void OnClickAgree()
        {
            if (m_selectId > 0)
            {
                TeamMgr.GetInstance().V_Model.F_RemoveTeamInvite(m_selectId);
                // The second argument is the answer code: 0 here, 1 in OnClickRefuse.
                TeamMgr.GetInstance().V_NetLogic.F_ReqInviteGameSelect(m_selectId, 0);
                OnDestroySelect();
            }
        }

        private void OnClickRefuse()
        {
            if (m_selectId > 0)
            {
                TeamMgr.GetInstance().V_Model.F_RemoveTeamInvite(m_selectId);
                TeamMgr.GetInstance().V_NetLogic.F_ReqInviteGameSelect(m_selectId, 1);
                OnDestroySelect();
            }
        }

        /// <summary>
        /// 移除已处理的队伍邀请，刷新队伍邀请列表
        /// </summary>
        private void OnDestroySelect()
        {
            if (m_selectId > 0)
            {
                foreach (var v in m_DicUIToggle)
                {
                    if (v.Value != null)
                    {
                        // All rows are destroyed, not only the handled one, because the list is
                        // rebuilt from m_DicMemberInfo with fresh positions.
                        Destroy(v.Value.gameObject);
                    }
                }

                m_DicUIToggle.Clear();
                if (m_DicMemberInfo.ContainsKey(m_selectId))
                {
                    m_DicMemberInfo.Remove(m_selectId);
                }

                if (m_DicMemberInfo.Count > 0)
                {
                    //配置重新生成item
                    F_RefreshInvitePlayerList(m_DicMemberInfo);
                }
                else
                {
                    OnClickCloseBtn();
                }
            }
        }

        private void OnTogSelect()
        {
            // onChange also fires when a toggle turns off; only the toggle being switched on
            // updates the selection.
            if (!UIToggle.current.value)
            {
                return;
            }

            int instId = UIToggle.current.GetInstanceID();
            if (m_DicWidget2Id.ContainsKey(instId))
            {
                m_selectId = m_DicWidget2Id[instId];
            }
        }


        public void F_RefreshInvitePlayerList(Dictionary<long, TeamMemberInfo> pMsg)
        {
            // The input is copied first because OnDestroySelect passes m_DicMemberInfo itself:
            // clearing it below and then adding to it in the loop would otherwise empty the source
            // and change the dictionary being enumerated.
            var dicSortCell = new Dictionary<long, TeamMemberInfo>();
            foreach (var valuePair in pMsg)
            {
                dicSortCell.Add(valuePair.Key, valuePair.Value);
            }

            m_DicMemberInfo.Clear();
            // Cleared so the check at the end of the loop can switch on a new row as the default
            // selection.
            UIToggle.current = null;
            int i = 0;
            foreach (var valuePair in dicSortCell)
            {
                m_DicMemberInfo.Add(valuePair.Key, valuePair.Value);
                var goCell = Instantiate(m_goCellItem);
                if (null != goCell)
                {
                    goCell.SetActive(true);
                    // Clones join the template's parent so they sit in the same container, and are
                    // activated explicitly.
                    goCell.transform.parent = m_goCellItem.transform.parent;
                    goCell.transform.localScale = Vector3.one;
                    goCell.transform.localPosition = new Vector3(0, -m_CellHeight*i);

                    var txtName = goCell.transform.Find("Table").Find("Lbl_Name").GetComponent<UILabel>();
                    if (null != txtName)
                    {
                        txtName.text = Util.F_GetPlayerRealName(valuePair.Value.membername);
                    }

                    var lvlNewTml = goCell.transform.Find("Table").Find("newtitle").GetComponent<UILabel>();
                    if (null != lvlNewTml)
                    {
                        BattleMgr.GetInstance().V_UserModel.F_SetPlayerNewTitleName(valuePair.Value.newTitleId, lvlNewTml,
                            null);
                    }

                    var txtNameV3 = txtName.gameObject.transform.localPosition;
                    float lvlNewTmlPosx = txtNameV3.x;
                    // When the title label is active the name moves to its right with a 10-unit
                    // gap; a title at x 0 with width 60 puts the name at x 70.
                    if (lvlNewTml.gameObject.activeSelf)
                    {
                        lvlNewTmlPosx = lvlNewTml.gameObject.transform.localPosition.x + lvlNewTml.width + 10;
                    }

                    txtName.gameObject.transform.localPosition = new Vector3(lvlNewTmlPosx, txtNameV3.y, txtNameV3.z);


                    var txtJob = goCell.transform.Find("Lbl_Vocation").GetComponent<UILabel>();
                    if (null != txtJob)
                    {
                        txtJob.text = UtilJob.GetJobNameByJobIdx(valuePair.Value.job);
                    }

                    var txtLevel = goCell.transform.Find("levelNode/Lbl_Level").GetComponent<UILabel>();
                    if (null != txtLevel)
                    {
                        txtLevel.text = valuePair.Value.memberlevel.ToString();
                    }

                    UITable tTable = goCell.transform.Find("levelNode").GetComponent<UITable>();
                    UISprite lvSp = goCell.transform.Find("levelNode/lvSp").GetComponent<UISprite>();
                    if (lvSp != null && tTable != null)
                    {
                        Util.F_SetLevelState(valuePair.Value.memberlevel, lvSp, txtLevel, false);
                        tTable.Reposition();
                    }

                    txtLevel = goCell.transform.Find("Lbl_Target").GetComponent<UILabel>();
                    if (null != txtLevel)
                    {
                        // Table texts carry a literal backslash-n, which is replaced here with a
                        // real line break.
                        txtLevel.text = Localization.Get("design_Team_Match_NoTarget").Replace("\\n", "\n");
                        // A positive horseModelId selects a team config entry; an entry with a
                        // dungeon shows its own name, any other shows the name of the member's
                        // current map, and without a match the no-target text stays.
                        if (valuePair.Value.horseModelId > 0)
                        {
                            var teamInfo = DBMgr.GetInstance().V_TeamConfigDB.F_GetTeamInfo(valuePair.Value.horseModelId);
                            if (null != teamInfo)
                            {
                                if (teamInfo.q_dungeon_id > 0)
                                {
                                    txtLevel.text = teamInfo.q_name.Replace("\\n", "\n");
                                }
                                else
                                {
                                    var targetMap = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(valuePair.Value.membermapid);
                                    if (null != targetMap)
                                    {
                                        txtLevel.text = (targetMap.q_map_name.Replace("\\n", "\n"));
                                    }
                                }
                            }
                        }
                    }

                    var tog = goCell.GetComponent<UIToggle>();
                    if (null != tog)
                    {
                        EventDelegate.Add(tog.onChange, OnTogSelect);
                        m_DicUIToggle.Add(valuePair.Key, tog);
                        // Registers the toggle so OnTogSelect can turn its instance id back into
                        // this invite key.
                        m_DicWidget2Id.Add(tog.GetInstanceID(), valuePair.Key);
                        if (UIToggle.current == null)
                        {
                            tog.value = true;
                        }
                    }
                }
                // i advances for every entry, even when cloning fails, so later rows keep their
                // own slot.
                ++i;
            }
        }
    }
}
