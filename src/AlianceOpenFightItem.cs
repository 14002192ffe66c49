/*
 * Shows one cross-server guild row in a list: guild and assist-guild names, score, a fight-state
 * text, a booking button and up to m_rewards.Count reward icons. F_SetData stores the guild in
 * m_guildInfo and fills every widget from it, and F_GetData returns the same object. Start wires
 * both buttons. A row click marks this row selected and hands it to m_parent.F_SetItem. The
 * booking button sends a view request for the stored guild's id through CrossServerMgr.
 */
using MU.Data.Net;
using Pathfinding;
using System;
using System.Collections.Generic;
using UnityEngine;

public class AlianceOpenFightItem : MonoBehaviour
{

    [SerializeField]
    private UILabel m_AllianceNameL;        //副联盟名称
    [SerializeField]
    private UILabel m_ItegrationL;          //联盟积分
    [SerializeField]
    private UILabel m_FriendAllianceNameL;  //正式联盟名称
    [SerializeField]
    private UILabel m_FightStateL;          //参战状态
    [SerializeField]
    private List<MU.UI.Base.ItemIconBase> m_rewards;    //奖励列表
    [SerializeField]
    private UISprite m_SelectedS;           //选中状态
    [SerializeField]
    private UIButton m_ClickBtn;            //点击按钮
    [SerializeField]
    private UIButton m_hasDateBtn;          //是有预约按钮
    //可否参战
    private bool canOpenFight = false;
    /// <summary>
    /// Null until F_SetData runs. While it is null, F_SetData leaves every widget as it was and the
    /// booking handler sends nothing.
    /// </summary>
    private CrossGuildInfo m_guildInfo;

    /// <summary>
    /// Assigned from outside this class. When it is null, a click still shows the selected sprite
    /// but nobody is notified.
    /// </summary>
    public PanelAllianceThree m_parent;
    // Use this for initialization
    void Start()
    {
        EventDelegate.Add(m_ClickBtn.onClick, F_ClickBtnHandler);
        EventDelegate.Add(m_hasDateBtn.onClick, F_HasDateBtnHandler);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// activityState is compared only against 0 and 1. Any other value falls through to the last
    /// fight-state branch and keeps the booking button hidden.
    /// </summary>
    public void F_SetData(CrossGuildInfo info, bool canOpenF = true, int activityState = 0)
    {
        m_guildInfo = info;
        canOpenFight = canOpenF;
        if (m_guildInfo != null)
        {
            string isSelfguild = string.Empty;
            // The prefix is only added when canOpenF is false and the user's guild id equals this
            // guild's id, so rows built with canOpenF true are never tinted.
            if (!canOpenFight && MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel != null && MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.GetGuildID() == m_guildInfo.id)
            {
                isSelfguild = "[1eff00]";
            }
            // A name with a '.' shows only the second segment, e.g. "3.Alpha" becomes "Alpha" and
            // "a.b.c" becomes "b". A name with no dot is shown whole.
            m_AllianceNameL.text = isSelfguild + (m_guildInfo.guildName.Split('.').Length > 1 ? m_guildInfo.guildName.Split('.')[1] : m_guildInfo.guildName);
            m_ItegrationL.text = isSelfguild + m_guildInfo.score.ToString();
            string assistGuildName = (m_guildInfo.assistGuildName.Split('.').Length > 1 ? m_guildInfo.assistGuildName.Split('.')[1] : m_guildInfo.assistGuildName);
            // An assist name that is empty after the dot split shows the localized desc50 text
            // instead.
            m_FriendAllianceNameL.text = isSelfguild + (string.IsNullOrEmpty(assistGuildName) ? Localization.Get("design_crossServer_siege_desc50") : assistGuildName);
            //参战状态
            NGUITools.SetActive(m_hasDateBtn.gameObject, (m_guildInfo.bookedGuild > 0 && activityState == 0));
            // Mapping: status 0 with state 0 gives desc41 if canOpenFight, else desc97. Status 0
            // with state 1 gives desc31, else desc97. Any other combination gives desc32.
            if (m_guildInfo.status == 0 && activityState == 0)
            {
                if (canOpenFight)
                {
                    m_FightStateL.text = Localization.Get("design_crossServer_siege_desc41");//未开启
                }
                else
                {
                    m_FightStateL.text = Localization.Get("design_crossServer_siege_desc97");//叫战中
                }
            }
            else if (m_guildInfo.status == 0 && activityState == 1)
            {
                if (canOpenFight)
                {
                    m_FightStateL.text = Localization.Get("design_crossServer_siege_desc31");//叫战中
                }
                else
                {
                    m_FightStateL.text = Localization.Get("design_crossServer_siege_desc97");//叫战中
                }
            }
            else
            {
                m_FightStateL.text = Localization.Get("design_crossServer_siege_desc32");//已叫战
            }
            //攻占排名奖励
            MU.UI.Base.ItemIconBase itemBase = null;
            // Counts the slots filled so far. Later steps use it to choose the layout and to hide
            // the unused slots.
            int pos = 0;
            //当前职业
            int job = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job;
            if (!string.IsNullOrEmpty(m_guildInfo.rewards))
            {
                //显示联盟道具奖励
                string[] strRwards = m_guildInfo.rewards.Split(',');
                // i indexes the reward entries and pos indexes the slots. The loop stops once
                // every slot is filled, so slots cannot overflow.
                for (int i = 0; i < strRwards.Length && m_rewards.Count > pos; i++)
                {
                    // An entry "1001_5_1_0" gives item id 1001, count 5, bound (because 1 > 0),
                    // and the job field "0", which is checked against the current job.
                    var singleRInfo = strRwards[i].Split('_');
                    //类似任务物品审核判断
                    if (!MU.Common.UtilJob.F_JudgeCurJobProfession(singleRInfo[3], job))
                    {
                        // A skipped entry does not use up a slot, so the filled slots stay packed
                        // from index 0.
                        continue;
                    }
                    itemBase = m_rewards[pos++];
                    itemBase.gameObject.SetActive(true);
                    itemBase.F_Refresh(int.Parse(singleRInfo[0]));
                    itemBase.F_SetBind(int.Parse(singleRInfo[2]) > 0 ? true : false);
                    itemBase.F_SetNum(int.Parse(singleRInfo[1]));
                }
            }
            // When a slot remains and gainScore is positive, one more icon with the fixed item id
            // 100095 shows gainScore as its count.
            if (pos < m_rewards.Count && m_guildInfo.gainScore > 0)
            {
                itemBase = m_rewards[pos++];
                itemBase.gameObject.SetActive(true);
                itemBase.F_Refresh(100095);
                itemBase.F_SetNum(m_guildInfo.gainScore);
            }
            //显示道具数目
            if (pos < 2)
            {
                // With 0 or 1 filled slots, slot 0 moves to x 320. With 2 filled, slots 0 and 1 go
                // to x 280 and 370. With 3 or more, the existing positions are kept.
                m_rewards[0].transform.localPosition = new Vector3(320f, m_rewards[0].transform.localPosition.y, m_rewards[0].transform.localPosition.z);
            }
            else if (pos < 3)
            {
                m_rewards[0].transform.localPosition = new Vector3(280f, m_rewards[0].transform.localPosition.y, m_rewards[0].transform.localPosition.z);
                m_rewards[1].transform.localPosition = new Vector3(370f, m_rewards[0].transform.localPosition.y, m_rewards[0].transform.localPosition.z);
            }
            // Hides every slot from pos on, so icons shown by an earlier F_SetData call vanish
            // when the new data fills fewer slots.
            for (; pos < m_rewards.Count; pos++)
            {
                m_rewards[pos].gameObject.SetActive(false);
            }
        }
    }

    public CrossGuildInfo F_GetData()
    {
        return m_guildInfo;
    }

    void F_ClickBtnHandler()
    {
        // The selected sprite is set before the parent is notified, so the parent sees this row
        // already marked.
        F_Selected(true);
        if (m_parent != null)
        {
            m_parent.F_SetItem(this);
        }
    }

    public void F_Selected(bool isSelected)
    {
        m_SelectedS.spriteName = isSelected ? "tongyong_0026" : "tongyong_0027";
    }
    /// <summary>
    /// 有预约的按钮
    /// </summary>
    void F_HasDateBtnHandler()
    {
        //查看预约信息
        if (m_guildInfo != null)
        {
            // The request carries only the guild id.
            MU.Scence.Battle.CrossServerMgr.GetInstance().V_NetLogic.F_ReqViewGuildSubscriberMessage(m_guildInfo.id);
        }

    }
}
