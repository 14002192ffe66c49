/*
 * Confirm window for buying one more encourage step in the temple dungeon. Start binds Refresh to
 * encourage-count updates, wires the OK and cancel buttons and records whether the count was
 * already at its maximum when the window opened. Refresh shows the next price and a currency icon
 * chosen by the model's currency type. OnClickOK then sends the purchase request, opens the gold
 * purchase panel when funds fall short, or closes the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using Core.Timer;
using MU.Define;
using MU.Common;
using MU.Entity;
using MU.Scence.Battle.Model;
using MU.Scence.Battle;
using static Core.MVC.Notifier;
using MU.Manager;
using MU.Data.Config;
using MU.Data.Net;
using MU.Tool;



namespace MU.UI
{
    public class WinDungeonTwInspire : BaseWindow
    {
        #region 字段（Action）

        [SerializeField]
        private UILabel m_LblDiamondPrice;

        [SerializeField]
        private UIButton m_BtnOK;

        [SerializeField]
        private UIButton m_BtnCancel;
        
        [SerializeField]
        private UISprite m_CurrencySprte;
        #endregion

        #region 常量

        /// <summary>
        /// Compared with the model's currency type in Refresh to pick the currency sprite.
        /// </summary>
        private const byte m_TypeBindDiamondInspire = 2;
        private const byte m_TypeGoldInspire = 1;
        #endregion

        #region 变量
        private User m_User
        {
            get { return BattleMgr.GetInstance().V_UserModel; }
        }

        private Dictionary<int, int> num2CurrencyType = new Dictionary<int, int>();
        private  bool m_IsNowEncourageNumMax; 

        #endregion

        #region 功能函数


        protected override void Start()
        {
            base.Start();
            Init(DungeonMgr.GetInstance().V_Model);
            BindModel(EM_DungeonEventType.UpdateTwEncourageNum, Refresh);
            EventDelegate.Add(m_BtnOK.onClick, OnClickOK);
            EventDelegate.Add(m_BtnCancel.onClick, OnClickCancel);
            // Snapshot taken once at opening; OnClickOK compares it with the live state.
            m_IsNowEncourageNumMax = DungeonMgr.GetInstance().V_Model.F_IsTwEncourageNumMax(); 
            Refresh();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            UnBindModel(EM_DungeonEventType.UpdateTwEncourageNum, Refresh);
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTwillightInspire;
        }

        private void OnClickOK()
        {
            // Closes only when the maximum was reached after the window opened. If the count was
            // already at its maximum on opening, the click goes on to the price check.
            if (!m_IsNowEncourageNumMax&&DungeonMgr.GetInstance().V_Model.F_IsTwEncourageNumMax())
            {
                OnClickCloseBtn();
                return;
            }

            long gold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
            long bindGold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);

            int price = DungeonMgr.GetInstance().V_Model.F_GetNextTwEncouragePrice();

            // Enough of either currency alone is accepted: with price 50, gold 10 and bind gold 60
            // the request is sent. Otherwise the gold purchase panel opens with a callback that
            // does nothing.
            if (gold >= price || bindGold >= price)
            {
                DungeonMgr.GetInstance().V_NetLogic.F_ReqTwDungeonInspire();
            }
            else
            {
                UIManager.GetInstance().F_ShowBuyGoldPanel(delegate(EM_AlertType type1, object[] b1) { }, false);
            }
        }

        private void OnClickCancel()
        {
            OnClickCloseBtn();
        }

        private void Refresh(params object[] args)
        {
            int price = DungeonMgr.GetInstance().V_Model.F_GetNextTwEncouragePrice();
            m_LblDiamondPrice.text = price.ToString();
            
            string spriteName = DungeonMgr.GetInstance().V_Model.F_GetCurrencyType() == m_TypeBindDiamondInspire
                ? "tongyong_0101"
                : "tongyong_0035";
            
            m_CurrencySprte.spriteName = spriteName;
        }
        #endregion
    }
}
