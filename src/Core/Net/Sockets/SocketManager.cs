/*
 * Wraps a single ByteSocket in a lazily created singleton, forwarding connect, send, close,
 * redirect refresh and connection-state queries to it. It also keeps a list of protocol ids whose
 * raw payload bytes get dumped to the Unity log through F_DebugProto. That list is replaced as a
 * whole by F_RefreshDebugProto.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Core.MVC;

namespace Core.Net.Sockets
{
    public class SocketManager : Notifier
    {
        /// <summary>
        /// 测试包序列
        /// </summary>
        public long v_StartTime;
        public long v_SendMsgByte;
        public long v_ReveiveMsgByte;

        private ByteSocket m_Socket = new ByteSocket();

        /// <summary>
        /// The private constructor makes GetInstance the only way to get an instance.
        /// </summary>
        private SocketManager() { }

        private static SocketManager _instance;
        public static SocketManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SocketManager();
            }
            return _instance;
        }


        public void F_InitSocketInfo()
        {
        }


        public void F_RefreshRirect(List<int> pPara)
        {
            m_Socket.F_RefreshRirect(pPara);
        }

        //用于存储要打印到日志中的协议编号
        private List<int> m_toPrintList = new List<int>();
        //刷新需要打印到日志的协议编号
        public void F_RefreshDebugProto(List<int> pPara)
        {
            // Clearing first means each call replaces the previous set instead of adding to it,
            // and passing null turns all payload printing off.
            m_toPrintList.Clear();
            if(pPara != null)
            {
                m_toPrintList.AddRange(pPara);
            }
        }
        //传入消息id，消息内容：打印
        public void F_DebugProto(int pId, byte[] pContent)
        {
            // Contains scans the list linearly on each call, and ids that are not in the list cost
            // nothing beyond that check.
            if(m_toPrintList.Contains(pId))
            {
                StringBuilder v_Sb = new StringBuilder();
                v_Sb.Append(pId).Append(":{");
                // For example, id 5 with bytes {1, 2} builds "5:{1, 2, };", with a trailing
                // separator after the last byte.
                for(int i = 0; i < pContent.Length; ++i)
                {
                    v_Sb.Append(pContent[i]).Append(", ");
                }
                v_Sb.Append("};");
                Debug.Log(v_Sb);
            }
        }

        /// <summary>
        /// 发送初始化登录socket，连接服务端
        /// </summary>
        /// <param name="pServer"></param>
        /// <param name="pPort"></param>
        /// <param name="pIslogin"></param>
        /// <param name="pForceQuit"></param>
        public void F_InitSocketCon(string pServer, int pPort, bool pIslogin = false, bool pForceQuit = false)
        {
            // pIslogin and pForceQuit are passed through unchanged, and both default to false.
            m_Socket.F_Connect(pServer, pPort, pIslogin, pForceQuit);
        }

        //发送请求给服务器
        public void F_SendMsg(Message pMsg, bool pCanRedirect = true)
        {
            // Redirect is allowed unless the caller passes false, and the flag is handed to
            // ByteSocket as is.
            m_Socket.F_Send(pMsg, pCanRedirect);
        }
        //关闭Socket
        public void F_CloseSocketCon(bool pNeedShowAlert = false)
        {
            m_Socket.F_Close(pNeedShowAlert, false);
        }

        public bool F_IsSocketConnect()
        {
            return m_Socket.F_ConnectState();
        }
    }
}
