/*
 * Main Titans war tab showing the player's season, grade, score and join count, a reward preview
 * for the current grade or world rank, the matches used, and static activity details. Awake binds
 * the panel refresh event to PanelInfoRefresh, which redraws the bottom center, the count and the
 * reward preview from the model's panel message. It then fills the right side once from activity
 * config. The reward found by RefreshListItem is kept in m_titansRewardInfo for the ring button.
 * The remaining public methods are button handlers that open windows or send match and dungeon
 * requests.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using MU.UI.Base;
using MU.UI.PayFunction;
using MU.UI.activity;
using MU.Scence.Battle.Model;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.TitansWar
{
    /// <summary>
    /// 泰坦战主页面
    /// </summary>
    public class PanelTitansWar : BaseTabPanel
    {
        /// <summary>
        /// 当前赛季名称
        /// </summary>
        [SerializeField]private UILabel m_CurSeason;
        /// <summary>
        /// 当前段位图片
        /// </summary>
        [SerializeField]private UISprite m_GradeSprite;
        /// <summary>
        /// 当前段位名称
        /// </summary>
        [SerializeField]private UILabel m_Grade;
        /// <summary>
        /// 当前赛季积分
        /// </summary>
        [SerializeField]private UILabel m_Score;
        /// <summary>
        /// 当前段位描述
        /// </summary>
        [SerializeField]private UILabel m_GradeDesc;
        /// <summary>
        /// 当天赛季次数描述
        /// </summary>
        [SerializeField]private UILabel m_GradeDesc2;
        /// <summary>
        /// 段位奖励列表
        /// </summary>
        [SerializeField]private List<ItemIconBase> m_RewardItems;
        /// <summary>
        /// 赛季奖励列表根节点
        /// </summary>
        [SerializeField]private GameObject m_RewardGrid;
        /// <summary>
        /// 戒指图标
        /// </summary>
        [SerializeField]private UITexture m_Ring;
        /// <summary>
        /// 戒指遮罩
        /// </summary>
        [SerializeField]private UISprite m_ringColorS;
        /// <summary>
        /// 戒指等级
        /// </summary>
        [SerializeField]private UILabel m_ringLvL;
        /// <summary>
        /// 剩余挑战次数
        /// </summary>
        [SerializeField]private UILabel m_LeftCount;
        /// <summary>
        /// 泰坦限制时间
        /// </summary>
        [SerializeField]private UILabel m_TimeLimit;
        /// <summary>
        /// 活动类型
        /// </summary>
        [SerializeField]private UILabel m_ActivityType;
        /// <summary>
        /// 等级限制
        /// </summary>
        [SerializeField]private UILabel m_LvLimit;
        /// <summary>
        /// 等级限制图片
        /// </summary>
        [SerializeField]private UISprite m_LvSp;
        /// <summary>
        /// 活动描述
        /// </summary>
        [SerializeField]private UILabel m_ActivityDesc;
        /// <summary>
        /// 泰坦赛季奖励数据
        /// </summary>
        private CTitansSeasonAwards m_titansRewardInfo;
        
        protected override void Awake()
        {
            base.Awake();
            Init(TitansWarMgr.GetInstance().V_Model);
            BindModel(EM_TitansWarEventType.TitansWarPanelRefresh, PanelInfoRefresh);
            // Refreshes right away as well as on every panel refresh event, so the tab shows
            // whatever the model already holds.
            PanelInfoRefresh();
            // The right side is filled from activity config only here, since it is not bound to
            // any event.
            InitRightInfo();
        }
        
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        
        /// <summary>
        /// 刷新主界面
        /// </summary>
        private void PanelInfoRefresh(params object[] param)
        {
            // Each of the three refreshes reads the model's panel message on its own and handles
            // it being null.
            RefreshButtomCenter();
            RefreshLeftCount();
            RefreshListItem();
        }
        
        //刷新底侧 中部
        private void RefreshButtomCenter()
        {
            ResMobaMainPanelMessage panelInfo = TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo;
            
            int score = 0;
            string gradeName=string.Empty;
            int season =0;
            string grade = string.Empty;
            int joincount = 0;
            // Without panel info the labels show score 0, season 0, an empty grade and a join
            // count of 0.
            if (panelInfo != null)
            {      
                //积分
                score = panelInfo.score;
                //现任段位q_id
                CTitansRank curGradeInfo = DBMgr.GetInstance().V_TitansWarDB.F_GetRankInfoByNum(score);
                
                // A world rank above zero takes priority over the score-based grade and shows a
                // fixed title and sprite instead.
                if(panelInfo.rank > 0)
                {
                    gradeName = Localization.Get("design_titans_desc31");
                    grade = "zhushenzhizhan_0011";
                }else if (curGradeInfo != null)
                {
                    //现任段位名称
                    gradeName = curGradeInfo.q_name;
                    //现任段位图片
                    grade = curGradeInfo.q_icon;
                }
                //当前赛季
                season = panelInfo.season;
                //赛季参加次数
                joincount = panelInfo.curSeasonJoinCount;
            }
            m_Grade.text = gradeName;
            m_Score.text = string.Format(Localization.Get("design_titans_desc11"), score);
            //{0}赛季泰坦之战
            m_CurSeason.text = string.Format(Localization.Get("design_titans_desc12"), season);
            m_GradeSprite.spriteName = grade;
            CCrossworldGlobal config = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(94);
            // Falls back to a threshold of 20 when global config entry 94 is missing.
            int count = 20;
            if (config != null)
            {
                count = config.q_int_value;
            }

            m_GradeDesc.text = string.Format(Localization.Get("design_titans_desc25"),gradeName);
            // The full-joins text appears only when joins exceed the threshold. With a threshold
            // of 20, 20 joins still shows the counts 20 and 20 through design_titans_desc10, and
            // 21 switches to design_titans_desc20.
            if (joincount >count)
            {
                m_GradeDesc2.text = Localization.Get("design_titans_desc20");
            }
            else
            {
                m_GradeDesc2.text = string.Format(Localization.Get("design_titans_desc10"), joincount, count);
            }
            
            // Recomputes NGUI anchors so widgets anchored to this label follow its new text size.
            m_GradeDesc2.UpdateAnchors();
        }

        /// <summary>
        /// Scans the season's reward rows in order and returns the first whose q_value "min_max"
        /// range holds rank inclusively, or null when none does. A world lookup skips rows with
        /// q_type 2 and a grade lookup skips q_type 1; rows with an empty q_value or no underscore
        /// are skipped too. For example, q_value "4_10" matches ranks 4 through 10, so rank 7
        /// returns that row.
        /// </summary>
        private CTitansSeasonAwards getAwards(int season, bool world,int rank)
        {
            //请求自己当前排名的奖励
            List<CTitansSeasonAwards> AwardsList = DBMgr.GetInstance().V_TitansWarDB.GetRewardsBySeason(season);
            if (AwardsList != null)
            {
                for (int i = 0; i < AwardsList.Count; i++)
                {
                    CTitansSeasonAwards info = AwardsList[i];
                    if((world && info.q_type == 2) || (!world && info.q_type == 1) || (string.IsNullOrEmpty(info.q_value) || info.q_value.Split('_').Length < 2))
                    {
                        continue;
                    }
                    // int.Parse throws if either part is not a whole number.
                    if (rank >= int.Parse(info.q_value.Split('_')[0])
                        && rank <= int.Parse(info.q_value.Split('_')[1]))
                    {
                        return info;
                    }
                }
            }
            return null;
        }
        
        //刷新底侧奖励预览列表
        void RefreshListItem()
        {
            ResMobaMainPanelMessage panelInfo = TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo;
            if (panelInfo != null)
            {
                CTitansRank curGradeInfo = DBMgr.GetInstance().V_TitansWarDB.F_GetRankInfoByNum(panelInfo.score);
                //当前赛季
                int season = panelInfo.season;

                //世界排名
                int rank = panelInfo.rank;
                // With a world rank the award is looked up by rank, otherwise by the q_id of the
                // grade reached by the score. With neither, the grid is hidden below.
                CTitansSeasonAwards curGradeReward = null;
                if(rank > 0)
                {
                    curGradeReward = getAwards(season, true, rank);
                }else if (curGradeInfo != null)
                {
                    curGradeReward = getAwards(season, false, curGradeInfo.q_id);
                }
                //请求自己当前排名的奖励
                m_titansRewardInfo = curGradeReward;
                if (curGradeReward != null)
                {
                    CRing ringInfo = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(curGradeReward.q_ring_id);
                    //配置的戒指
                    if (ringInfo != null)
                    {
                        //设置戒指图片
                        TextureAtlas.GetInstance().F_SetTexture(m_Ring, EM_ResPathStyle.RingIcon, ringInfo.q_icon);
                        
                        CTitansRing titansRing = DBMgr.GetInstance().V_RingConfigDB.F_GetTitansRing(curGradeReward.q_ring_attr_id);
                        //设置戒指底色
                        if (titansRing != null)
                        {
                            //白色的不设置，其它依次设置
                            if(titansRing.q_quality == 1)
                            {
                                NGUITools.SetActive(m_ringColorS.gameObject,false);
                            }
                            else
                            {
                                NGUITools.SetActive(m_ringColorS.gameObject, true);
                                m_ringColorS.spriteName = "pinzhikuang_0" + (titansRing.q_quality - 1);
                            }
                            //设置戒指等级
                            string lv =titansRing.q_level;
                            int j;
                            // A numeric level such as "5" is shown as "Lv.5"; any other text is
                            // shown as is.
                            if (int.TryParse(lv, out j))
                            {
                                m_ringLvL.text = "Lv." + titansRing.q_level;
                            }
                            else
                            {
                                m_ringLvL.text = titansRing.q_level;
                            }
                        }
                    }
                    
                    int curJob = BattleMgr.GetInstance().V_UserModel.V_Job;
                    
                    var temp = TitansWarMgr.GetInstance().V_Model.F_GetSeasonRewardList(curGradeReward);
                    
                    ItemIconBase item = null;
                    int viewNum = 0;

                    // Fills slots in order with only the rewards whose job matches the player's,
                    // stopping when the slots run out, so later matching rewards are dropped.
                    for (int i = 0; i < temp.Count && viewNum < m_RewardItems.Count; i++)
                    {
                        if (MU.Common.UtilJob.F_JudgeCurJobProfession(temp[i].job.ToString(), curJob))
                        {
                            item = m_RewardItems[viewNum];
                            item.gameObject.SetActive(true);
                            item.F_Refresh(temp[i].ItemId);
                            item.F_SetBind(temp[i].bind > 0);
                            item.F_SetNum(temp[i].num);
                            viewNum++;
                        }
                    }

                    // Hides every slot the loop above left unused, so items from an earlier
                    // refresh do not linger.
                    for (; viewNum < m_RewardItems.Count; viewNum++)
                    {
                        m_RewardItems[viewNum].gameObject.SetActive(false);
                    }

                    //显示
                    if (!m_RewardGrid.gameObject.activeSelf)
                    {
                        m_RewardGrid.gameObject.SetActive(true);
                    }
                    // Returning here skips the hide below, which is reached only without panel
                    // info or without a matching reward.
                    return;
                }
            }

            m_RewardGrid.gameObject.SetActive(false);
        }
        
        //刷新剩余挑战次数
        private void RefreshLeftCount()
        {
            int useCount = 0;
            ResMobaMainPanelMessage panelInfo = TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo;
            if (panelInfo != null)
            {
                //剩余次数
                useCount = panelInfo.useCount;
            }

            // Shows useCount as it comes, or 0 without panel info.
            m_LeftCount.text = useCount.ToString();
        }
        
        //刷新右侧详细信息
        private void InitRightInfo()
        {
            // Activity event 115 supplies the type, level, description and open days; if it is
            // missing, the right side is left untouched.
            int id = 115;
            CActiveEvent info = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(id);
            
            if (info == null)
            {
                return;
            }
            
            m_ActivityType.text = Localization.Get($"Activity_Type_{info.q_type}");
            m_LvLimit.text = info.q_level.ToString();
            Util.F_SetLevelState(info.q_level, m_LvSp, m_LvLimit, true);
            // Turns literal backslash-n sequences in the configured description into real line
            // breaks.
            m_ActivityDesc.text = string.Format(Localization.Get("design_titans_desc28"), info.q_desc.Replace("\\n", "\n"));
            Dictionary<int, string> dictionary = ActivityItemView.GetOpenTimes(info);
            // Sorting the day keys lists the open days in ascending key order, joined with a
            // localized separator.
            List<int> keys = new List<int>(dictionary.Keys);
            keys.Sort();
            string timeText = string.Empty;

            List<string> daysInHan = new List<string>();
            
            for (int index = 0; index < keys.Count; index++)
            {
                daysInHan.Add(Localization.Get($"Activity_Day_{keys[index]}"));
            }
            timeText = string.Format(Localization.Get("design_titans_desc13"),
                                              string.Join(Localization.Get("script_PanelTitansWar_desc"),
                                              daysInHan.ToArray()));
            m_TimeLimit.text = timeText;
        }

        //戒指按钮
        public void OnRigBtnHandler()
        {
            // Does nothing until RefreshListItem has found a reward.
            if (m_titansRewardInfo != null)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinRingTips, true, view =>
                {
                    WinRingTips win = view as WinRingTips;
                    if (win != null)
                    {
                        win.F_SetData(null,m_titansRewardInfo);
                    }
                });
            }
        }

        //开启奖杯
        public void OpenTask()
        {
            TitansWarMgr.GetInstance().V_NetLogic.F_ReqLoadMobaTaskMessage();
        }

        //排行榜
        public void OpenRank()
        {
            // The rank window is told which list to show by setting V_RankType to 9 in its open
            // callback.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinRank, true, v =>
            {
                (v as WinRank).V_RankType = 9;
            });
        }

        //问号按钮
        public void OpenTips()
        {
            //显示武神战规则说明栏
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinCrossServerTips, true, v =>
            {
                WinCrossServerTips win = v as WinCrossServerTips;
                if (win)
                {
                    // Reuses the shared cross-server tips window and retitles it by finding the
                    // title label by path.
                    Transform tr = win.transform.FindChild("frame/Panel/Lbl_Title2");
                    if (tr)
                    {
                        // UILocalize is removed first, with DestroyImmediate so it is gone at
                        // once, otherwise it could put its localized title back over the text set
                        // here.
                        DestroyImmediate(tr.GetComponent<UILocalize>());
                        tr.GetComponent<UILabel>().text = Localization.Get("design_titans_desc9");
                        // Resizes the label's collider to fit the new title.
                        tr.GetComponent<UILabel>().ResizeCollider();
                    }
                }
            });
        }
        
        //单人赛相关
        public void SingleMatch()
        {
            // A player in a team must confirm first. On confirm, the leave-team request is sent
            // before the single apply request; declining sends nothing.
            if (TeamMgr.GetInstance().V_Model.F_HaveTeam())
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, view =>
                {
                    SystemTwoAlert systemTwoAlert = view as SystemTwoAlert;
                    systemTwoAlert.F_Refresh(Localization.Get("design_titans_desc1"), string.Empty,
                                             string.Empty, string.Empty);
                }, (type, a) =>
                {
                    // The alert passes the chosen button as a bool in a[0]; a null or empty array
                    // counts as no choice.
                    if (a != null && a.Length > 0)
                    {
                        bool state = (bool) a[0];
                        if (state)
                        {
                            long playerId = BattleMgr.GetInstance().V_UserModel.V_ID;
                            TeamMgr.GetInstance().V_NetLogic.F_ReqToleaveTeam(playerId, 1);
                            TitansWarMgr.GetInstance().V_NetLogic.F_ReqMobaApplyMessage(0);
                        }
                    }
                });
            }
            else
            {
                TitansWarMgr.GetInstance().V_NetLogic.F_ReqMobaApplyMessage(0);
            }
        }
        
        //组队匹配相关
        public void TeamMatch()
        {
            // Dereferences global config entry 88 directly, so that entry must exist before the
            // team button is used.
            int dunId = (DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(88)).q_int_value;
            DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterCrossDungeon(dunId, 1);
        }
    }
}
