/*
 * Builds a player-funded guild packet: the player picks how many members share it, the total
 * amount and an optional message, then sends a create request. Awake asks the server for extra
 * packet info. Start loads limits from global config and the player packet config, sets the
 * share-count range, binds the reply message to ResGuildRedPacketExtraInfo and also calls that
 * handler once directly. Count and amount buttons, two numeric keyboards and press-and-hold
 * repeats all lead to RefreshSendPrice, which keeps the amount at least the share count and
 * colours it by the limits. F_SendPacket checks every limit again before sending and closing.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using System;
using UnityEngine;

namespace MU.UI
{
    public class WinGuildPlayerPacketSendView : Core.Panel.BaseWindow
    {
        [SerializeField] private UIButton m_Btn_NumPlus;
        [SerializeField] private UIButton m_Btn_NumMinus;
        [SerializeField] private UILabel m_txt_buynum;

        [SerializeField] private UIButton m_Btn_PricePlus;
        [SerializeField] private UIButton m_Btn_PriceMinus;
        [SerializeField] private UILabel m_txt_price;
        [SerializeField] private UILabel m_TotalPrice;
        [SerializeField] private UILabel m_LimitSend;
        [SerializeField] private UIInput m_Input;
        [SerializeField] private UISprite m_Packet_Icon;

        private bool m_isPressChangeNumRunning = false;
        private float m_BtnPressTime = 0f;

        /// <summary>
        /// Per-send amount cap, read from global config 856. The amount controls, the colouring and
        /// the send check all enforce it.
        /// </summary>
        private int m_OnceMaxSendMoney = 0;
        /// <summary>
        /// Player packet config. Its q_hum_number sets the minimum share count.
        /// </summary>
        private CRedPacket redPacketCfg = null;

        private int m_iMinNum = 1;
        private int m_iMaxNum = 10;
        private int m_BuyItemNum = 1;
        /// <summary>
        /// Amount bounds. The minimum follows m_BuyItemNum and the maximum becomes m_PacketCredit
        /// from the guild packet model; both are replaced once Start runs.
        /// </summary>
        private int m_iMinMoney = 1;
        private int m_iMaxMoney = 9999;
        private int m_SendMoney = 1;
        /// <summary>
        /// Maximum message length, read from global config 853 in Start.
        /// </summary>
        private int m_MaxSendMessageLength = 10;
        protected override void Awake()
        {
            base.Awake();
            // Requested in Awake, before Start binds the reply handler. Start also calls the
            // handler directly, so the labels use the model's current values whether or not the
            // reply has arrived.
            MU.Guild.GuildMgr.GetInstance().v_net.F_ReqRedPacketExtraInfoMessage();
        }
        protected override void Start()
        {
            base.Start();
            Init(GuildMgr.GetInstance().v_model);
            BindModel(EM_GuildModelMsg.GuildRadPacketExtraInfo, ResGuildRedPacketExtraInfo);
            m_MaxSendMessageLength = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(853).q_int_value;
            m_OnceMaxSendMoney = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(856).q_int_value;
            redPacketCfg = DBMgr.GetInstance().V_GuildConfigDB.F_GetPlayerSendCRedPacket();
            m_iMaxNum = MU.Guild.GuildMgr.GetInstance().v_model.V_MemberList.Count;
            // The minimum share count comes from config. It is lowered to the member count when
            // the guild is smaller, so the minimum never exceeds the maximum.
            m_iMinNum = redPacketCfg.q_hum_number;
            if (m_iMinNum > m_iMaxNum)
            {
                m_iMinNum = m_iMaxNum;
            }

            int onLineNum = 0;
            for (int i = 0; i < MU.Guild.GuildMgr.GetInstance().v_model.V_MemberList.Count; i++)
            {
                if (MU.Guild.GuildMgr.GetInstance().v_model.V_MemberList[i].V_bOnLine)
                    onLineNum++;
            }
            // For example, 9 online with a minimum of 3 gives max(3, 4) = 4 shares. This must run
            // before ResGuildRedPacketExtraInfo, which copies m_BuyItemNum into the minimum
            // amount.
            m_BuyItemNum = Mathf.Max(m_iMinNum, onLineNum / 2);
            m_txt_buynum.text = m_BuyItemNum.ToString();
            m_Input.defaultText = Localization.Get("HongBaoTip_20");
            AddEvent();
            ResGuildRedPacketExtraInfo();
        }
        private void AddEvent() 
        {
            EventDelegate.Add(m_Btn_NumPlus.onClick, OnClickPlusBuyNum);
            EventDelegate.Add(m_Btn_NumMinus.onClick, OnClickMinusBuyNum);

            // Each count and price button gets an extra UIEventTrigger for press and release. All
            // four share OnReleaseBtn and a single repeat flag.
            UIEventTrigger plustrigger = m_Btn_NumPlus.gameObject.AddComponent<UIEventTrigger>();
            if (plustrigger != null)
            {
                EventDelegate.Add(plustrigger.onPress, OnPressBtnPlus);
                EventDelegate.Add(plustrigger.onRelease, OnReleaseBtn);
            }

            UIEventTrigger miniustrigger = m_Btn_NumMinus.gameObject.AddComponent<UIEventTrigger>();
            if (miniustrigger != null)
            {

                EventDelegate.Add(miniustrigger.onPress, OnPressBtnMinus);
                EventDelegate.Add(miniustrigger.onRelease, OnReleaseBtn);
            }

            EventDelegate.Add(m_Btn_PricePlus.onClick, OnClickPlusPrice);
            EventDelegate.Add(m_Btn_PriceMinus.onClick, OnClickMinusPrice);

            UIEventTrigger pricePlustrigger = m_Btn_PricePlus.gameObject.AddComponent<UIEventTrigger>();
            if (pricePlustrigger != null)
            {
                EventDelegate.Add(pricePlustrigger.onPress, OnPressPriceBtnPlus);
                EventDelegate.Add(pricePlustrigger.onRelease, OnReleaseBtn);
            }

            UIEventTrigger priceMiniustrigger = m_Btn_PriceMinus.gameObject.AddComponent<UIEventTrigger>();
            if (priceMiniustrigger != null)
            {

                EventDelegate.Add(priceMiniustrigger.onPress, OnPressPriceBtnMinus);
                EventDelegate.Add(priceMiniustrigger.onRelease, OnReleaseBtn);
            }
        }
        /// <summary>
        /// Runs on each GuildRadPacketExtraInfo message and once from Start. It resets the amount
        /// bounds from the current share count and the model's m_PacketCredit, then refreshes the
        /// display.
        /// </summary>
        private void ResGuildRedPacketExtraInfo(params object[] p)
        {
            m_iMinMoney = m_BuyItemNum;
            m_iMaxMoney = GuildMgr.GetInstance().v_model.V_GuildPacket.m_PacketCredit;
            int maxmoney = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(852).q_int_value;
            // With config 852 at 1000 and m_PacketCredit at 300, the label reads "(700/1000)".
            m_LimitSend.text = string.Format("({0}/{1})", maxmoney - m_iMaxMoney, maxmoney);

            RefreshSendPrice();
        }
        #region 界面接口

        override public EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildPlayerPacketSend;
        }
        override public bool F_CheckCanOpen()
        {
            this.ShowSecondLevelWindowEffect();
            return true;
        }
        public void F_OpenKeyBoard()
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.KeyBordTips, null,
          (view) =>
          {

              KeyBoard keybord = (KeyBoard)view;
              keybord.transform.parent = this.m_txt_buynum.transform;
              keybord.transform.localPosition = new Vector3(-150f, -98f, 0f);
              keybord.F_Init(
              (num) =>
              {
                  // The count keyboard clamps the same way as the buttons. Tip 205007 appears when
                  // the range holds one value; otherwise 205006 appears above the maximum and
                  // 205005 below the minimum. For example, with a range of 3–12, typing 0 stores
                  // 3.
                  if (num > m_iMaxNum)
                  {
                      num = m_iMaxNum;
                      if (m_iMaxNum == m_iMinNum)
                      {
                          UIManager.GetInstance().F_ShowSystemMsgTips(205007);

                      }
                      else
                      {
                          UIManager.GetInstance().F_ShowSystemMsgTips(205006);
                      }
                  }
                  if (num < m_iMinNum)
                  {
                      num = m_iMinNum;
                      if (m_iMaxNum == m_iMinNum)
                      {
                          UIManager.GetInstance().F_ShowSystemMsgTips(205007);
                      }
                      else
                      {
                          UIManager.GetInstance().F_ShowSystemMsgTips(205005);
                      }
                  }
                  m_BuyItemNum = (int)num;
                  m_txt_buynum.text = num.ToString();
                  RefreshSendPrice();
              }, EM_KeyBoardDir.Down);

          }, null);
        }
        public void F_OpenMoneyKeyBoard()
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.KeyBordTips, null,
         (view) =>
         {

             KeyBoard keybord = (KeyBoard)view;
             keybord.transform.parent = this.m_txt_buynum.transform;
             keybord.transform.localPosition = new Vector3(-150f, -23f, 0f);
             keybord.F_Init(
             (money) =>
             {
                 // The amount clamps run in the order minimum, per-send cap, credit, so the later
                 // caps win. For example, a minimum of 5, a cap of 1000 and a credit of 3 give 3,
                 // which RefreshSendPrice then raises back to 5.
                 if (money < m_iMinMoney)
                 {
                     money = m_iMinMoney;
                 }
                 if (money > m_OnceMaxSendMoney)
                 {
                     money = m_OnceMaxSendMoney;
                 }
                 if (money > m_iMaxMoney)
                 {
                     money = m_iMaxMoney;
                 }
                 m_SendMoney = (int)money;
                 RefreshSendPrice();
             }, EM_KeyBoardDir.Down);

         }, null);
        }
        private void OnClickMaxBuyNum()
        {
            m_BuyItemNum = m_iMaxNum;
            m_txt_buynum.text = m_BuyItemNum.ToString();
            RefreshSendPrice();
        }
        private void OnClickPlusBuyNum()
        {
            if (m_BuyItemNum < m_iMaxNum)
            {
                m_BuyItemNum++;
                m_txt_buynum.text = m_BuyItemNum.ToString();
                RefreshSendPrice();
            }
            else
            {
                if (m_iMaxNum == m_iMinNum)
                {
                    UIManager.GetInstance().F_ShowSystemMsgTips(205007);

                }
                else
                {
                    UIManager.GetInstance().F_ShowSystemMsgTips(205006);
                }
            }
        }
        private void OnClickMinusBuyNum()
        {
            if (m_BuyItemNum > m_iMinNum)
            {
                m_BuyItemNum--;
                m_txt_buynum.text = m_BuyItemNum.ToString();
                RefreshSendPrice();
            }
            else
            {
                if (m_iMaxNum == m_iMinNum)
                {
                    UIManager.GetInstance().F_ShowSystemMsgTips(205007);

                }
                else
                {
                    UIManager.GetInstance().F_ShowSystemMsgTips(205005);
                }
            }
        }
        private void OnPressBtnPlus()
        {

            if (m_isPressChangeNumRunning)
                return;
            m_isPressChangeNumRunning = true;
            StartCoroutine(OnPressBtn(OnClickPlusBuyNum));
        }
        private void OnPressBtnMinus()
        {
            if (m_isPressChangeNumRunning)
                return;
            m_isPressChangeNumRunning = true;
            StartCoroutine(OnPressBtn(OnClickMinusBuyNum));
        }
        private void OnClickPlusPrice()
        {
            // Stepping up stops at the lower of the credit and the per-send cap, where tip 205015
            // is shown. The player's gold is not checked here; it only affects the colour in
            // RefreshSendPrice.
            if (m_SendMoney < m_iMaxMoney && m_SendMoney < m_OnceMaxSendMoney)
            {
                m_SendMoney++;
                RefreshSendPrice();
            }
            else
            {
                CSystemmessage systemInfo = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(205015);
                if (systemInfo != null)
                {
                    object[] objs = { systemInfo.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, objs);
                }
            }
        }
        private void OnClickMinusPrice()
        {
            // The amount cannot step below m_iMinMoney, which equals the share count. Trying to do
            // so shows tip 205008.
            if (m_SendMoney > m_iMinMoney)
            {
                m_SendMoney--;
                RefreshSendPrice();
            }
            else
            {
                CSystemmessage systemInfo = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(205008);
                if (systemInfo != null)
                {
                    object[] objs = { systemInfo.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, objs);
                }
            }
        }
        private void OnPressPriceBtnPlus()
        {

            // The count and price hold handlers share one flag, so only one button repeats at a
            // time.
            if (m_isPressChangeNumRunning)
                return;
            m_isPressChangeNumRunning = true;
            StartCoroutine(OnPressBtn(OnClickPlusPrice));
        }
        private void OnPressPriceBtnMinus()
        {
            if (m_isPressChangeNumRunning)
                return;
            m_isPressChangeNumRunning = true;
            StartCoroutine(OnPressBtn(OnClickMinusPrice));
        }
        private void OnReleaseBtn()
        {
            m_isPressChangeNumRunning = false;
            // StopAllCoroutines ends the repeat immediately, even in the middle of a wait.
            StopAllCoroutines();
        }

        /// <summary>
        /// Repeat timing: a 0.5 s delay, then one step every 0.1 s, shortened to 0.05 s once
        /// m_BtnPressTime exceeds 1.0, about ten steps in.
        /// </summary>
        private System.Collections.IEnumerator OnPressBtn(EventDelegate.Callback callBack)
        {
            m_BtnPressTime = 0;
            yield return new WaitForSeconds(0.5f);
            while (m_isPressChangeNumRunning)
            {
                callBack();
                float add = m_BtnPressTime > 1.0f ? 0.05f : 0.1f;
                m_BtnPressTime = m_BtnPressTime + add;
                yield return new WaitForSeconds(add);
            }
        }
        private void RefreshSendPrice()
        {
            // The amount is kept at least the share count. For example, raising the shares from 4
            // to 6 while the amount is 5 pushes the amount to 6. Both labels then show the same
            // value.
            m_iMinMoney = m_BuyItemNum;
            if (m_SendMoney < m_iMinMoney)
            {
                m_SendMoney = m_iMinMoney;
            }
            m_TotalPrice.text = m_SendMoney.ToString();
            m_txt_price.text = m_SendMoney.ToString();
            // Red marks an amount above the credit, above the player's gold or above the per-send
            // cap.
            Color color = CheckMaxMoney() ? Color.white : Color.red;
            m_txt_price.color = color;
            // Places the icon to the right of the total label. With widths 40 and 20 it sits at x
            // = (40 + 20) * 0.5 + 3 = 33.
            m_Packet_Icon.transform.localPosition = new Vector3((m_TotalPrice.width + m_Packet_Icon.width) * 0.5f + 3, 0, 0);
        }
        private bool CheckMaxMoney()
        {
            long gold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
            if (m_SendMoney > m_iMaxMoney || m_SendMoney > gold || m_SendMoney > m_OnceMaxSendMoney)
            {
                return false;
            }
            return true;
        }
        #endregion


        #region Action
        public void F_SendPacket()
        {
            long gold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
            string tips = string.Empty;
            // Each failed check overwrites tips, so only the last failure is shown. The priority
            // runs from message length, to the per-send cap, to gold, to credit. If no check
            // fails, tips stays empty and the packet is sent.
            if (m_SendMoney > m_iMaxMoney)
            {
                CSystemmessage systemInfo = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(205010);
                if (systemInfo != null)
                {
                    tips = systemInfo.q_system_message;
                }
            }
            if (m_SendMoney > gold)
            {
                CSystemmessage systemInfo = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(205011);
                if (systemInfo != null)
                {
                    tips = systemInfo.q_system_message;
                }
            }
            if (m_SendMoney > m_OnceMaxSendMoney)
            {
                CSystemmessage systemInfo = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(205009);
                if (systemInfo != null)
                {
                    // The "[#s1]" placeholder in the message text is replaced with the limit
                    // value.
                    tips = systemInfo.q_system_message.Replace("[#s1]", m_OnceMaxSendMoney.ToString());
                }
            }
            if (m_Input.value.Length > m_MaxSendMessageLength)
            {
                CSystemmessage systemInfo = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(205012);
                if (systemInfo != null)
                {
                    tips = systemInfo.q_system_message.Replace("[#s1]", m_MaxSendMessageLength.ToString());
                }
            }
            if (!string.IsNullOrEmpty(tips))
            {
                object[] objs = { tips };
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, objs);
                return;
            }
            // Symbols are stripped only for sending. The length check above counts the raw input.
            string text = NGUIText.StripSymbols(m_Input.value);
            MU.Guild.GuildMgr.GetInstance().v_net.F_ReqCreatRedPacketMessage(m_SendMoney, m_BuyItemNum, text);
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinGuildPlayerPacketSend);
        }
        #endregion
    }
}
