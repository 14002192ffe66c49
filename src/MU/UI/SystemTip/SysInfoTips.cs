/*
 * Debug overlay that runs on Windows-family platforms and the Windows editor. Each frame it polls
 * the frame rate from FpsManager, the sent and received byte counts from SocketManager and the
 * value of PhoneHelper.F_GetSubMemory, and writes them into four labels. On other platforms Start
 * hides all four labels and Update does nothing. F_InitTipsInfo takes no input; every value comes
 * from those singletons.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using Core.Net.Sockets;
using MU.Tool;
using MU.Manager;

namespace MU.UI.SystemTip
{
    public class SysInfoTips : BaseTips
    {
        [SerializeField]
        private UILabel m_ShowFPS;
        [SerializeField]
        private UILabel m_ShowSendMsgByte;
        [SerializeField]
        private UILabel m_ShowReveiveMsgByte;
        [SerializeField]
        private UILabel m_ShowStartTime;

        private long m_StartTime = 0;
        private long m_SendMsgByte = 0;
        private long m_ReveiveMsgByte = 0;
        /// <summary>
        /// Starts at 1, and a label is written only when its polled value differs from the cached
        /// one. A label whose value never changes keeps the text it had in the prefab.
        /// </summary>
        private int m_Fps = 1;
        private bool m_bWindows = false;
        void Start()
        {
            // The platform is read once in Start, so whether the labels show and polling runs is
            // fixed for the object's lifetime.
            m_bWindows = Application.platform == RuntimePlatform.WindowsPlayer ||
                        Application.platform == RuntimePlatform.XBOX360 ||
                        Application.platform == RuntimePlatform.WindowsWebPlayer ||
                        Application.platform == RuntimePlatform.WindowsEditor;
            m_ShowSendMsgByte.gameObject.SetActive(m_bWindows);
            m_ShowReveiveMsgByte.gameObject.SetActive(m_bWindows);
            m_ShowStartTime.gameObject.SetActive(m_bWindows);
            m_ShowFPS.gameObject.SetActive(m_bWindows);
        }
        void Update()
        {
            if (m_bWindows)
            {
                // The fps is truncated to int, so fractional changes do not rewrite the label.
                int fps = (int)FpsManager.GetInstance().V_Fps;
                // Each label is rewritten only when its polled value differs from the cache, so no
                // new string is built on frames where nothing changed.
                if (m_Fps != fps)
                {
                    m_Fps = fps;
                    m_ShowFPS.text = "FPS:" + m_Fps.ToString();
                }
                long SendMsgByte = SocketManager.GetInstance().v_SendMsgByte;
                if (m_SendMsgByte != SendMsgByte)
                {
                    m_SendMsgByte = SendMsgByte;
                    m_ShowSendMsgByte.text = Localization.Get("script_SysInfoTips_desc0") + m_SendMsgByte.ToString() + "B";
                }
                long ReveiveMsgByte = SocketManager.GetInstance().v_ReveiveMsgByte;
                if (m_ReveiveMsgByte != ReveiveMsgByte)
                {
                    m_ReveiveMsgByte = ReveiveMsgByte;
                    m_ShowReveiveMsgByte.text = Localization.Get("script_SysInfoTips_desc1") + m_ReveiveMsgByte.ToString() + "B";
                }
                long StartTime = PhoneHelper.GetInstance().F_GetSubMemory();
                if (m_StartTime != StartTime)
                {
                    m_StartTime = StartTime;
                    // The m_ShowStartTime label shows the F_GetSubMemory value after a localized
                    // prefix, with a "B" suffix.
                    m_ShowStartTime.text = Localization.Get("script_SysInfoTips_desc2") + m_StartTime.ToString() + "B";
                }
            }

        }
        public override void F_InitTipsInfo(object[] pPar)
        {
        }

        protected override void OnCloseToDo()
        {
        }
        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            // Reports ShowNew, unlike the other tips here, which return Notice or Replace.
            return EM_NewTipsShowType.ShowNew;
        }

        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.SysInfo;
        }



    }
}
