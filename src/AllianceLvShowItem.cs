/*
 * Fills one guild row with its name, server, assist-guild name and occupied star text. The text is
 * prefixed when the guild is the current user's, and SetBg picks one of two background sprites. A
 * null info leaves every label unchanged.
 */
using MU.Data.Net;
using Pathfinding;
using System;
using UnityEngine;

public class AllianceLvShowItem : MonoBehaviour
{

    [SerializeField]
    private UILabel m_AllianceNameL;        //联盟名称
    [SerializeField]
    private UILabel m_ServerNameL;          //服务器名称
    [SerializeField]
    private UILabel m_FightValueL;          //联盟积分
    [SerializeField]
    private UILabel m_LvShowL;              //占领星级
    [SerializeField]
    private UISprite m_bgS;                 //背景

    private CrossGuildInfo m_guildInfo;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void F_SetData(CrossGuildInfo info)
    {
        m_guildInfo = info;
        if (m_guildInfo != null)
        {
            string isSelfguild = string.Empty;
            if (MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel != null && MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.GetGuildID() == m_guildInfo.id)
            {
                isSelfguild = "[1eff00]";
            }
            // The text after the first '.' is kept when one exists, e.g. "2.Beta" shows "Beta".
            m_AllianceNameL.text = isSelfguild + (m_guildInfo.guildName.Split('.').Length > 1 ? m_guildInfo.guildName.Split('.')[1] : m_guildInfo.guildName);
            m_ServerNameL.text = isSelfguild + m_guildInfo.serverName;
            string assistGuildName = (m_guildInfo.assistGuildName.Split('.').Length > 1 ? m_guildInfo.assistGuildName.Split('.')[1] : m_guildInfo.assistGuildName);
            m_FightValueL.text = isSelfguild + (string.IsNullOrEmpty(assistGuildName) ? Localization.Get("design_crossServer_siege_desc50") : assistGuildName);
            // An order of -1 gives the desc28 text. Any other order picks key desc(23 + order), so
            // order 0 gives desc23 and order 2 gives desc25.
            if (m_guildInfo.order == -1)
            {
                m_LvShowL.text = Localization.Get("design_crossServer_siege_desc28");//未攻占
            }
            else
            {
                m_LvShowL.text = Localization.Get("design_crossServer_siege_desc" + (23 + m_guildInfo.order));
            }
        }
    }

    public void SetBg(bool isDouble)
    {
        // true and false choose between the two background sprite names.
        m_bgS.spriteName = isDouble ? "tongyong_0062" : "tongyong_0061";
    }
}
