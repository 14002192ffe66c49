/*
 * Drives the vault window for activity 10138: a progress bar with vault nodes along it, plus a
 * reward list chosen by world level. Awake asks the server for the world level and the activity
 * info. Start hooks FestivalVault model events to Refresh and world level changes to
 * RefreshWorldLv, then calls both once. RefreshWorldLv rebuilds the per-level tip item list from
 * global config 1409 before laying out vaults and rewards, and RefreshVaultItem needs that list to
 * hold one item per vault. Refresh only redraws the vault nodes and the progress bar from the
 * shared activity model.
 */
using System.Collections.Generic;
using System.Linq;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinLaborDayVault : BaseWindow
    {
        private const int ACTIVITYID = 10138;

        [SerializeField] private UILabel m_diligentValueProgress;
        [SerializeField] private UILabel m_currentDiligentValue;
        [SerializeField] private UISlider m_Slider;
        [SerializeField] private UIScrollView m_ScrollView;
        [SerializeField] private UIGrid m_Grid;
        [SerializeField] private GameObject m_RewardItemTem;


        [SerializeField] private string m_VaultSpriteName;

        [SerializeField] private GameObject m_VaultItemTem;
        [SerializeField] private Transform m_BeginPos;
        [SerializeField] private Transform m_EndPos;
        [SerializeField] private Transform m_VaultParent;
        [SerializeField] private Vector3 m_VaultScale;

        /// <summary>
        /// One node per reward requirement, reused across refreshes; each list index equals the
        /// node's vault id minus one.
        /// </summary>
        private List<LaborDayVaultItem> m_VaultItemList = new List<LaborDayVaultItem>();
        /// <summary>
        /// Tip items for the current world level, filled by GetVaultTipInfo and indexed by vault
        /// position.
        /// </summary>
        private List<CItem> m_VaultItemTipList = new List<CItem>();
        /// <summary>
        /// Starts at -1 so the first RefreshWorldLv call rebuilds, unless the reported level is
        /// also -1.
        /// </summary>
        private int m_WorldLv = -1;

        public override bool F_CheckCanOpen()
        {
            // Plays the second-level window effect and never blocks opening.
            this.ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinLaborDayVault;
        }

        protected override void Awake()
        {
            base.Awake();
            BattleMgr.GetInstance().V_NetLogic.F_ReqWorldLevel();
            // Both requests go out before Start binds its handlers; Start's direct calls draw
            // whatever the models already hold.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ACTIVITYID, 16);
        }

        protected override void Start()
        {
            base.Start();
            this.Init(MU.Scence.Battle.ActivityMgr.GetInstance().V_Model);
            this.BindModel(EM_ActivityEvent.FestivalVault,this.Refresh);
            var model = BattleMgr.GetInstance().V_UserModel;
            var modelName = model.GetModelName();
            // The event name is the model name plus the event, and OnDestroy removes the handler
            // with the same string.
            model.AddEventHandler(string.Format("{0}{1}", modelName, EM_PlayerEvent.WorldLevelChange), RefreshWorldLv);

            this.m_Slider.value = 0f;
            this.m_RewardItemTem.gameObject.SetActive(false);
            
            this.RefreshWorldLv();
            this.Refresh();
        }

        protected override void OnDestroy()
        {
            var model = BattleMgr.GetInstance().V_UserModel;
            var modelName = model.GetModelName();
            model.RemoveEventHandler(string.Format("{0}{1}", modelName, EM_PlayerEvent.WorldLevelChange), RefreshWorldLv);

            this.UnBindModel(EM_ActivityEvent.FestivalVault,this.Refresh);
            base.OnDestroy();
        }

        private void Refresh(params object[] param)
        {
            this.RefreshVaultItem();
            this.RefreshDiligentValue();
        }

        private void RefreshWorldLv(params object[] param)
        {
            var nowWorldLv = BattleMgr.GetInstance().V_UserModel.m_iWorldLevel;
            // Returning on an unchanged level skips rebuilding tips and rewards on repeated
            // notifications.
            if (this.m_WorldLv == nowWorldLv)
            {
                return;
            }
            this.m_WorldLv = nowWorldLv;

            this.GetVaultTipInfo();
            this.RefreshVaultItem();
            this.RefreshRewardItem();
        }
        /// <summary>
        /// 勤奋之力部分
        /// </summary>
        private void GetVaultTipInfo()
        {
            this.m_VaultItemTipList.Clear();
            // The config holds '|'-separated bands of the form "min-max:entries", with
            // ';'-separated entries whose second '_' field is the item id.
            var infos = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1409).q_string_value.Split('|');

            var index = 0;
            for (int i = 0; i < infos.Length; i++)
            {
                var args = infos[i].Split(':');
                var lvArgs = args[0].Split('-');
                // The first band whose inclusive range holds the world level wins; if none does,
                // index stays 0 and band 0 is used.
                if (this.m_WorldLv >= int.Parse(lvArgs[0]) && this.m_WorldLv <= int.Parse(lvArgs[1]))
                {
                    index = i;
                    break;
                }
            }

            var vaultInfo = infos[index].Split(':')[1].Split(';');

            for (int i = 0; i < vaultInfo.Length; i++)
            {
                var info = vaultInfo[i].Split('_');
                var itemId = int.Parse(info[1]);

                // Items are added in entry order, so entry k supplies the tip for vault k+1.
                var item = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(itemId, 0);
                this.m_VaultItemTipList.Add(item);
            }
        }

        //刷新宝箱节点
        private void RefreshVaultItem()
        {
            var model = (this._bindModel as ActivityModel).V_LaborDayVaultInfo;
            if (model != null && model.activityId == ACTIVITYID)
            {
                var vaultCount = model.rewardRequire.Count;
                var vaultItemCount = this.m_VaultItemList.Count;
                // Vaults are spaced evenly on x, and the last lands on m_EndPos. Begin x 0, end x
                // 500 and 5 vaults give an interval of 100 and nodes at 100 to 500.
                var interval = (this.m_EndPos.localPosition - this.m_BeginPos.localPosition).x / vaultCount;

                for (int i = 0; i < vaultCount; i++)
                {
                    var iconName = string.Empty;

                    // Only the last vault uses m_VaultSpriteName and full scale; the rest keep
                    // m_VaultScale and the item icon.
                    if (i == vaultCount - 1)
                    {
                        iconName = this.m_VaultSpriteName;
                    }
                    
                    if (i < vaultItemCount)
                    {
                        // Reused nodes keep the position they were created at; only new nodes are
                        // placed.
                        this.m_VaultItemList[i].F_Init(ACTIVITYID, i + 1, model.rewardTypes[i], i == vaultCount - 1 ? Vector3.one : this.m_VaultScale, this.m_VaultItemTipList[i], iconName);
                        this.m_VaultItemList[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        var go = Instantiate(this.m_VaultItemTem);
                        go.transform.parent = this.m_VaultParent;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = new Vector3((i + 1) * interval, 0, 0) + this.m_BeginPos.localPosition;
                        go.SetActive(true);
                        var vaultItem = go.GetComponent<LaborDayVaultItem>();
                        vaultItem.F_Init(ACTIVITYID, i + 1, model.rewardTypes[i],
                            i == vaultCount - 1 ? Vector3.one : this.m_VaultScale, this.m_VaultItemTipList[i], iconName);
                        this.m_VaultItemList.Add(vaultItem);
                    }
                }
            }
        }

        //刷新进度条部分
        private void RefreshDiligentValue()
        {
            var model = (this._bindModel as ActivityModel).V_LaborDayVaultInfo;
            if (model != null && model.activityId == ACTIVITYID)
            {
                int currentValue = model.curValue;
                int requireValue = model.totalValue;

                // NGUI colour tags wrap the current value, giving text like "[1eff00]30[-]/60".
                this.m_diligentValueProgress.text = string.Format("[1eff00]{0}[-]/{1}", currentValue, requireValue);

                if (currentValue >= requireValue)
                {
                    this.m_currentDiligentValue.text = "100";
                    currentValue = requireValue;
                }
                else
                {
                    // The percentage is floored, so 59 of 60 shows 98; values at or above the
                    // total show 100.
                    this.m_currentDiligentValue.text =
                        Mathf.FloorToInt((float) currentValue * 100 / requireValue).ToString();
                }

                // The percentage is read back from the label text, so that text must stay a plain
                // integer.
                int nPercentage = int.Parse(this.m_currentDiligentValue.text);
                int nRewardCount = 0;

                // nRewardCount becomes the first segment whose requirement is at or above the
                // percentage, and it stays 0 if none is.
                for (int i = 0; i < model.rewardRequire.Count; i++)
                {
                    if (nPercentage <= model.rewardRequire[i])
                    {
                        nRewardCount = i;
                        break;
                    }
                }

                // Each vault owns an equal slice of the slider, and the weight interpolates inside
                // the current slice. Requirements 20, 40, 60, 80, 100 with percentage 50 give
                // index 2, slice 0.2 and value 0.4 + 0.2 × (50−40)/(60−40) = 0.5.
                var rewardInterval = 1f / this.m_VaultItemList.Count;
                var sliderValue = rewardInterval * nRewardCount;

                var weight = 0f;
                if (nRewardCount > 0)
                {
                    weight = rewardInterval * (nPercentage - model.rewardRequire[nRewardCount - 1]) /
                             (model.rewardRequire[nRewardCount] - model.rewardRequire[nRewardCount - 1]);
                }
                else
                {
                    // The first slice starts at 0%, so 10% against a first requirement of 20 fills
                    // half of it.
                    weight = rewardInterval * nPercentage / model.rewardRequire[nRewardCount];
                }

                this.m_Slider.value = sliderValue + weight;
            }
        }

        //刷新等级奖励
        private void RefreshRewardItem()
        {
            var config = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(ACTIVITYID);

            // Groups are '|'-separated and entries ';'-separated. A group is picked when its first
            // entry starts with a "min-max" field that holds the world level; otherwise group 0 is
            // used.
            var rewardsInfo = config.q_items_show;

            if (string.IsNullOrEmpty(rewardsInfo))
            {
                return;
            }
            
            var rewardInfo = rewardsInfo.Split('|');

            var index = 0;
            for (int i = 0; i < rewardInfo.Length; i++)
            {
                var argsString = rewardInfo[i].Split(';');

                if (argsString[0].Contains('-'))
                {
                    var lvString = argsString[0].Split('_'); //371-400_237_30201018_2_0
                    var lvArgs = lvString[0].Split('-');

                    var minLv = int.Parse(lvArgs[0]);
                    var maxLv = int.Parse(lvArgs[1]);

                    if (this.m_WorldLv >= minLv && this.m_WorldLv <= maxLv)
                    {
                        index = i;
                        break;
                    }
                }
            }

            var args = rewardInfo[index].Split(';');

            var rewardItems = this.m_Grid.GetChildList();

            // Missing reward cells are created and added to the local list; surplus cells are
            // hidden.
            if (rewardItems.Count < args.Length)
            {
                for (int i = rewardItems.Count; i < args.Length; i++)
                {
                    var go = Instantiate(this.m_RewardItemTem);
                    go.transform.parent = m_Grid.transform;
                    go.transform.localScale = Vector3.one;
                    go.SetActive(true);
                    rewardItems.Add(go.transform);
                }
            }
            else
            {
                for (int i = args.Length; i < rewardItems.Count; i++)
                {
                    rewardItems[i].gameObject.SetActive(false);
                }
            }

            for (int i = 0; i < args.Length; i++)
            {
                var item = rewardItems[i].GetComponent<LaborDayRewardItem>();

                // Only the last three '_' fields are read, so the range prefix on a first entry is
                // ignored: "371-400_237_30201018_2_0" passes 30201018, 2 and 0.
                string[] arg = args[i].Split('_'); //237_30201038_1_0
                var len = arg.Length;

                item.F_Refresh(int.Parse(arg[len-3]),long.Parse(arg[len-2]),int.Parse(arg[len-1]));
            }

            this.m_Grid.Reposition();
            // ResetPosition after Reposition scrolls the list back to its start for the new set of
            // rewards.
            this.m_ScrollView.ResetPosition();
        }
    }
}
