/*
 * Score shop window. On Start it registers with the treasure model, binds score-change and
 * exchange-result events, shows the current score, and builds one shop item per configured
 * fraction entry, sorted by q_dfraction_id. A score change rewrites the label, and an exchange
 * result only shows a success tip.
 */
using MU.Define;
using System.Collections.Generic;
using UnityEngine;
using MU.Data.Config;
using MU.Manager;

namespace MU.UI.FindTreasure
{
    public class WinScoreShop : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UILabel m_scoreLabel;
        [SerializeField]
        private GameObject m_ShopItem;
        [SerializeField]
        private UIGrid m_grid;

        List<GameObject> m_itemList = new List<GameObject>();

        #region overRide
        protected override void Start()
        {
            base.Start();
            Init(FindTreasureMgr.GetInstance().v_model);
            BindModel(EM_FindTreasureEventType.ScoreChange, new Core.MVC.Notifier.StandardDelegate(OnScoreChange));
            BindModel(EM_FindTreasureEventType.ExchangeResult, new Core.MVC.Notifier.StandardDelegate(OnExchangeResult));
            // Called once directly so the label is filled before any change event arrives.
            OnScoreChange();
            InitScoreItem();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinScoreShop;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }
        #endregion

        private void OnScoreChange(params object[] arg)
        {
            m_scoreLabel.text = string.Empty + FindTreasureMgr.GetInstance().v_model.V_iScore;
        }

        private void OnExchangeResult(params object[] arg)
        {
            Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("monsterbook_exchange_succ") }, false, true);
        }

        private void InitScoreItem()
        {
            List<CFraction> datalist = DBMgr.GetInstance().V_CLotteryShowConfigDb.GetAllFraction();
            // Sorts by ascending q_dfraction_id; the comparer returns only 1 or -1.
            datalist.Sort((CFraction a, CFraction b) =>
            {
                return a.q_dfraction_id > b.q_dfraction_id ? 1 : -1;
            });
            for (int i = 0; i < datalist.Count; i++)
            {
                GameObject shopItem = GameObject.Instantiate(m_ShopItem);
                shopItem.SetActive(true);
                // Each clone is named after its fraction id.
                shopItem.name = datalist[i].q_dfraction_id + string.Empty;
                Transform shopTrans = shopItem.transform;
                shopTrans.parent = m_grid.transform;
                shopTrans.localPosition = Vector3.zero;
                shopTrans.localScale = Vector3.one;
                shopTrans.localRotation = Quaternion.identity;

                ScoreShopItem item = shopItem.GetComponent<ScoreShopItem>();
                item.F_InitScoreShopItem(datalist[i]);
                m_itemList.Add(shopItem);
            }
            // Sets the flag so the grid lays out on its next update rather than at once.
            m_grid.repositionNow = true;
        }
    }
}
