/*
 * Shows the HuLing level, the held forge money, the current stats and the next-level stats taken
 * from item config, and sends the upgrade request. F_Refresh looks up the attribute strings for
 * config ids id and id+1. If id+1 exists it shows the current-and-next layout, otherwise the max
 * layout. The cost for the current id is cached in nextLvlMoney. OnReqHuLing reads that cost to
 * decide between opening a tip on how to get forge money and sending the request. Start resets the
 * two buttons and refreshes once.
 */
namespace MU.UI.EquipMake
{
    using MU.Bag;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Manager;
    using MU.Property;
    using System;
    using UnityEngine;

    public class WinHuLingPreview : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UILabel m_HuLingLevel;
        [SerializeField]
        private UILabel m_NeededMoney;
        [SerializeField]
        private UILabel m_CurrentMoney;
        [SerializeField]
        private UILabel m_CurrentLife;
        [SerializeField]
        private UILabel m_CurrentLifeMax;
        [SerializeField]
        private UILabel m_NextLife;
        [SerializeField]
        private UILabel m_CurrentAttack;
        [SerializeField]
        private UILabel m_CurrentAttackMax;
        [SerializeField]
        private UILabel m_NextAttack;
        [SerializeField]
        private UILabel m_CurrentDefense;
        [SerializeField]
        private UILabel m_CurrentDefenseMax;
        [SerializeField]
        private UILabel m_NextDefense;
        [SerializeField]
        private GameObject m_AttributeGO;
        [SerializeField]
        private GameObject m_AttributeMaxGO;
        [SerializeField]
        private GameObject m_EffectRoot;
        [SerializeField]
        private GameObject m_BtnHuLing;
        [SerializeField]
        private GameObject m_BtnHuLing_D;
        /// <summary>
        /// Cost cached by F_Refresh. It stays 0 until a refresh runs with an id above 0, and while
        /// it is 0 OnReqHuLing sends the request without a money check.
        /// </summary>
        private long nextLvlMoney;

        public WinHuLingPreview()
        {
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public void F_Refresh()
        {
            EquipHuLingInfo info = BagMgr.GetInstance().V_BagModel.F_GetHuLingInfo();
            this.m_HuLingLevel.text = Localization.Get("design_forge_14") + info.lv;
            this.m_CurrentMoney.text = MU.Common.Util.F_CostToString(BagMgr.GetInstance().V_BagModel.GetForgeMoneyNum());
            // With an id of 0 or less only the level and money labels change. The stat labels and
            // the cached cost keep their earlier values.
            if (info.id > 0)
            {
                // Attribute strings are ';'-separated "key_value" pairs, and the first three give
                // life, attack and defense in that order. For example, "1_100;2_20;3_15" shows
                // life 100, attack 20 and defense 15.
                string str = DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeHuLingAttrById(info.id);
                string nextAttrConfig = DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeHuLingAttrById(info.id + 1);
                // A missing id+1 entry is treated as the last level, so the max layout is shown
                // with only the current values.
                if (nextAttrConfig != null)
                {
                    this.m_AttributeGO.SetActive(true);
                    this.m_AttributeMaxGO.SetActive(false);
                    if (str != null)
                    {
                        string[] strArray = str.Split(new char[] { ';' });
                        string[] currentPair = strArray[0].Split(new char[] { '_' });
                        this.m_CurrentLife.text = currentPair[1].ToString();
                        currentPair = strArray[1].Split(new char[] { '_' });
                        this.m_CurrentAttack.text = currentPair[1].ToString();
                        currentPair = strArray[2].Split(new char[] { '_' });
                        this.m_CurrentDefense.text = currentPair[1].ToString();
                    }
                    string[] nextPairs = nextAttrConfig.Split(new char[] { ';' });
                    string[] nextPair = nextPairs[0].Split(new char[] { '_' });
                    // The next-value labels are switched back on if they were hidden before their
                    // text is set.
                    if (!this.m_NextLife.gameObject.activeSelf)
                    {
                        this.m_NextLife.gameObject.SetActive(true);
                    }
                    this.m_NextLife.text = nextPair[1].ToString();
                    nextPair = nextPairs[1].Split(new char[] { '_' });
                    if (!this.m_NextAttack.gameObject.activeSelf)
                    {
                        this.m_NextAttack.gameObject.SetActive(true);
                    }
                    this.m_NextAttack.text = nextPair[1].ToString();
                    nextPair = nextPairs[2].Split(new char[] { '_' });
                    if (!this.m_NextDefense.gameObject.activeSelf)
                    {
                        this.m_NextDefense.gameObject.SetActive(true);
                    }
                    this.m_NextDefense.text = nextPair[1].ToString();
                }
                else
                {
                    this.m_AttributeGO.SetActive(false);
                    this.m_AttributeMaxGO.SetActive(true);
                    if (str != null)
                    {
                        string[] maxPairs = str.Split(new char[] { ';' });
                        string[] maxPair = maxPairs[0].Split(new char[] { '_' });
                        this.m_CurrentLifeMax.text = maxPair[1].ToString();
                        maxPair = maxPairs[1].Split(new char[] { '_' });
                        this.m_CurrentAttackMax.text = maxPair[1].ToString();
                        maxPair = maxPairs[2].Split(new char[] { '_' });
                        this.m_CurrentDefenseMax.text = maxPair[1].ToString();
                    }
                }
                // The cost is read for the current id, not id+1, and is fetched in both layouts.
                // It is then shown and cached for OnReqHuLing.
                this.nextLvlMoney = DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeHuLingNeedMoneyById(info.id);
                this.m_NeededMoney.text = this.nextLvlMoney.ToString();
            }
        }

        public void OnReqHuLing()
        {
            // forgeMoneyItemId is the item whose obtain-ways tip is shown when money runs short.
            int forgeMoneyItemId = 700011;
            // The player counts as short only when a positive cost is cached and the held money is
            // below it. For example, with a cost of 500, holding 300 opens the tip and holding 500
            // sends the request.
            if (((forgeMoneyItemId > 0) && (this.nextLvlMoney > 0L)) && (BagMgr.GetInstance().V_BagModel.GetForgeMoneyNum() < this.nextLvlMoney))
            {
                CItem item = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(forgeMoneyItemId, 0);
                if (item != null)
                {
                    CPackItem packItem = new CPackItem(item);
                    if (packItem != null)
                    {
                        UtilTip.F_ShowTip(packItem, new object[] { MU.Define.EM_ItemTipType.WaysForAchieving });
                        // The preview closes after the tip opens. If the item config is missing,
                        // nothing happens and no request is sent.
                        base.OnClickCloseBtn();
                    }
                }
            }
            else
            {
                BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqHuLing();
            }
        }

        protected override void Start()
        {
            base.Start();
            // Each start shows m_BtnHuLing and hides m_BtnHuLing_D before the first refresh.
            this.m_BtnHuLing.gameObject.SetActive(true);
            this.m_BtnHuLing_D.gameObject.SetActive(false);
            this.F_Refresh();
        }

        public override MU.Define.EM_WinType F_GetWinType()
        {
            return MU.Define.EM_WinType.WinHuLing;
        }
    }
}
