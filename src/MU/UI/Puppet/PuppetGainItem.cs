#if PRJ_GameCS
using MU;
using MU.Scence.Battle;
using MU.Bag;
using System;
using System.Collections.Generic;
using UnityEngine;
using MU.Scence.Battle.Model;
using MU.Data.Net;
using MU.Data.Config;
using MU.Data;
using MU.Entity;
using MU.Manager;
using System.Linq.Expressions;
using MU.Common;

namespace MU.UI.Puppet
{
    public class PuppetGainItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_TaskName;
        [SerializeField]
        private List<GameObject> m_ShowItems;
        [SerializeField]
        private UILabel m_Desc;
        [SerializeField]
        private GameObject m_ShowItemsParent;
        [SerializeField]
        private GameObject m_SelectSeniorRoot;
        [SerializeField]
        private GameObject m_SelectSenior;
        [SerializeField]
        private GameObject m_SeniorReceiveBtn;
        [SerializeField]
        private GameObject m_NormalReceiveBtn;
        [SerializeField]
        private UILabel m_Cost;
        [SerializeField]
        private GameObject m_SelectSeniorShow;
        [SerializeField]
        private GameObject m_UnSelectSeniorShow;
        [SerializeField]
        private UILabel m_SelectSeniorText;
        [SerializeField]
        private UILabel m_UnSelectSeniorText;
        [SerializeField]
        private UISprite m_CostIcon;
        [SerializeField]
        private List<UILabel> m_XuWuJinDiList;
        [SerializeField]
        private UISprite m_Bg;
        [SerializeField]
        private UILabel m_XuWuJinDiDesc;

        private int m_Index = -1;
        private int m_Qid = -1;
        private int m_Type = -1;

        private int m_SenoirCost = 0;
        private bool m_OnlyUnBindMoney = false;

        private string m_SeniorExplain;
        private CPuppetReward m_ItemList;
        private PuppetProfit m_ItemFromServer;
        private PuppetSpecialProfit m_MonsterFromServer;

        private int m_OffSetX;

        private bool m_thirdItemChoose = false;

        private User m_User
        {
            get { return BattleMgr.GetInstance().V_UserModel; }
        }

        public void F_ClickSelectOrNot()
        {
            m_SelectSenior.SetActive(!m_SelectSenior.activeSelf);
            RefreshBtns();
            RefreshShowItems();

            PuppetMgr.GetInstance().V_Model.F_SetSelectSenior(m_Index, m_SelectSenior.activeInHierarchy);
        }

        private bool IsSenior(int iQid)
        {
            CPuppetReward cfg = DBMgr.GetInstance().V_PuppetConfigDB.F_GetPuppetRewardInfo(iQid);
            if (cfg != null && cfg.q_is_senior_reward != 0)
                return true;
            return false;
        }

        private int GetCost(int iQid, out CPuppetReward cfg)
        {
            var puppetCfg = DBMgr.GetInstance().V_PuppetConfigDB.F_GetPuppetRewardInfo(iQid);
            cfg = puppetCfg;
            if (puppetCfg != null)
                return puppetCfg.q_price;
            return 0;
        }

        private void InitSenoir()
        {
            bool bInited = false;
            this.m_SenoirCost = 0;
            this.m_OnlyUnBindMoney = false;
            if ((this.m_ItemList != null && this.m_ItemList.q_is_senior_reward != 0) ||
            (this.m_ItemFromServer != null && IsSenior(this.m_ItemFromServer.id)))
            {
                bool bSelectSenior = PuppetMgr.GetInstance().V_Model.F_IsSelectSenior(m_Index);
                this.m_SelectSenior.SetActive(bSelectSenior);
                bInited = true;
                if (this.m_ItemList != null)
                {
                    this.m_SenoirCost = this.m_ItemList.q_price;
                    this.m_OnlyUnBindMoney = (this.m_ItemList.q_is_senior_reward == 2);
                }
                if (this.m_ItemFromServer != null)
                {
                    CPuppetReward cfg = null;
                    this.m_SenoirCost = GetCost(m_ItemFromServer.id, out cfg);
                    this.m_OnlyUnBindMoney = (cfg != null ? cfg.q_is_senior_reward == 2 : false);
                }
                if (!string.IsNullOrEmpty(m_SeniorExplain))
                {
                    string[] info = m_SeniorExplain.Split('|');
                    if (info.Length > 1)
                    {
                        m_SelectSeniorText.text = info[1];
                        m_UnSelectSeniorText.text = info[0];
                        this.m_SelectSeniorText.parent.gameObject.SetActive(true);
                        this.m_UnSelectSeniorText.parent.gameObject.SetActive(true);
                    }
                }
                if (this.m_OnlyUnBindMoney)
                    this.m_CostIcon.spriteName = "tongyong_0035";
                else
                    this.m_CostIcon.spriteName = "tongyong_0101";
            }
            m_SelectSeniorRoot.SetActive(bInited);
            m_SeniorReceiveBtn.SetActive(bInited);
            m_NormalReceiveBtn.SetActive(!bInited);
            m_Cost.text = this.m_SenoirCost.ToString();
        }

        private void RefreshBtns()
        {
            if (m_SelectSenior.activeInHierarchy)
            {
                m_SelectSeniorShow.SetActive(true);
                m_UnSelectSeniorShow.SetActive(false);
            }
            else
            {
                m_SelectSeniorShow.SetActive(false);
                m_UnSelectSeniorShow.SetActive(true);
            }
        }

        private void RefreshShowItems()
        {
            this.m_OffSetX = 0;

            if (m_ItemList != null || m_ItemFromServer != null)
            {
                if (!m_ShowItemsParent.activeSelf)
                    m_ShowItemsParent.SetActive(true);
            }
            else
            {
                m_ShowItemsParent.SetActive(false);
                return;
            }

            int index = 0;

            if (m_ItemList != null)
            {
                bool bSenior = m_SelectSenior.activeInHierarchy;
                int amount = 0;
                int rate = bSenior ? m_ItemList.q_rexp_senior : m_ItemList.q_rexp;
                string propStr = null;
                if (rate > 0)
                {
                    SetExpItem(rate, 0, ref index);
                }

                amount = bSenior ? m_ItemList.q_money_senior : m_ItemList.q_money;
                rate = bSenior ? m_ItemList.q_remoney_senior : m_ItemList.q_remoney;
                if (rate > 0 || amount > 0)
                {
                    SetMoneyItem(rate, amount, ref index);
                }

                amount = bSenior ? m_ItemList.q_sp_senior : m_ItemList.q_sp;
                if (amount > 0)
                {
                    SetSpItem(amount, ref index);
                }

                propStr = bSenior ? m_ItemList.q_reward_client_senior : m_ItemList.q_reward_client;
                if (!string.IsNullOrEmpty(propStr))
                {
                    List<PuppetGainPropInfo> rewards = PuppetMgr.GetInstance().V_Model.F_GetPropItemListByStr(m_ItemList.q_type + "_" + bSenior, propStr);
                    for (int i = 0; i < rewards.Count && index < m_ShowItems.Count; i++)
                    {
                        if (MU.Common.UtilJob.IsFitJob(rewards[i].V_Job.ToString(), m_User.V_Job))
                            SetPropItem(rewards[i].V_ModelId, rewards[i].V_Num, ref index);
                    }
                }
            }

            if (m_ItemFromServer != null)
            {
                float rate = 1.0f;
                CGlobal reward = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(990);
                if (reward != null && !m_SelectSenior.activeInHierarchy)
                {
                    rate = reward.q_int_value / 100f;
                }
                if (m_ItemFromServer.exp > 0)
                {
                    SetExpItem(0, (long)(m_ItemFromServer.exp * rate), ref index);
                }

                if (m_ItemFromServer.money > 0)
                {
                    SetMoneyItem(0, (int)(m_ItemFromServer.money * rate), ref index);
                }

                if (m_ItemFromServer.sp > 0)
                {
                    SetSpItem((long)(m_ItemFromServer.sp * rate), ref index);
                }

                if (m_ItemFromServer.soulExp > 0)
                {
                    SetSoulExp((long)(m_ItemFromServer.soulExp * rate), ref index);
                }

                if (m_ItemFromServer.shield > 0)
                {
                    SetShield((long)(m_ItemFromServer.shield * rate), ref index);
                }
                if (m_ItemFromServer.items != null && m_ItemFromServer.items.Count > 0)
                {
                    List<PuppetRewardCount> items = m_ItemFromServer.items;
                    for (int i = 0; i < items.Count && index < m_ShowItems.Count; i++)
                    {
                        SetPropItem(items[i].id, (int)(items[i].count * rate), ref index);
                    }
                }
            }
            for (int j = index; j < m_ShowItems.Count; j++)
            {
                if (m_ShowItems[j].activeSelf)
                    m_ShowItems[j].SetActive(false);
            }
        }

        public void F_Init(int iIndex, int iQid, string taskName, string desc, string seniorDesc, CPuppetReward ItemList, PuppetProfit ItemFromServer, PuppetSpecialProfit MonsterFromServer, int iType)
        {
            this.m_Index = iIndex;
            this.m_Qid = iQid;
            this.m_Type = iType;
            this.m_TaskName.text = taskName;
            this.m_SeniorExplain = seniorDesc;
            if (!string.IsNullOrEmpty(desc))
            {
                this.m_Desc.text = desc;
                if (!m_Desc.gameObject.activeSelf)
                    m_Desc.gameObject.SetActive(true);
            }
            else
                this.m_Desc.gameObject.SetActive(false);
            this.m_ItemList = ItemList;
            this.m_ItemFromServer = ItemFromServer;
            this.m_MonsterFromServer = MonsterFromServer;
            InitSenoir();
            RefreshShowItems();
            RefreshXuWuJinDi();
            RefreshBtns();
        }

        private void PreProcess()
        {
            BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
            BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_StopMove();
            BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_BreakAutoUseSkill();
            Core.Panel.UIManager.GetInstance().F_CloseOpenWin(new Define.EM_WinType[] {
                Define.EM_WinType.MainUIView,
                Define.EM_WinType.WinPlayerDie,
                Define.EM_WinType.WinUIGuideView});
        }

        private bool DiamondEnough()
        {
            long binddiamond = m_User.F_GetProperty(Define.EM_Property.BINDGOLD);
            long diamond = m_User.F_GetProperty(Define.EM_Property.GOLD);
            if ((!m_OnlyUnBindMoney && binddiamond < m_SenoirCost && diamond < m_SenoirCost) ||
                (m_OnlyUnBindMoney && diamond < m_SenoirCost))
            {
                Core.Panel.UIManager.GetInstance().F_ShowBuyGoldPanel(delegate(Define.EM_AlertType Type, object[] b) { },
                    false);
                return false;
            }
            return true;
        }

        private void SeniorCheckAndReceiveThisGain(bool needPreProcess)
        {
            if (this.m_OnlyUnBindMoney)
            {
                Core.Panel.UIManager.GetInstance().F_ShowAlert(Define.EM_AlertType.SystemTwoAlert, null,
                    delegate(Core.Panel.BaseAlert view)
                    {
                        SystemTwoAlert v = (SystemTwoAlert)view;
                        v.F_Refresh(string.Format(Localization.Get("design_puppet_senior_reward4"), m_SenoirCost),
                            string.Empty, string.Empty, string.Empty, 0);
                    },
                    delegate(Define.EM_AlertType type, object[] b)
                    {
                        if (b != null && b.Length > 0 && (bool)b[0])
                        {
                            if (DiamondEnough())
                            {
                                DoReceiveThisGain(needPreProcess, true);
                            }
                        }
                    }, true, false);
                return;
            }
            if (PuppetMgr.GetInstance().V_Model.V_RemindCostDiamond)
            {
                if (DiamondEnough())
                {
                    DoReceiveThisGain(needPreProcess, true);
                }
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowAlert(Define.EM_AlertType.SystemThirdAlert, null,
                    delegate(Core.Panel.BaseAlert view)
                    {
                        SystemThirdAlert v = (SystemThirdAlert)view;
                        v.F_Refresh(string.Format(Localization.Get("design_puppet_senior_reward2"), m_SenoirCost),
                            Localization.Get("Horse_NoRemind"), Localization.Get("design_puppet_senior_reward1"));
                    },
                    delegate(Define.EM_AlertType type, object[] b)
                    {
                        if (b != null && b.Length > 1)
                        {
                            if ((bool)b[0] && DiamondEnough())
                            {
                                DoReceiveThisGain(needPreProcess, true);
                            }
                            PuppetMgr.GetInstance().V_Model.V_RemindCostDiamond = (bool)b[1];
                        }
                    }, false, false);
            }
        }

        private void DoReceiveThisGain(bool needPreProcess, bool bIsSenior)
        {
            if (this == null && gameObject == null)
            {
                return;
            }
            if (needPreProcess)
            {
                PreProcess();
            }
            PuppetMgr.GetInstance().V_Model.F_UpdateSelectSeniorDic(this.m_Index);
            PuppetMgr.GetInstance().V_NetLogic.F_ReqReceivePuppetGain(m_Index, bIsSenior);
        }

        public void F_ReceiveThisGain()
        {
            if (this.m_Index != -1)
            {
                int iEmptySlot = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetPackSpace();
                if (iEmptySlot < 1)
                {
                    CSystemmessage info = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(162003);
                    if (info != null)
                    {
                        string desc = info.q_system_message;
                        Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, new object[] {
                            desc
                        }, false, true);
                    }
                    return;
                }
                bool needPreProcess = false;
                if (m_Type == 14 || m_Type == 17 || m_Type == 19 || m_Type == 20)
                {
                    int curMapId = SceneMgr.GetInstance().V_CurrentMapId;
                    if (!PuppetMgr.GetInstance().V_Model.F_InConfigMap(curMapId))
                    {
                        CSystemmessage info = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(222053);
                        string desc = info != null ? info.q_system_message : string.Empty;
                        Core.Panel.UIManager.GetInstance().F_ShowAlert(Define.EM_AlertType.SystemOneAlert, null,
                            delegate(Core.Panel.BaseAlert view)
                            {
                                SystemOneAlert v = (SystemOneAlert)view;
                                v.F_Refresh(desc, string.Empty);
                            }, null, true, false);

                        return;
                    }
                    needPreProcess = true;
                }

                if (m_Type == 19 || m_Type == 20)
                {
                    Action act = delegate()
                    {
                        DoReceiveThisGain(needPreProcess, false);
                    };
                    if (m_Type == 19)
                    {
                        ProcessXvWuJinDiClick(act);
                    }
                    else
                    {
                        ProcessLostTowerClick(act);
                    }
                    return;
                }

                if (this.m_SelectSenior.activeInHierarchy)
                {
                    SeniorCheckAndReceiveThisGain(needPreProcess);
                }
                else
                {
                    DoReceiveThisGain(needPreProcess, false);
                }
            }
        }

        private void SetIcon(UISprite icon, UISprite icon2, string name, bool isBagItem)
        {
            if (!isBagItem)
            {
                icon.spriteName = name;
                if (icon2.gameObject.activeSelf)
                    icon2.gameObject.SetActive(false);
                if (!icon.gameObject.activeSelf)
                    icon.gameObject.SetActive(true);
            }
            else
            {
                icon2.spriteName = null;
                string path = Tool.PathHelper.GetInstance().F_GetResPath(Define.EM_ResPathStyle.BagItemIcon, name);
                Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(icon2, path, false, string.Empty, null);
                if (icon.gameObject.activeSelf)
                    icon.gameObject.SetActive(false);
                if (!icon2.gameObject.activeSelf)
                    icon2.gameObject.SetActive(true);
            }
        }

        private void SetCurrencyNum(UILabel label, long lNum)
        {
            label.text = MU.Common.Util.getShowStringByNumTryWithoutPoint(lNum);
        }

        private void SetCurrencyNumNotPoint(UILabel label, long lNum)
        {
            label.text = MU.Common.Util.F_CostToString(lNum);
        }

        private void SetPropNum(UILabel label, int iNum)
        {
            label.text = iNum + Localization.Get("Earning_Item_NumTip");
        }

        private void SetCurrencyItemCommon(long lNum, ref int index, string iconName)
        {
            if (lNum < 1)
                return;

            GameObject item = m_ShowItems[index];
            UISprite icon = item.transform.Find("Icon").GetComponent<UISprite>();
            UISprite icon2 = item.transform.Find("Icon2").GetComponent<UISprite>();
            UILabel num = item.transform.Find("Num").GetComponent<UILabel>();
            SetIcon(icon, icon2, iconName, false);
            if (m_Type == 16)
            {
                SetCurrencyNumNotPoint(num, lNum);
            }
            else
            {
                SetCurrencyNum(num, lNum);
            }
            if (!item.activeSelf)
                item.SetActive(true);
            index++;
            item.transform.localPosition = new Vector3(m_OffSetX, 0);
            m_OffSetX += (int)num.CalculateBounds().size.x + 50;
        }
        // 设置经验
        private void SetExpItem(int iRate, long iExp, ref int index)
        {
            long recal = iExp;
            if (iRate > 0)
            {
                long job = BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.JOB);
                long level = BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.LEVEL);
                CCharacter cChracter = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel((int)job, (int)level);

                recal += iRate * (long)cChracter.q_rexp;
            }
            SetCurrencyItemCommon(recal, ref index, "tongyong_0180");
        }

        // 设置元宝
        private void SetMoneyItem(int iRate, int iMoney, ref int index)
        {
            long recal = iMoney + 0L;
            if (iRate > 0)
            {
                long job = BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.JOB);
                long level = BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.LEVEL);
                CCharacter cChracter = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel((int)job, (int)level);

                recal += iRate * (long)cChracter.q_remoney;
            }
            SetCurrencyItemCommon(recal, ref index, "tongyong_0034");
        }

        private void SetSoulExp(long iSoulExp, ref int index)
        {
            SetCurrencyItemCommon(iSoulExp, ref index, "tongyong_0372");
        }

        private void SetShield(long lShield, ref int index)
        {
            SetCurrencyItemCommon(lShield, ref index, "tongyong_0371");
        }

        // 设置Sp
        private void SetSpItem(long iSp, ref int index)
        {
            SetCurrencyItemCommon(iSp, ref index, "tongyong_0313");
        }

        // 设置物品
        private void SetPropItem(int iId, int iNum, ref int index)
        {
            if (iNum < 1)
                return;

            CItem cItem = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(iId, 0);
            if (cItem != null)
            {
                GameObject item = m_ShowItems[index];
                UISprite icon = item.transform.Find("Icon").GetComponent<UISprite>();
                UISprite icon2 = item.transform.Find("Icon2").GetComponent<UISprite>();
                UILabel num = item.transform.Find("Num").GetComponent<UILabel>();
                SetIcon(icon, icon2, cItem.q_item_icon, true);
                SetPropNum(num, iNum);
                if (!item.activeSelf)
                    item.SetActive(true);
                index++;
                item.transform.localPosition = new Vector3(m_OffSetX, 0);
                m_OffSetX += num.width + 50;
            }
        }

        private void RefreshXuWuJinDi()
        {
            if (m_MonsterFromServer == null)
            {
                m_XuWuJinDiList[0].transform.parent.gameObject.SetActive(false);
                m_Bg.height = 141;
                return;
            }
            CGlobal globalCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1018);
            int helpDay = globalCfg == null ? 3 : globalCfg.q_int_value;
            DateTime triggerTime = DateTime.MinValue;
            triggerTime = PuppetMgr.GetInstance().V_Model.F_GetDayOfTime(m_MonsterFromServer.time);
            string format = string.Format(Localization.Get("design_puppet_tips5"), triggerTime.Month, triggerTime.Day);
            m_TaskName.text = m_TaskName.text + format;
            m_XuWuJinDiList[0].transform.parent.gameObject.SetActive(true);
            triggerTime = triggerTime.AddDays(helpDay);
            format = string.Format(Localization.Get("design_puppet_tips5"), triggerTime.Month, triggerTime.Day);
            m_XuWuJinDiDesc.text = string.Format(Localization.Get("design_puppet_tips7"), format);
            List<int> monsters;
            int boxCnt;
            int noramlMonsterCnt;
            int totalCnt = WinPuppetGain.F_GetMonstersSet(m_MonsterFromServer, out monsters, out boxCnt, out noramlMonsterCnt);
            int index = 0;
            if (totalCnt < 3)
            {
                m_XuWuJinDiList[0].transform.localPosition = new Vector3(m_XuWuJinDiList[0].transform.localPosition.x, 0f, 0f);
                m_XuWuJinDiList[1].transform.localPosition = new Vector3(m_XuWuJinDiList[1].transform.localPosition.x, 0f, 0f);
                m_Bg.height = 141;
            }
            else
            {
                if (totalCnt < 5)
                    m_Bg.height = 141;
                else if (totalCnt < 7)
                    m_Bg.height = 162;
                else
                    m_Bg.height = 191;
                m_XuWuJinDiList[0].transform.localPosition = new Vector3(m_XuWuJinDiList[0].transform.localPosition.x, 12f, 0f);
                m_XuWuJinDiList[1].transform.localPosition = new Vector3(m_XuWuJinDiList[1].transform.localPosition.x, 12f, 0f);
            }
            for (int i = 0; index < m_XuWuJinDiList.Count && i < monsters.Count; ++index, ++i)
            {
                CMonster monsterCfg = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(monsters[i], Define.EM_MonsterType.None);
                string name = monsterCfg.q_name;
                int level = monsterCfg.q_grade;
                m_XuWuJinDiList[index].text = string.Format(Localization.Get("design_puppet_tips6"), name, level);
                m_XuWuJinDiList[index].gameObject.SetActive(true);
            }
            if (index < m_XuWuJinDiList.Count && boxCnt > 0)
            {
                m_XuWuJinDiList[index].text = string.Format(Localization.Get("design_puppet_box"), boxCnt);
                m_XuWuJinDiList[index].gameObject.SetActive(true);
                ++index;
            }
            if (index < m_XuWuJinDiList.Count && noramlMonsterCnt > 0)
            {
                m_XuWuJinDiList[index].text = string.Format(Localization.Get("design_puppet_normal_monster"), noramlMonsterCnt);
                m_XuWuJinDiList[index].gameObject.SetActive(true);
                ++index;
            }
            for (int i = index; i < m_XuWuJinDiList.Count; ++i)
            {
                m_XuWuJinDiList[i].gameObject.SetActive(false);
            }
        }

        private int GetXvWuJinDiRemainCnt()
        {
            int usedCnt = MonsterBossMgr.GetInstance().V_UsedCount;
            int totalCnt = BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetTempleTotalCount();
            int remaincnt = totalCnt - usedCnt;
            return remaincnt;
        }

        private int GetLostTowerRemainCnt()
        {
            CDungeonBase cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(60002);
            RecordBean record = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(cfg.q_group);
            int total = record.count < 0 ? 0 : record.count;
            return total;
        }

        private void ProcessXvWuJinDiClick(Action act)
        {
            bool isBeforeToday = PuppetMgr.GetInstance().V_Model.F_IsTimeBeforeToday(m_MonsterFromServer.time);
            int remain = GetXvWuJinDiRemainCnt();
            if (!isBeforeToday && remain <= 0)
            {
                CSystemmessage info = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(222073);
                if (info != null)
                {
                    object[] str = new object[]
                    {
                        info.q_system_message
                    };
                    Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, str, false, true);
                }
                return;
            }
            Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinTempleTip, true,
                delegate(Core.Panel.BaseWindow view)
                {
                    Boss.WinTempleTip win = view as Boss.WinTempleTip;
                    if (win != null)
                    {
                        win.V_IsReceivePuppetGain = true;
                        win.V_ReceivePuppetGainAct = act;
                        win.V_PuppetGain = m_MonsterFromServer;
                    }
                }, true, false, false);
        }

        private void ProcessLostTowerClick(Action act)
        {
            bool isBeforeToday = PuppetMgr.GetInstance().V_Model.F_IsTimeBeforeToday(m_MonsterFromServer.time);
            int remain = GetLostTowerRemainCnt();
            if (!isBeforeToday && remain <= 0)
            {
                int msg = 222073;
                CSystemmessage info = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(msg);
                if (info != null)
                {
                    object[] str = new object[]
                    {
                        info.q_system_message
                    };
                    Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, str, false, true);
                }
                return;
            }
            Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinLostTowerEnterTips, true,
                delegate(Core.Panel.BaseWindow view)
                {
                    Boss.WinLostTowerEnterTips win = view as Boss.WinLostTowerEnterTips;
                    if (win != null)
                    {
                        win.V_IsReceivePuppetGain = true;
                        win.V_ReceivePuppetGainAct = act;
                        win.V_PuppetGain = m_MonsterFromServer;
                    }
                }, true, false, false);
        }
    }
}
#endif
