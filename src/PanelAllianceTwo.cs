/*
 * Fills the cross-server guild ranking panel from a server answer. F_SetData shows the player's
 * own rank, fixed time labels and the reward-distribution button, sorts the guild list, and
 * redraws it through a scroll list whose load callback fills each AllianceLvShowItem. On the first
 * answer that contains the player's guild, a delayed scroll brings that row into view.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU;
using MU.Data;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.Base;
using UnityEngine;

public class PanelAllianceTwo : MonoBehaviour
{
    [SerializeField]
    private UILabel m_MyLv;
    [SerializeField]
    private UILabel m_OpenFightTimeL;
    [SerializeField]
    private UILabel m_FightTimeL;
    [SerializeField]
    private UILabel m_FightLv;
    [SerializeField]
    private UIButton m_LookAlianceBtn;
    [SerializeField]
    private UIButton m_RewardDistBtn;
    [SerializeField]
    private ScrollItemList m_LvShowScrollItemList;
    [SerializeField]
    private GameObject m_hasRewardRedGo;

    /// <summary>
    /// Guild rows in display order; OnInitLvShowItem reads them by index.
    /// </summary>
    private List<CrossGuildInfo> m_LvShowGuildList = new List<CrossGuildInfo>();
    private int m_CenterIdx = -1;
    /// <summary>
    /// Set once the own-guild scroll has run, so later answers do not scroll again.
    /// </summary>
    private bool hasInit;

    void Start()
    {
        EventDelegate.Add(m_LookAlianceBtn.onClick, F_LookAlianceBtnClickHandler);
        EventDelegate.Add(m_RewardDistBtn.onClick, F_RewardDistBtnClickHandler);

        m_LvShowScrollItemList.F_Init();
        m_LvShowScrollItemList.F_SetItemLoadCallBack(OnInitLvShowItem);
    }

    void OnDestroy()
    {
        if (m_LvShowGuildList != null)
        {
            m_LvShowGuildList.Clear();
            m_LvShowGuildList = null;
        }
    }

    /// <summary>
    /// Without guild info, it shows message 220066; otherwise it jumps to another panel through
    /// F_FastToOtherPanel.
    /// </summary>
    private void F_LookAlianceBtnClickHandler()
    {
        if (GuildMgr.GetInstance().v_model.V_UserInfo == null)
        {
            MU.Data.Config.CSystemmessage msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220066);
            if (msg != null)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg.q_system_message }, false, true);
            }
        }
        else
        {
            MU.Common.Util.F_FastToOtherPanel(57, 15, -1);
        }
    }

    private void F_RewardDistBtnClickHandler()
    {
        CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildAwardsDeliveringPanelMessage();
    }

    void Update()
    {
    }

    public void F_SetData(ResCrossGuildWarGuildPanelMessage vo)
    {
        if (vo != null)
        {
            NGUITools.SetActive(m_RewardDistBtn.gameObject, vo.hasReward == 1);

            // A myGuildOrder of -1 picks the desc28 text. Any other value picks the key desc plus
            // (23 + order); for example, order 2 reads "design_crossServer_siege_desc25".
            if (vo.myGuildOrder == -1)
            {
                m_MyLv.text = String.Format(Localization.Get("design_crossServer_siege_desc18"),
                    Localization.Get("design_crossServer_siege_desc28"));
            }
            else
            {
                m_MyLv.text = String.Format(Localization.Get("design_crossServer_siege_desc18"),
                    Localization.Get("design_crossServer_siege_desc"+(23 + vo.myGuildOrder)));
            }

            m_OpenFightTimeL.text = String.Format(Localization.Get("design_crossServer_siege_desc19"),
                Localization.Get("design_crossServer_siege_desc37"));

            m_FightTimeL.text = String.Format(Localization.Get("design_crossServer_siege_desc20"),
                Localization.Get("design_crossServer_siege_desc36"));
            
            m_FightLv.text = Localization.Get("design_crossServer_siege_desc21");

            m_LvShowGuildList = vo.guilds;
            // Sorts by order ascending, then by score and fighting descending. For example, two
            // guilds with order 1 and scores 900 and 700 list the 900 one first, and equal scores
            // fall back to the higher fighting value.
            m_LvShowGuildList.Sort((a, b) =>
            {
                if (a.order < b.order) return -1;
                if (a.order > b.order) return 1;

                if (a.score < b.score) return 1;
                if (a.score > b.score) return -1;

                if (a.fighting < b.fighting) return 1;
                if (a.fighting > b.fighting) return -1;

                return 0;
            });

            // Rows are reset only for the current count, and the last row that matches the
            // player's guild id becomes the scroll target.
            for (int i = 0; i < m_LvShowGuildList.Count; i++)
            {
                if (BattleMgr.GetInstance().V_UserModel != null && 
                    BattleMgr.GetInstance().V_UserModel.GetGuildID() == m_LvShowGuildList[i].id)
                {
                    m_CenterIdx = i;
                }

                m_LvShowScrollItemList.F_ResetItem(i, true);
            }

            // hasInit stays false until the delayed callback finds this panel still alive. The row
            // before the own guild is passed (row 3 gives 2, row 0 gives 0).
            if (m_CenterIdx != -1 && !hasInit)
            {
                Core.Timer.TimerHeap.AddTimer(100, 0, () =>
                {
                    if (this != null && gameObject != null && m_LvShowGuildList != null)
                    {
                        m_LvShowScrollItemList.F_NewChangeIndex(m_CenterIdx > 0 ? m_CenterIdx - 1 : m_CenterIdx);
                        m_CenterIdx = -1;
                        hasInit = true;
                    }
                });
            }

            F_SetRed();
        }
    }

    /// <summary>
    /// Even indexes get one background and odd indexes the other, giving alternating rows. Indexes
    /// past the list are left unfilled.
    /// </summary>
    private void OnInitLvShowItem(GameObject Obj, int iIndex)
    {
        if (m_LvShowGuildList != null && iIndex < m_LvShowGuildList.Count)
        {
            AllianceLvShowItem item = Obj.GetComponent<AllianceLvShowItem>();
            item.SetBg(iIndex % 2 == 0);
            item.F_SetData(m_LvShowGuildList[iIndex]);
        }
    }

    public void F_SetRed()
    {
        m_hasRewardRedGo.SetActive(CrossServerMgr.GetInstance().V_Model.V_CrossGuildAllianceRed4);
    }
}
