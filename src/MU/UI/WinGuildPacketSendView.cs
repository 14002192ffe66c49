/*
 * Lets the player choose how many members share a given guild packet, then sends that choice to
 * the server. F_Init receives the packet data, sets the allowed range from the packet's minimum
 * member count and the guild size, and picks a starting count from the number of online members.
 * Plus and minus buttons, a pop-up numeric keyboard and press-and-hold repeats all change
 * m_BuyItemNum within [m_iMinNum, m_iMaxNum], and a system tip appears when a bound is hit.
 * F_SendPacket sends the packet id with the chosen count and closes the window, so F_Init must
 * have supplied the data before it is used.
 */
using Core.Panel;
using MU.Base.Guild;
using MU.Define;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI
{
    public class WinGuildPacketSendView : Core.Panel.BaseWindow
    {
        [SerializeField] private UIButton m_Btn_Plus;
        [SerializeField] private UIButton m_Btn_Minus;
        [SerializeField] private UILabel m_txt_buynum;

        [SerializeField] private UILabel m_Num;
        [SerializeField] private UILabel m_RandNum;
        [SerializeField] private UISprite m_Icon;

        /// <summary>
        /// Set while a press-and-hold repeat is running. It blocks a second repeat, and clearing it
        /// on release ends the coroutine loop.
        /// </summary>
        private bool m_isPressChangeNumRunning = false;
        /// <summary>
        /// Time added up by the running repeat. It speeds up the repeat after about one second.
        /// </summary>
        private float m_BtnPressTime = 0f;

        /// <summary>
        /// Lower and upper bounds for m_BuyItemNum. These defaults apply until F_Init replaces
        /// them.
        /// </summary>
        private int m_iMinNum = 1;
        private int m_iMaxNum = 10;
        private int m_BuyItemNum = 1;
        private GuildPacketData m_PacketData;

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_Btn_Plus.onClick, OnClickPlusBuyNum);
            EventDelegate.Add(m_Btn_Minus.onClick, OnClickMinusBuyNum);

            // An extra UIEventTrigger supplies press and release events. These drive the
            // hold-to-repeat behaviour alongside the normal click.
            UIEventTrigger plustrigger = m_Btn_Plus.gameObject.AddComponent<UIEventTrigger>();
            if (plustrigger != null)
            {
                EventDelegate.Add(plustrigger.onPress, OnPressBtnPlus);
                EventDelegate.Add(plustrigger.onRelease, OnReleaseBtn);
            }

            UIEventTrigger miniustrigger = m_Btn_Minus.gameObject.AddComponent<UIEventTrigger>();
            if (miniustrigger != null)
            {

                EventDelegate.Add(miniustrigger.onPress, OnPressBtnMinus);
                EventDelegate.Add(miniustrigger.onRelease, OnReleaseBtn);
            }
        }
        #region 界面接口
        public void F_Init(GuildPacketData Info)
        {
            m_PacketData = Info;
            if (m_PacketData != null)
            {
                m_Num.text = "" + m_PacketData.m_TotalNum;
                m_RandNum.text = "" + m_PacketData.m_TotalNum;
                // The upper bound is the guild member count. It is raised to the packet's minimum
                // when the guild is smaller, so the minimum never exceeds the maximum.
                m_iMaxNum = MU.Guild.GuildMgr.GetInstance().v_model.V_MemberList.Count;
                m_iMinNum = m_PacketData.m_MinMemberNum;
                if (m_iMaxNum < m_PacketData.m_MinMemberNum)
                {
                    m_iMaxNum = m_PacketData.m_MinMemberNum;
                }
                 int onLineNum = 0;
                for(int i = 0;i < MU.Guild.GuildMgr.GetInstance().v_model.V_MemberList.Count; i++)
                {
                    if (MU.Guild.GuildMgr.GetInstance().v_model.V_MemberList[i].V_bOnLine)
                        onLineNum++;
                }
                // The starting count is half the online members, rounded down, but never below the
                // minimum. For example, 7 online with a minimum of 5 gives max(5, 3) = 5. Half the
                // online count never exceeds the member count, so the start stays inside the
                // range.
                m_BuyItemNum = Mathf.Max(m_iMinNum, onLineNum / 2);
                m_txt_buynum.text = m_BuyItemNum.ToString();
                RefreshSendPrice();
            }

        }

        override public EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildPacketSend;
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
              keybord.transform.localPosition = new Vector3(-150f, -96, 0f);
              keybord.F_Init(
              (num) =>
              {
                  // Typed values are clamped into the range. Tip 205007 appears when min and max
                  // are equal; otherwise 205006 appears above the top and 205005 below the bottom.
                  // For example, with a range of 5–20, typing 30 stores 20.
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
        private void OnClickMaxBuyNum()
        {
            m_BuyItemNum = m_iMaxNum;
            m_txt_buynum.text = m_BuyItemNum.ToString();           
            RefreshSendPrice();
        }
        private void OnClickPlusBuyNum()
        {          
            // The count steps up only while below the maximum. At the maximum nothing changes and
            // a tip is shown: 205007 when the range holds a single value, otherwise 205006.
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
            // The count steps down only while above the minimum. At the minimum the same tip rule
            // applies, with 205005 used for a wider range.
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

            // Only one hold repeat runs at a time, so pressing the other button while one is held
            // does nothing.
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
        private void OnReleaseBtn()
        {
            m_isPressChangeNumRunning = false;
            // Stops every coroutine on this component, which ends the repeat even while it is
            // still waiting.
            StopAllCoroutines();
        }

        /// <summary>
        /// After a 0.5 s delay the callback fires every 0.1 s. Once m_BtnPressTime passes 1.0,
        /// after about ten repeats, the interval drops to 0.05 s. The loop ends when the flag is
        /// cleared.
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
           
        }

        #endregion


        #region Action
        public void F_SendPacket()
        {
            // Reads m_PacketData.m_Id, so F_Init must have been given non-null data first.
            MU.Guild.GuildMgr.GetInstance().v_net.F_ReqhandOutRedPacketMessage(m_PacketData.m_Id, m_BuyItemNum);
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinGuildPacketSend);
        }
        #endregion
    }
}
