/*
 * The main guild boss screen shows the boss's name, health, rendered model, weekly challenge
 * count, food stock and food cost. It switches between a join state while the boss dungeon is open
 * and a start state otherwise. Awake binds two guild model messages: one redraws everything
 * through F_Refresh, and the other updates only the health bar. Start requests the boss info if
 * the model has none, draws whatever is already cached, and schedules a health poll every five
 * seconds. Button handlers send challenge or donation requests or open other windows, and Update
 * shows a countdown to the dungeon's end time while in the join state.
 */
using System;
using System.Collections.Generic;
using Core.Asset;
using Core.MVC;
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using MU.Data.Config;
using MU.Base.Guild;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;

namespace MU.UI.Guild
{
    public class WinGuildBossView : BaseWindow
    {
        //BOSS 名字
        [SerializeField]
        private UILabel m_BossName;
        //储备食物
        [SerializeField]
        private UILabel m_StockFood;
        //BOSS 模型
        [SerializeField]
        private UITexture m_BossShow;
        //血量底板
        [SerializeField]
        private GameObject m_Blood;
        //血量量
        [SerializeField]
        private UISlider m_BloodProgress;
        //血量
        [SerializeField]
        private UILabel m_BloodText;
        //参加按钮
        [SerializeField]
        private GameObject m_JoinDareButton;
        //挑战按钮
        [SerializeField]
        private GameObject m_StartDareButton;
        //挑战时间
        [SerializeField]
        private UILabel m_DareTime;
        //挑战次数
        [SerializeField]
        private UILabel m_DareNum;
        //挑战消耗食物
        [SerializeField]
        private UILabel m_DareFood;
        //拥有食物
        [SerializeField]
        private GuildGoodItem m_HasFood;
        //BOSS 死亡提示
        [SerializeField]
        private GameObject m_BossTips;
        //挑战条件 不到提示
        [SerializeField]
        private GameObject m_DareTips;
        //挑战条件 未到提示
        [SerializeField]
        private GameObject m_NotDareTips;
        // 上次更新BOSS模型id
        private int m_iCurMonsterId;

        /// <summary>
        /// True only while F_Refresh last saw the dungeon open; Update runs the countdown only
        /// then.
        /// </summary>
        private bool m_bDare;
        /// <summary>
        /// Dungeon end time in seconds, set only in the join state.
        /// </summary>
        private int m_iDareEndTime;

        // 怪物UI
        private GameObject m_MonsterObj;
        // camera
        private ShotByPerWithHorseCameraData m_CameraData;

        /// <summary>
        /// The last remaining-seconds value drawn. F_Refresh resets it to -1 so that the next
        /// Update redraws.
        /// </summary>
        private int m_iLastTime = -1;

        protected override void Awake()
        {
            base.Awake();
            Init(GuildMgr.GetInstance().v_model);

            BindModel(EM_GuildModelMsg.ResBannerBossInfoMessage, ResBannerBossInfo);
            BindModel(EM_GuildModelMsg.ResGuildBossBloodMessage, ResGuildBossBlood);
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void OnDestroy()
        {
            // When the window goes away, this clears the boss start mark and recalculates the
            // model's point state, then releases the render camera and destroys the loaded model.
            if (GuildMgr.GetInstance().v_model.V_GuildBoss != null)
                GuildMgr.GetInstance().v_model.V_GuildBoss.V_StartMark = false;
            GuildMgr.GetInstance().v_model.F_RefeshPoint();
            ShotByPerWithHorse.GetInstance().F_RemoveCamera(m_CameraData.index);
            if (m_MonsterObj != null)
            {
                GameObject.Destroy(m_MonsterObj);
            }
            base.OnDestroy();
        }

        protected override void Start()
        {
            base.Start();

            // Index -1 means no render camera is held yet. The asset callback in F_Refresh uses
            // this to choose between taking a new camera and reusing the current one.
            m_CameraData.index = -1;
            m_CameraData.cameraObject = null;

            if (GuildMgr.GetInstance().v_model.V_GuildBoss.V_Info == null)
                GuildMgr.GetInstance().v_net.F_ReqBannerBossInfoMessage();

            // Draws at once from any cached info; ResBannerBossInfo does nothing while V_Info is
            // null.
            ResBannerBossInfo(null);

            // GetBossBlood is invoked by name at once and then every 5 seconds; it sends a request
            // only while the dungeon is open.
            InvokeRepeating("GetBossBlood", 0.0f, 5.0f);
        }

        public override EM_WinType F_GetWinType()
        {
           return EM_WinType.GuildBoss;
        }

        private void ResBannerBossInfo(params object[] p)
        {
            GuildBoss pBoss = GuildMgr.GetInstance().v_model.V_GuildBoss;
            if (pBoss.V_Info != null)
            {
                F_Refresh();
            }
        }

        /// <summary>
        /// Updates only the health label and slider. For example, 3000 of 12000 health gives the
        /// text 3000/12000 and a slider value of 0.25.
        /// </summary>
        private void ResGuildBossBlood(params object[] p)
        {
            GuildBoss pBoss = GuildMgr.GetInstance().v_model.V_GuildBoss;
            CMonster pMonsterData = pBoss.V_BossMonster;
            if (pMonsterData != null)
            {
                m_BloodText.text = "" + pBoss.V_CurBlood + "/" + pMonsterData.q_maxhp;
                m_BloodProgress.value = (float) pBoss.V_CurBlood/pMonsterData.q_maxhp;
            }
        }

        /// <summary>
        /// Redraws every field from the model. It needs the boss info, the monster config and the
        /// user's guild info, and clears the text labels when any of them is missing.
        /// </summary>
        public void F_Refresh()
        {
            GuildBoss pBoss = GuildMgr.GetInstance().v_model.V_GuildBoss;
            if (pBoss.V_Info != null)
            {
                ResBannerBossInfoMessage pData = pBoss.V_Info;
                CMonster pMonsterData = pBoss.V_BossMonster;
                GuildInfo pGuildInfo = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
                if (pData != null && pMonsterData != null && pGuildInfo != null)
                {
                    m_BossName.text = pMonsterData.q_name;
                    m_BloodText.text = "" + pBoss.V_CurBlood + "/" + pMonsterData.q_maxhp;
                    m_BloodProgress.value = (float) pBoss.V_CurBlood/pMonsterData.q_maxhp;

                    // Shows remaining challenges over the weekly maximum; for example, 1 used out
                    // of 3 shows 2/3.
                    m_DareNum.text = "" + (pData.maxWeekBossCount - pData.weekBossCount) + "/" + pData.maxWeekBossCount;
                    m_StockFood.text = "" + pBoss.V_Info.feedStock;
                    // The required food is tinted red through a colour prefix when the stock is
                    // below it.
                    if (pBoss.V_Info.feedStock < pBoss.V_UpFood)
                    {
                        m_DareFood.text = string.Format("[ff0000]{0}", pBoss.V_UpFood);
                    }
                    else
                    {
                        m_DareFood.text = string.Format("{0}", pBoss.V_UpFood);
                    }


                    List<ItemInfo> pItemList = pBoss.V_ItemList;
                    // Only the first entry of V_ItemList is shown as the held food item, and its
                    // count turns red when it is zero.
                    m_HasFood.F_Init(pItemList[0]);
                    if (pItemList[0].num == 0)
                    {
                        m_HasFood.SetNumText(string.Format("[ff0000]{0}", pItemList[0].num));
                    }
                    else
                    {
                        m_HasFood.SetNumText(string.Format("{0}", pItemList[0].num));
                    }


                    // A positive dungeonOpen puts the screen in the join state: the health bar and
                    // join button are shown and the countdown runs.
                    if (pBoss.V_Info.dungeonOpen > 0)
                    {
                        m_Blood.SetActive(true);
                        m_BossTips.SetActive(false);
                        m_JoinDareButton.SetActive(true);
                        m_StartDareButton.SetActive(false);

                        m_DareTime.gameObject.SetActive(true);

                        m_DareTime.text = "";
                        m_bDare = true;
                        // Dividing by 1000 turns the end time into seconds, the same unit Update
                        // subtracts BattleMgr.V_ServerTime from.
                        m_iDareEndTime = (int) (pBoss.V_Info.dungeonEndTime/1000);
                        m_iLastTime = -1;

                        m_DareTips.SetActive(false);
                        m_NotDareTips.SetActive(false);
                    }
                    else
                    {
                        m_Blood.SetActive(false);
                        m_BossTips.SetActive(true);
                        m_JoinDareButton.SetActive(false);
                        m_StartDareButton.SetActive(true);

                        m_DareTime.gameObject.SetActive(false);

                        // Outside the join state, canStartDungeon decides which of the two tips is
                        // shown.
                        if (pBoss.V_Info.canStartDungeon)
                        {
                            m_DareTips.SetActive(true);
                            m_NotDareTips.SetActive(false);
                        }
                        else
                        {
                            m_DareTips.SetActive(false);
                            m_NotDareTips.SetActive(true);
                        }

                        m_bDare = false;
                    }

                    // 模型更新
                    if (m_iCurMonsterId != pMonsterData.q_id)
                    {
                        if (m_MonsterObj != null)
                        {
                            GameObject.Destroy(m_MonsterObj);
                            m_BossShow.mainTexture = null;
                        }
                        string pStrPath = MU.Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Monster, pMonsterData.q_sculpt_resid);

                        m_iCurMonsterId = pMonsterData.q_id;
                        AssetManager.GetInstance().F_GetAsset(pStrPath, (obj) =>
                        {
                            if (obj != null)
                            {
                                // This uses Unity's destroyed-object comparison: if the window was
                                // destroyed before the asset arrived, the loaded object is
                                // destroyed instead of shown.
                                if (this != null)
                                {
                                    m_MonsterObj = obj as GameObject;
                                    m_MonsterObj.name = "GuildBoss";
                                    // The first load takes a new render camera and stores it in
                                    // m_CameraData; later loads draw into that same camera's
                                    // texture.
                                    if (m_CameraData.index == -1)
                                    {
                                        m_CameraData = ShotByPerWithHorse.GetInstance().F_ShowNextTexture(m_BossShow, m_MonsterObj);
                                    }
                                    else
                                    {
                                        ShotByPerWithHorse.GetInstance().F_ShowCurTexture(m_CameraData, m_BossShow, m_MonsterObj);
                                    }

                                    // 添加旋转功能
                                    TouchRotate pRotate = this.m_BossShow.GetComponent<TouchRotate>();
                                    if (null != pRotate)
                                    {
                                        pRotate.F_SetCurTarget(m_MonsterObj);
                                    }

                                    m_MonsterObj.transform.localPosition = new Vector3(999.5f, 999.5f, 5);
                                    m_MonsterObj.transform.localRotation = Quaternion.Euler(new Vector3(0, 100, 0));
                                    m_MonsterObj.transform.localScale = Vector3.one;
                                }
                                else
                                {
                                    GameObject.Destroy(obj);
                                }
                            }

                        }, true, true, false, false, false, false);
                    }
                }
                else
                {
                    F_Clear();
                }
            }
            else
            {
                F_Clear();
            }
        }

        /// <summary>
        /// Only empties the text labels; buttons, tips, the health slider and the model keep their
        /// last state.
        /// </summary>
        public void F_Clear()
        {
            m_BossName.text = "";
            m_StockFood.text = "";
            m_BloodText.text = "";
            m_DareNum.text = "";
            m_DareFood.text = "";
        }

        private void GetBossBlood()
        {
            GuildBoss pBoss = GuildMgr.GetInstance().v_model.V_GuildBoss;
            if (pBoss.V_Info != null && pBoss.V_Info.dungeonOpen > 0)
            {
                GuildMgr.GetInstance().v_net.F_ReqBannerBossCurrentHpMessage();
            }
        }

        //升级
        public void F_LevelUp()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildBossRreview);
        }

        //捐献
        public void F_Donate()
        {
            GuildBoss pBoss = GuildMgr.GetInstance().v_model.V_GuildBoss;
            if (pBoss.V_Info != null)
            {
                List<ItemInfo> pItemList = pBoss.V_ItemList;
                // Donates using the item model id of the first V_ItemList entry, the same item
                // that F_Refresh shows as held food.
                GuildMgr.GetInstance().v_net.F_ReqSubmitFeedMessage(pItemList[0].itemModelId);
            }
        }

        //奖励
        public void F_Reward()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildBossReward);
        }

        //开始挑战
        public void F_BeginDare()
        {
            // The checks run in order, and each failure shows its own system message. The user's
            // numeric power level must be at most DeputyChief's, the dungeon must be startable,
            // fewer than the weekly maximum may have been used, and the stock must cover the
            // required food.
            GuildMember pMember = GuildMgr.GetInstance().v_model.V_UserInfo;
            if (pMember != null && pMember.V_Info.guildPowerLevel <= (int)EM_GuildPowerLevel.DeputyChief)
            {
                GuildBoss pBoss = GuildMgr.GetInstance().v_model.V_GuildBoss;
                ResBannerBossInfoMessage pData = pBoss.V_Info;
                if (pData.canStartDungeon)
                {
                    if (pData.weekBossCount < pData.maxWeekBossCount)
                    {
                        if (pBoss.V_Info.feedStock >= pBoss.V_UpFood)
                        {
                            // A confirmation alert is filled from system message 101095, with
                            // [#s1] replaced by the required food. The start request is sent only
                            // when the callback's first argument is true.
                            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, delegate(BaseAlert view)
                            {
                                SystemTwoAlert pAlert = view as SystemTwoAlert;
                                if (pAlert != null)
                                {
                                    CSystemmessage pSystemMsg =
                                        DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(101095);
                                    if (pSystemMsg != null)
                                    {
                                        string pStr = pSystemMsg.q_system_message.Replace("[#s1]", "" + pBoss.V_UpFood);

                                        pAlert.F_Refresh(pStr, "", "", "");
                                    }
                                }
                            }, delegate(EM_AlertType type, object[] p)
                            {
                                if (p != null && p.Length > 0)
                                {
                                    bool bSel = (bool)p[0];
                                    if (bSel)
                                    {
                                        GuildMgr.GetInstance().v_net.F_ReqStartBannerDungeonMessage();
                                        GuildMgr.GetInstance().v_model.V_GuildBoss.V_DareMark = false;
                                        GuildMgr.GetInstance().v_model.F_RefeshPoint();
                                    }
                                }
                            }, true, false);
                        }
                        else
                        {
                            object[] pArgs = new object[] {GuildText.v_ZhanMengShouLiangBuZu}; //"公会储备食物数量不够，请先捐赠食物!";
                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, pArgs, false, true);
                        }
                    }
                    else
                    {
                        UIManager.GetInstance().F_ShowSystemMsgTips(101060);
                    }
                }
                else
                {
                    UIManager.GetInstance().F_ShowSystemMsgTips(101104);
                }
            }
            else
            {
                UIManager.GetInstance().F_ShowSystemMsgTips(101059);
            }
        }

        //参加挑战
        public void F_JoinDare()
        {
            // Sends the same start request as F_BeginDare but without any checks. It then closes
            // this window and the main guild window and clears the challenge mark.
            GuildMgr.GetInstance().v_net.F_ReqStartBannerDungeonMessage();

            UIManager.GetInstance().F_CloseWin(EM_WinType.GuildBoss);
            UIManager.GetInstance().F_CloseWin(EM_WinType.Guild);
            GuildMgr.GetInstance().v_model.V_GuildBoss.V_DareMark = false;
            GuildMgr.GetInstance().v_model.F_RefeshPoint();
        }

        void Update()
        {
            if (m_bDare == true)
            {
                // For example, an end time of 7200 with a server time of 3600 gives 3600, shown as
                // 1 hour, 0 minutes and 0 seconds. The label changes only when the second count
                // changes.
                int iLeftTime = m_iDareEndTime - BattleMgr.V_ServerTime;
                if (iLeftTime != m_iLastTime)
                {
                    m_iLastTime = iLeftTime;
                    int iHour = iLeftTime/3600;
                    iLeftTime -= iHour*3600;
                    int iMinu = iLeftTime/60;
                    iLeftTime -= iMinu*60;
                    int iSec = iLeftTime;

                    m_DareTime.text = GuildText.v_TiaoZhanJinXingZhong + GuildStrParser.F_GetGuildBossTime(iHour, iMinu, iSec); //"挑战进行中 "
                }
            }
        }
    }
}
