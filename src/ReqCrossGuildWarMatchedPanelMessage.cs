/*
 * Fills the cross-server guild war panels from one ResCrossGuildWarMatchedPanelMessage and from
 * local config. PanelAllianceThour takes the message, sets its buttons from it and passes the same
 * message to two FightInfoItem rows. One row reads the first set of match fields (type 1) and the
 * other reads the fields ending in 2. Each row builds label text from localization keys offset by
 * result and war order, shows guild names by their second dot-separated piece, and fills a fixed
 * list of reward icons, hiding unused ones and moving the first icons when few are shown.
 * ItegrationRewardItem renders one rank entry with its job-filtered rewards, and PanelAllianceOne
 * shows a countdown; both panels' reward buttons send the same delivery request.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

/// <summary>
/// Displays one match row. Nothing is filled until F_SetData runs, and the type passed there picks
/// which half of the message the row reads.
/// </summary>
public class FightInfoItem : MonoBehaviour
{

    [SerializeField]
    UILabel m_FightTimeL;

    [SerializeField]
    UILabel m_MyAlinaceNameL;

    [SerializeField]
    UILabel m_FirendAlianceNameL;

    [SerializeField]
    UILabel m_ToMyAlianceNameL;
    [SerializeField]
    UILabel m_ToFirendAlianceNameL;
    [SerializeField]
    List<ItemIconBase> m_Rewards;

    [SerializeField]
    GameObject m_winMaskGo1;
    [SerializeField]
    GameObject m_WinMaskGo2;

    [SerializeField]
    GameObject m_FightGo;
    [SerializeField]
    GameObject m_NotFightGo;
    [SerializeField]
    UILabel m_OpenFightStateL;

    [SerializeField]
    UILabel m_GuildFightLvl;

    [SerializeField]
    UILabel m_TilteL;


    /// <summary>
    /// Selects the branch of F_SetData. A value of 1 reads battleResult, warOrder, myParty and the
    /// unsuffixed guild names; any other value reads their counterparts ending in 2. It stays 1
    /// until F_SetData stores the caller's value.
    /// </summary>
    private int m_type = 1;
    /// <summary>
    /// NGUI color tag put before the name on the player's side. No closing tag is appended, so the
    /// color runs to the end of that label's text.
    /// </summary>
    private string m_myColor = "[1eff00]";
    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Rewrites the row from vo according to type. In the second branch, when the not-fight view is
    /// chosen, the name and title labels keep whatever text they already held.
    /// </summary>
    public void F_SetData(int type ,ResCrossGuildWarMatchedPanelMessage vo)
    {
        m_type = type;
        if (m_type==1)
        {
            // battleResult 2 shows the first win mask and 3 shows the second; every other value
            // hides both.
            m_winMaskGo1.SetActive(vo.battleResult==2);
            m_WinMaskGo2.SetActive(vo.battleResult==3);
            if (vo.battleResult==0 )
            {
                // For result 0 the key suffix is 45 + warOrder, so warOrder 1 gives suffix 46.
                // Result 1 and all other results use fixed keys.
                m_FightTimeL.text = Localization.Get("design_crossServer_siege_desc"+(45+vo.warOrder));
            }
            else if(vo.battleResult==1)
            {
                m_FightTimeL.text = Localization.Get("design_crossServer_siege_desc35");
            }
            else
            {
                m_FightTimeL.text = Localization.Get("design_crossServer_siege_desc34");
            }

            // The title key suffix is 105 + warOrder, so warOrder 2 gives 107; that text is
            // inserted into the desc44 format.
            m_TilteL.text = string.Format(Localization.Get("design_crossServer_siege_desc44"), Localization.Get("design_crossServer_siege_desc"+(105+vo.warOrder)));

            // This branch always shows the fight view. Only the second branch can switch to the
            // not-fight view.
            m_FightGo.SetActive(true);
            m_NotFightGo.SetActive(false);

            // t carries the main attacking name to m_MyAlinaceNameL and is then reused for the
            // defending name.
            string t = string.Empty;
            // With no attacking guild, desc98 stands in for the name and the assist label is
            // blanked.
            if (string.IsNullOrEmpty(vo.attackingGuildName))
            {
                t = Localization.Get("design_crossServer_siege_desc98");
                m_FirendAlianceNameL.text = string.Empty;
            }
            else
            {
                // A name with a dot is shown by its second dot-separated piece: "s12.Lions"
                // becomes "Lions" and "a.b.c" becomes "b". A name without a dot is shown whole.
                t = vo.attackingGuildName.Split('.').Length>1?vo.attackingGuildName.Split('.')[1]:vo.attackingGuildName;
                if (!string.IsNullOrEmpty(vo.attackingAssistGuildName))
                {
                    m_FirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), vo.attackingAssistGuildName.Split('.').Length > 1 ? vo.attackingAssistGuildName.Split('.')[1] : vo.attackingAssistGuildName);
                }
                else
                {
                    // When there is no assist guild, the assist label is still filled, with desc50
                    // placed in the desc89 format.
                    m_FirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), Localization.Get("design_crossServer_siege_desc50"));
                }
                
            }

            // myParty 2 puts the color prefix on the attacking name, and myParty 1 does the same
            // for the defending name below. Any other value colors neither.
            if (vo.myParty==2)
            {
                m_MyAlinaceNameL.text =  m_myColor + t;
            }
            else
            {
                m_MyAlinaceNameL.text =  t;
            }


        
            // Same handling as the attacking side, written to the defending labels.
            if (string.IsNullOrEmpty(vo.defendingGuildName))
            {
                t = Localization.Get("design_crossServer_siege_desc98");
                m_ToFirendAlianceNameL.text = string.Empty;
            }
            else
            {
                t = vo.defendingGuildName.Split('.').Length > 1 ? vo.defendingGuildName.Split('.')[1] : vo.defendingGuildName;
                if (!string.IsNullOrEmpty(vo.defendingAssistGuildName))
                {
                    m_ToFirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), vo.defendingAssistGuildName.Split('.').Length > 1 ? vo.defendingAssistGuildName.Split('.')[1] : vo.defendingAssistGuildName);
                }
                else
                {
                    m_ToFirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), Localization.Get("design_crossServer_siege_desc50"));
                }
            }

            if (vo.myParty == 1)
            {
                m_ToMyAlianceNameL.text = m_myColor + t;
            }
            else
            {
                m_ToMyAlianceNameL.text = t;
            }


            int i = 0;
            string[] reward;
            int job = BattleMgr.GetInstance().V_UserModel.V_Job;
            int index = 0;
            ItemIconBase iconitem=null;
            // rewards is a comma-separated list. Each entry splits on '_' into item id [0], count
            // [1], bind flag [2] (bound when greater than 0) and a job field [3] checked by
            // UtilJob.F_JudgeCurJobProfession. Entries that fail the job check take no slot. Each
            // checked entry needs at least four parts, and the first three must be numeric, or the
            // indexing or int.Parse throws.
            if (!string.IsNullOrEmpty(vo.rewards))
            {
                string[] rewards = vo.rewards.Split(',');
                // The loop is bounded by the number of icon slots as well as by the entries;
                // it stops once every slot is filled.
                for (; i < rewards.Length && m_Rewards.Count > index; ++i)
                {
                    reward = rewards[i].Split('_');
                    if (UtilJob.F_JudgeCurJobProfession(reward[3],job))
                    {
                        iconitem = m_Rewards[index++];
                        
                        iconitem.gameObject.SetActive(true);
                        iconitem.F_Refresh(int.Parse(reward[0]));
                        iconitem.F_SetBind(int.Parse(reward[2]) > 0);
                    
                        iconitem.F_SetNum(int.Parse(reward[1]));
                    }
                   
                }

             
            }


            // If a slot is still free and gainScore is positive, one more icon after the rewards
            // shows the fixed item 100095 with gainScore as its count.
            if (index<m_Rewards.Count && vo.gainScore>0)
            {
                iconitem = m_Rewards[index++];
                iconitem.gameObject.SetActive(true);
                iconitem.F_Refresh(100095);
                iconitem.F_SetNum(vo.gainScore);
            }

            // The layout depends on how many icons are shown. With two, they are placed at x 300.5
            // and 380.5, both taking y and z from the first icon. With fewer than two, the first
            // icon moves to x 341.5. With three or more, the scene positions are kept.
            if (index == 2)
            {
                  m_Rewards[0].transform.localPosition = new Vector3(300.5f, m_Rewards[0].transform.localPosition.y, m_Rewards[0].transform.localPosition.z);
                  m_Rewards[1].transform.localPosition = new Vector3(380.5f, m_Rewards[0].transform.localPosition.y, m_Rewards[0].transform.localPosition.z);
            }else if (index < 2)
            {
                m_Rewards[0].transform.localPosition = new Vector3(341.5f,m_Rewards[0].transform.localPosition.y,m_Rewards[0].transform.localPosition.z);
            }

            // Hides every slot from the first unused one onward, leaving index equal to
            // m_Rewards.Count.
            for (; index < m_Rewards.Count; ++index)
            {
                m_Rewards[index].gameObject.SetActive(false);
            }

            
           
        }
        else
        {
            m_winMaskGo1.SetActive(vo.battleResult2 == 2);
            m_WinMaskGo2.SetActive(vo.battleResult2 == 3);

            if (vo.battleResult2 == 0)
            {
                m_FightTimeL.text = Localization.Get("design_crossServer_siege_desc" + (45 + vo.warOrder2));
            }
            else if (vo.battleResult2 == 1)
            {
                m_FightTimeL.text = Localization.Get("design_crossServer_siege_desc35");
            }
            else
            {
                m_FightTimeL.text = Localization.Get("design_crossServer_siege_desc34");
            }
            // When neither guild is named, the not-fight view is shown with desc53.
            if (string.IsNullOrEmpty(vo.attackingGuildName2) && string.IsNullOrEmpty(vo.defendingGuildName2))
            {
                m_FightGo.SetActive(false);
                m_NotFightGo.SetActive(true);
                m_OpenFightStateL.text = Localization.Get("design_crossServer_siege_desc53");
            }
            else
            {
                // While the match is still open, a missing side shows the not-fight view with
                // desc52. Once matchOver is true, a single missing side still gets the fight view,
                // with desc98 standing in for the missing name.
                if (!vo.matchOver && (string.IsNullOrEmpty(vo.attackingGuildName2) || string.IsNullOrEmpty(vo.defendingGuildName2)))
                {
                    m_FightGo.SetActive(false);
                    m_NotFightGo.SetActive(true);
                    m_OpenFightStateL.text = Localization.Get("design_crossServer_siege_desc52");
                }
                else
                {
                    m_FightGo.SetActive(true);
                    m_NotFightGo.SetActive(false);
                    // This branch uses desc51 for the title instead of desc44, with suffix 105 +
                    // warOrder2.
                    m_TilteL.text = string.Format(Localization.Get("design_crossServer_siege_desc51"), Localization.Get("design_crossServer_siege_desc"+(105+vo.warOrder2)));

                    // Unlike the first branch, the main guild names get no color prefix here. Only
                    // the assist name on the player's side, chosen by myParty2, is prefixed.
                    if (vo.matchOver)
                    {
                        string t = string.Empty;
                        if (!string.IsNullOrEmpty(vo.attackingGuildName2))
                        {
                            t = vo.attackingGuildName2.Split('.').Length > 1 ? vo.attackingGuildName2.Split('.')[1] : vo.attackingGuildName2;
                            if (!string.IsNullOrEmpty(vo.attackingAssistGuildName2))
                            {
                                m_FirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), (vo.myParty2 == 2 ? m_myColor : string.Empty) + (vo.attackingAssistGuildName2.Split('.').Length > 1 ? vo.attackingAssistGuildName2.Split('.')[1] : vo.attackingAssistGuildName2));
                            }
                            else
                            {
                                m_FirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), Localization.Get("design_crossServer_siege_desc50"));
                            }
                        }
                        else
                        {
                            t = Localization.Get("design_crossServer_siege_desc98");
                            m_FirendAlianceNameL.text = string.Empty;
                        }

                        m_MyAlinaceNameL.text =  t;

                     
                        if (!string.IsNullOrEmpty(vo.defendingGuildName2))
                        {
                            t = vo.defendingGuildName2.Split('.').Length > 1 ? vo.defendingGuildName2.Split('.')[1] : vo.defendingGuildName2;
                            if (!string.IsNullOrEmpty(vo.defendingAssistGuildName2))
                            {
                                m_ToFirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), (vo.myParty2 == 1 ? m_myColor : string.Empty) + (vo.defendingAssistGuildName2.Split('.').Length > 1 ? vo.defendingAssistGuildName2.Split('.')[1] : vo.defendingAssistGuildName2));
                            }
                            else
                            {
                                m_ToFirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), Localization.Get("design_crossServer_siege_desc50"));
                            }
                        }
                        else
                        {
                            t = Localization.Get("design_crossServer_siege_desc98");
                            m_ToFirendAlianceNameL.text = string.Empty;
                        }
                        m_ToMyAlianceNameL.text =  t;
                    }
                    else
                    {
                        // Reached only when matchOver is false and both names are non-empty, so
                        // these Split calls run on non-empty strings.
                        m_MyAlinaceNameL.text =  vo.attackingGuildName2.Split('.').Length > 1 ? vo.attackingGuildName2.Split('.')[1] : vo.attackingGuildName2;
                        m_ToMyAlianceNameL.text =  vo.defendingGuildName2.Split('.').Length > 1 ? vo.defendingGuildName2.Split('.')[1] : vo.defendingGuildName2;

                        if (!string.IsNullOrEmpty(vo.attackingAssistGuildName2))
                        {
                            m_FirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), (vo.myParty2 == 2 ? m_myColor : string.Empty) + (vo.attackingAssistGuildName2.Split('.').Length > 1 ? vo.attackingAssistGuildName2.Split('.')[1] : vo.attackingAssistGuildName2));
                        }
                        else
                        {
                            m_FirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), Localization.Get("design_crossServer_siege_desc50"));
                        }

                        if (!string.IsNullOrEmpty(vo.defendingAssistGuildName2))
                        {
                            m_ToFirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), (vo.myParty2 == 1 ? m_myColor : string.Empty) + (vo.defendingAssistGuildName2.Split('.').Length > 1 ? vo.defendingAssistGuildName2.Split('.')[1] : vo.defendingAssistGuildName2));
                        }
                        else
                        {
                            m_ToFirendAlianceNameL.text = string.Format(Localization.Get("design_crossServer_siege_desc89"), Localization.Get("design_crossServer_siege_desc50"));
                        }
                    }


                }
            }

            // Rewards here come from global cross-server config entry 65, not from the message.
            // Its q_string_value is an '_'-separated list of item ids, each shown with count 1,
            // with no job filter and no bind flag.
            int job = BattleMgr.GetInstance().V_UserModel.V_Job;
            int index = 0;
            ItemIconBase iconitem=null;
            CCrossworldGlobal rewards = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(65);
            if (rewards != null && !string.IsNullOrEmpty(rewards.q_string_value))
            {
                 string[] ids = rewards.q_string_value.Split('_');
                // This loop is bounded only by the number of ids, so m_Rewards must have at least
                // as many slots as there are ids.
                for (; index < ids.Length; ++index)
                {
                    iconitem = m_Rewards[index];

                    iconitem.gameObject.SetActive(true);
                    iconitem.F_Refresh(int.Parse(ids[index]));
                    iconitem.F_SetNum(1);
                }

            }

           // Same layout rule as the first branch: two icons are spread apart, and fewer than two
           // move the first icon to the center position.
           if(index == 2)
            {
                m_Rewards[0].transform.localPosition = new Vector3(300.5f, m_Rewards[0].transform.localPosition.y, m_Rewards[0].transform.localPosition.z);
                m_Rewards[1].transform.localPosition = new Vector3(380.5f, m_Rewards[0].transform.localPosition.y, m_Rewards[0].transform.localPosition.z);
            }

            else if(index<2)
            {
                m_Rewards[0].transform.localPosition = new Vector3(341.5f, m_Rewards[0].transform.localPosition.y, m_Rewards[0].transform.localPosition.z);
            }

            // Hides the slots that were not filled from config.
            for (; index < m_Rewards.Count; ++index)
            {
                m_Rewards[index].gameObject.SetActive(false);
            }
        }

      
    }
}


/// <summary>
/// One row of the guild score rank list, filled from a GuildScoreRankInfo and its zero-based
/// position.
/// </summary>
public class ItegrationRewardItem:MonoBehaviour
{
    [SerializeField]
    UILabel m_RankL;

    [SerializeField]
    UILabel m_GuildNameL;

    [SerializeField]
    UILabel m_ServerNameL;

    [SerializeField]
    UILabel m_LvNameL;

    [SerializeField]
    UILabel m_ItegartionL;


    [SerializeField]
    List<ItemIconBase> m_RewardItem;

    private GuildScoreRankInfo m_info;

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// A null info leaves the row untouched. index is zero-based, so index 0 shows rank 1.
    /// </summary>
    public void F_SetData(int index, GuildScoreRankInfo info)
    {
        m_info = info;
        if (m_info != null)
        {
            // When the row's guildId equals the player's guild id, rank, name, server and score
            // are wrapped in the color tag with a closing [-]. The grade label is never colored.
            if (BattleMgr.GetInstance().V_UserModel != null && BattleMgr.GetInstance().V_UserModel.GetGuildID()==m_info.guildId)
            {
                m_RankL.text = "[1eff00]" + (index + 1).ToString() + "[-]";
                m_GuildNameL.text = "[1eff00]" + (m_info.guildName.Split('.').Length > 1 ? m_info.guildName.Split('.')[1] : m_info.guildName)+"[-]";
                m_ServerNameL.text = "[1eff00]" + m_info.serverName + "[-]";
                // The grade key suffix is 23 + warGrade, so warGrade 3 gives suffix 26.
                m_LvNameL.text = Localization.Get("design_crossServer_siege_desc" + (23 + m_info.warGrade));
                m_ItegartionL.text = "[1eff00]" + m_info.score.ToString() + "[-]";
            }
            else
            {
                m_RankL.text = (index + 1).ToString();
                m_GuildNameL.text = m_info.guildName.Split('.').Length > 1 ? m_info.guildName.Split('.')[1] : m_info.guildName;
                m_ServerNameL.text = m_info.serverName;
                m_LvNameL.text = Localization.Get("design_crossServer_siege_desc" + (23 + m_info.warGrade));
                m_ItegartionL.text = m_info.score.ToString();
            }

            int i = 0;
            string[] reward;
            int job = BattleMgr.GetInstance().V_UserModel.V_Job;
            int index2 = 0;
            // Uses the same reward format and job filter as FightInfoItem. Entries that fail the
            // job check use no slot, and the loop stops once every slot is filled.
            if (!string.IsNullOrEmpty(m_info.rewards))
            {
                string[] rewards = m_info.rewards.Split(',');
                for (; i < rewards.Length && m_RewardItem.Count > index2; ++i)
                {
                    reward = rewards[i].Split('_');
                    if (UtilJob.F_JudgeCurJobProfession(reward[3], job))
                    {
                        ItemIconBase iconitem = m_RewardItem[index2++];

                        iconitem.gameObject.SetActive(true);
                        iconitem.F_Refresh(int.Parse(reward[0]));
                        iconitem.F_SetBind(int.Parse(reward[2]) > 0);
                        iconitem.F_SetNum(int.Parse(reward[1]));
                    }

                }
            }

            // Hides each unused slot. The first icon is moved to x 262.2 whenever at least one
            // slot goes unused, and keeps its position when all slots are filled.
            for (; index2 < m_RewardItem.Count; ++index2)
            {
                m_RewardItem[0].transform.localPosition = new Vector3(262.2f, m_RewardItem[0].transform.localPosition.y, m_RewardItem[0].transform.localPosition.z);
                m_RewardItem[index2].gameObject.SetActive(false);
            }
        }
       
    }
}

/// <summary>
/// Shows a countdown, a reward delivery button, and a red dot tied to a model flag.
/// </summary>
public class PanelAllianceOne:MonoBehaviour
{

    [SerializeField]
    UILabel m_CDTimeL;

    [SerializeField]
    UIButton m_RewardDistBtn;

    [SerializeField]
    GameObject m_hasRewardRedGo;

    void Start()
    {
        // The click handler is subscribed in Start, so it exists only after the object first
        // becomes active.
        EventDelegate.Add(m_RewardDistBtn.onClick, F_RewardDistBtnClickHandler);
    }


    void Update()
    {

    }

    
    /// <summary>
    /// cd is formatted by Util.F_MilliSecondTimeToTimeString with desc99 as its second argument and
    /// inserted into desc10. The delivery button is shown only when hasReward is true, and the red
    /// dot is refreshed on every call.
    /// </summary>
    public void F_SetData(long cd,bool hasReward)
    {
        NGUITools.SetActive(m_RewardDistBtn.gameObject, hasReward, false);
        m_CDTimeL.text = string.Format(Localization.Get("design_crossServer_siege_desc10"), Util.F_MilliSecondTimeToTimeString(cd, Localization.Get("design_crossServer_siege_desc99")));

        F_SetRed();
    }




    void OnDisable()
    {
    }


    void F_RewardDistBtnClickHandler()
    {
        // Only sends the awards delivery request; nothing on this panel changes here.
        CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildAwardsDeliveringPanelMessage();
    }

    public void F_SetRed()
    {
        // The red dot mirrors V_CrossGuildAllianceRed4 at call time, so this must be called again
        // after that flag changes.
        m_hasRewardRedGo.SetActive(CrossServerMgr.GetInstance().V_Model.V_CrossGuildAllianceRed4);
    }
}

/// <summary>
/// Main match panel. F_SetData pushes one message into two FightInfoItem rows and sets the buttons
/// and red dots from it.
/// </summary>
public class PanelAllianceThour:MonoBehaviour
{

    [SerializeField]
    FightInfoItem m_MyFightInfo;

    [SerializeField]
    FightInfoItem m_FriendFightInfo;

    [SerializeField]
    UIButton m_EnterFightBtn;

    [SerializeField]
    UIButton m_RewardBtn;


    [SerializeField]
    UIButton m_RewardDistBtn;

    [SerializeField]
    UIButton m_LookAlianceBtn;


    [SerializeField]
    UILabel m_FightTimeL;

    [SerializeField]
    UILabel m_FightLv;

    private ResCrossGuildWarMatchedPanelMessage m_showInfo;


    [SerializeField]
    GameObject m_hasRewardRedGo;
    [SerializeField]
    GameObject m_FightRedGo;

    /// <summary>
    /// Time.time of the last enter request. A value of 0 means no request has been sent yet.
    /// </summary>
    float m_CdTime = 0;
    /// <summary>
    /// Subscribes all four buttons once and sets the fixed level label.
    /// </summary>
    void Start()
    {
        EventDelegate.Add(m_RewardBtn.onClick, F_RewardBtnClickHandler);
        EventDelegate.Add(m_EnterFightBtn.onClick, F_EnterFightBtnClickHandler);
        EventDelegate.Add(m_LookAlianceBtn.onClick, F_LookAlianceBtnClickHandler);
        EventDelegate.Add(m_RewardDistBtn.onClick , F_RewardDistBtnClickHandler);

        m_FightLv.text = Localization.Get("design_crossServer_siege_desc21");
    }


    void Update()
    {

    }

    /// <summary>
    /// A null vo leaves the panel exactly as it was.
    /// </summary>
    public void F_SetData(ResCrossGuildWarMatchedPanelMessage vo)
    {
        if (vo!=null)
        {
            NGUITools.SetActive(m_RewardDistBtn.gameObject, vo.hasReward==1, false);
            // Every activityStatus value yields the same text: desc36 inside the desc20 format.
            if (vo.activityStatus == 0)
            {
                m_FightTimeL.text = string.Format(Localization.Get("design_crossServer_siege_desc20"), Localization.Get("design_crossServer_siege_desc36"));
            }
            else if (vo.activityStatus == 1)
            {
                m_FightTimeL.text = string.Format(Localization.Get("design_crossServer_siege_desc20"), Localization.Get("design_crossServer_siege_desc36"));
            }
            else
            {
                m_FightTimeL.text = string.Format(Localization.Get("design_crossServer_siege_desc20"), Localization.Get("design_crossServer_siege_desc36"));
            }

            // The enter button is enabled when either match has result 1. The child sprite name is
            // swapped together with isEnabled.
            if(vo.battleResult!=1 && vo.battleResult2 != 1)
            {
                m_EnterFightBtn.isEnabled = false;
                m_EnterFightBtn.gameObject.GetComponentInChildren<UISprite>().spriteName = "tongyong_0001";
            }
            else
            {
                m_EnterFightBtn.isEnabled = true;
                m_EnterFightBtn.gameObject.GetComponentInChildren<UISprite>().spriteName = "tongyong_0002";
            }

            m_showInfo = vo;
            // Row 1 reads the first match fields and row 2 reads the fields ending in 2, both from
            // the same vo.
            m_MyFightInfo.F_SetData(1, vo);
            m_FriendFightInfo.F_SetData(2, vo);

            // The look-alliance button is shown only when guild user info is loaded,
            // guildPowerLevel is at most 2, and the attacking side has no assist guild. Missing
            // info hides it.
            if (GuildMgr.GetInstance().v_model.V_UserInfo != null && GuildMgr.GetInstance().v_model.V_UserInfo.V_Info != null
                && GuildMgr.GetInstance().v_model.V_UserInfo.V_Info.guildPowerLevel<=2 && string.IsNullOrEmpty(vo.attackingAssistGuildName))
            {
                NGUITools.SetActive(m_LookAlianceBtn.gameObject, true, false);
            }
            else
            {
                NGUITools.SetActive(m_LookAlianceBtn.gameObject, false, false);
            }

            F_SetRed();
        }
    }


    void F_RewardBtnClickHandler()
    {
        UIManager.GetInstance().F_ShowWin(EM_WinType.WinIntegrationRewardAndRank, true);
    }



    void F_EnterFightBtnClickHandler()
    {
        // Level gate using dungeon config 10018. Below its minimum level, system message 220041 is
        // shown as a tip and no request is sent. If the config is missing, the gate is skipped.
        int level = (int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);

        MU.Data.Config.CDungeonBase base1 = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(10018);
        if (base1 != null && level < base1.q_level_min)
        {
            MU.Data.Config.CSystemmessage system1 = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220041);
            if (system1 != null)
            {
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { system1.q_system_message });
            }
            return;
        }

        // A request is sent on the first click, or when at least 5 seconds have passed since the
        // last one. For example, after a send at 12.0, a click at 15.0 does nothing and a click at
        // 17.0 sends again.
        if (m_CdTime==0 || (Time.time-m_CdTime)>=5)
        {
            m_CdTime = Time.time;
            CrossServerMgr.GetInstance().V_NetLogic.F_ReqEnterApplyMessage(0, 4, 0);
        }
   
    }

    void F_LookAlianceBtnClickHandler()
    {
        // Without guild user info, system message 220066 is shown as a tip. Otherwise
        // Util.F_FastToOtherPanel(57, 15) is called.
        if (GuildMgr.GetInstance().v_model.V_UserInfo == null)
        {
            MU.Data.Config.CSystemmessage system5 = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220066);
            if (system5 != null)
            {
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { system5.q_system_message });
            }
        }
        else
        {
            Util.F_FastToOtherPanel(57, 15);
        }
        
    }

    void F_RewardDistBtnClickHandler()
    {
        CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildAwardsDeliveringPanelMessage();
    }


    /// <summary>
    /// Two red dots, set from model flags V_CrossGuildAllianceRed4 and V_CrossGuildAllianceRed3 as
    /// they stand at call time.
    /// </summary>
    public void F_SetRed()
    {
        m_hasRewardRedGo.SetActive(CrossServerMgr.GetInstance().V_Model.V_CrossGuildAllianceRed4);
        m_FightRedGo.SetActive(CrossServerMgr.GetInstance().V_Model.V_CrossGuildAllianceRed3);
    }
}
