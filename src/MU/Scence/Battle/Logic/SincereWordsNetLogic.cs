/*
 * Runs the client side of the truth-adventure event. The constructor registers handlers for server
 * ids 737100 to 737105, and each handler passes its payload to the WinSincereWords window when it
 * is open. When the window is closed, a start message is held until a panel message opens the
 * window, and a stage-one message is retried on a timer. The two notice handlers share a
 * one-second throttle. A byte of bit flags separately tracks UI button state.
 */
using UnityEngine;
using MU.Data.Net;
using Core.Net.Sockets;
using Core.Timer;
using MU.UI;
using MU.Define;
using Core.Panel;
using MU.Manager;
using System;

namespace MU.Scence.Battle.Logic
{
    //真情话对峰
    public class SincereWordsNetLogic
    {
        public SincereWordsNetLogic()
        {
            // Registration happens in the constructor, so creating an instance is enough to route
            // these ids.
            MessagePool.GetInstance().F_Register(737104, typeof(ResTruthAdventureAnswerMessage), MyResTruthAdventureAnswerMessage);
            MessagePool.GetInstance().F_Register(737102, typeof(ResTruthAdventureNoticeMessage), MyResTruthAdventureNoticeMessage);
            MessagePool.GetInstance().F_Register(737103, typeof(ResTruthAdventureNoticesMessage), MyResTruthAdventureNoticesMessage);
            MessagePool.GetInstance().F_Register(737101, typeof(ResTruthAdventureStartMessage), MyResTruthAdventureStartMessage);
            MessagePool.GetInstance().F_Register(737100, typeof(ResTruthAdventurePanelMessage), MyResTruthAdventurePanelMessage);
            MessagePool.GetInstance().F_Register(737105, typeof(ResTruthAdventureAnswerStageOneMessage), ResTruthAdventureAnswerStageOneMessage);
        }


        #region 按钮状态
        /// <summary>
        /// The flags are addressed by a zero-based index. SetButtonPass(i) and IsButtonPass(i) both
        /// use the bit with value 2^i, so index 4 is the same bit (value 16) that IsCanvassClick
        /// reads and writes.
        /// </summary>
        byte m_ButtonState;       // 第1位 代表是否跳过      第2位 是否经过大厅    第3为   越万仙山对话框  第4位是否经过了越万仙山  5答案列表

        
        public void ResetAllButtonState()
        {
            m_ButtonState = 0;
        }

        public bool IsCanvassClick{
            get{ return (m_ButtonState & (1 << 4)) == (1 << 4); }
            set{ m_ButtonState = set_bit(m_ButtonState, 5, value); }
        }

        /// <summary>
        /// Computes 2^_index as a double and casts it to int, with no range check, so an index of 8
        /// or more always reads false.
        /// </summary>
        public bool IsButtonPass(int _index)
        {
            return (m_ButtonState & (int)(Math.Pow(2, _index))) == (int)(Math.Pow(2, _index));
        }

        public void SetButtonPass(int _index,bool _pass)
        {
            // Shifts to set_bit's one-based index, so valid _index values are 0 to 7; anything
            // else throws ArgumentOutOfRangeException.
            m_ButtonState = set_bit(m_ButtonState, _index + 1, _pass);
        }

        private byte set_bit(byte data, int index, bool flag)
        {
            if (index > 8 || index < 1)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Turns a one-based index n into the mask 2^(n-1): n=1 gives 1, n=2 gives 2<<0=2, n=5
            // gives 2<<3=16.
            int m_pos = (index < 2) ? index : (2 << ((index - 2)));
            return flag ? (byte)(data | m_pos) : (byte)(data & ~m_pos);
        }
        #endregion

        /// <summary>
        /// 选择答案
        /// </summary>
        private void MyResTruthAdventureAnswerMessage(Message pInfo)
        {
            ResTruthAdventureAnswerMessage msg=pInfo as ResTruthAdventureAnswerMessage;

            WinSincereWords win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSincereWords) as WinSincereWords;
            if(win)
            {
                win.Freshanswer(msg.answer,msg.chosen);
            }
        }
        /// <summary>
        /// 播报
        /// </summary>
        private void MyResTruthAdventureNoticeMessage(Message pInfo)
        {
            ResTruthAdventureNoticeMessage msg = pInfo as ResTruthAdventureNoticeMessage;
            // An oversized batch is trimmed to exactly msgMax entries before it is counted.
            if (msg.notices.Count > msgMax)
            {
                msg.notices.RemoveRange(msgMax - 1, msg.notices.Count - msgMax);
            }
            // Within one second of lastTime, batches add to msgCount and are dropped only once
            // msgCount already exceeds msgMax, so the batch that crosses the limit is still shown.
            // With msgMax 5: 3 notices at t=0 (count 3), 3 at t=0.5 (count 6, shown), any at t=0.7
            // dropped, and t=1.2 starts a new window.
            if (Time.time - lastTime < 1)
            {
                if (msgCount > msgMax)
                {
                    return;
                }
                msgCount += msg.notices.Count;
            } else
            {
                lastTime = Time.time;
                msgCount = msg.notices.Count;
            }
            WinSincereWords win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSincereWords) as WinSincereWords;
            if (win)
            {
                win.F_FreshNotice(msg.notices);
            }
        }
        private int msgMax
        {
            get
            {
                // Read from global config entry 652 on every access, so a config change applies to
                // the next batch.
                return MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(652).q_int_value;
            }
        }
        private void MyResTruthAdventureNoticesMessage(Message pInfo)
        {
            // Uses the same trim and throttle as the single-notice handler, sharing lastTime and
            // msgCount with it.
            ResTruthAdventureNoticesMessage msg = pInfo as ResTruthAdventureNoticesMessage;
            if (msg.notices.Count > msgMax)
            {
                msg.notices.RemoveRange(msgMax - 1, msg.notices.Count - msgMax);
            }
            if (Time.time - lastTime < 1)
            {
                if (msgCount > msgMax)
                {
                    return;
                }
                msgCount += msg.notices.Count;
            }
            else
            {
                lastTime = Time.time;
                msgCount = msg.notices.Count;
            }
            WinSincereWords win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSincereWords) as WinSincereWords;
            if (win)
            {
                win.F_FreshNotice(msg.notices);
            }
        }

        private float lastTime;
        private int msgCount;

        private ResTruthAdventureStartMessage msgTemp;
        private void MyResTruthAdventureStartMessage(Message pInfo)
        {
            ResTruthAdventureStartMessage msg = pInfo as ResTruthAdventureStartMessage;

            WinSincereWords win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSincereWords) as WinSincereWords;
            if (win)
            {
                win.FreshStart(msg);
            } else
            {
                // Only the latest start message is kept, and it waits here until a panel message
                // opens the window.
                msgTemp = msg;
            }
        }

        private void MyResTruthAdventurePanelMessage(Message pInfo)
        {
            ResTruthAdventurePanelMessage msg = pInfo as ResTruthAdventurePanelMessage;

            WinSincereWords win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSincereWords) as WinSincereWords;
            if (win)
            {
                win.FreshLeft(msg);
            } else
            {

                // In the show callback, the panel data is applied before any held start message is
                // replayed. The stash is then cleared so it is replayed only once.
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinSincereWords, true, baseWin=>{
                    (baseWin as WinSincereWords).FreshLeft(msg);
                    if(msgTemp!=null)
                    {
                        ((baseWin as WinSincereWords)).FreshStart(msgTemp);
                        msgTemp = null;
                    }
                },
                    true, false, false);

            }
        }

        private void ResTruthAdventureAnswerStageOneMessage(Message info)
        {
            ResTruthAdventureAnswerStageOneMessage msg=(ResTruthAdventureAnswerStageOneMessage)info;
            Refresh2(msg);

        }
        void Refresh2(ResTruthAdventureAnswerStageOneMessage msg)
        {
            WinSincereWords win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSincereWords) as WinSincereWords;
            if (win)
            {
                win.RefreshRatio(msg.ratio,msg.countdown);
            } else
            {
                // While the window is closed, the handler re-queues itself with the same message
                // after a delay of 100. It keeps retrying until the window exists.
                TimerHeap.AddTimer<ResTruthAdventureAnswerStageOneMessage>(100, 0, msg2 => {
                    Refresh2(msg2);
                }, msg);
            }
        }



        #region 发送消息
        /// <summary>
        /// 进入
        /// </summary>
        public void F_ReqTruthAdventureEnterMessage()
        {
            ReqTruthAdventureEnterMessage msg = new ReqTruthAdventureEnterMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// 操作  1增益术 2 道具  3点击跳过 4对话
        /// </summary>
        public void F_ReqTruthAdventureOperationMessage(byte pType, byte pParam)
        {
            ReqTruthAdventureOperationMessage msg = new ReqTruthAdventureOperationMessage();
            msg.type = pType;
            msg.param2 = pParam;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// 退出
        /// </summary>
        public void F_ReqTruthAdventureQuitMessage()
        {
            ReqTruthAdventureQuitMessage msg = new ReqTruthAdventureQuitMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }
        #endregion



    }
}
