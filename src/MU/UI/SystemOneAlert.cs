/*
 * A single-button system message alert. It plays the third-level window effect on wake and wires
 * the sure button in Start. When it closes, it removes the delayed message and sends the pending
 * one through the system message config database, and it resets the jail-release message when
 * destroyed. The title, description and button text are set from outside through F_Refresh and
 * F_ChangeBtnDesc.
 */
using System;
using UnityEngine;
using MU.Define;
using MU.Data.Config;
using MU.Manager;

namespace MU.UI
{
    public class SystemOneAlert : Core.Panel.BaseAlert 
    {
        [SerializeField] private UILabel m_txt_title;
        [SerializeField] private UILabel m_txt_desc;
        [SerializeField] private UIButton m_btn_sure;
        [SerializeField] private UILabel m_txt_sure;
        
		protected override void Awake()
		{
			base.Awake();
			ShowThirdLevelWindowEffect();
		}


		protected override void Start ()
		{
			// The handler is added before base.Start, so the button works from the first frame.
			EventDelegate.Add(m_btn_sure.onClick, ConSumeSure);
			base.Start();
		}

		public override EM_AlertType F_GetAlertType()
		{
			return EM_AlertType.SystemOneAlert;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		public override void F_OpenAlertPar(object[] pPar,Action<EM_AlertType, object[]> pCloseCallBackFun)
		{
			if(pCloseCallBackFun != null)
			{
				m_CloseCallBack += pCloseCallBackFun;
			}
		}

		protected override void OnCloseToDo()
		{          
			base.OnCloseToDo();
			// The delayed message is removed before the pending one is sent, and both happen after
			// the base close handling.
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_RemoveDelayMsg();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_SendTransMsg();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
            DBMgr.GetInstance().V_SystemmessageConfigDB.F_ResetOutJailTransMsg();
		}
        
        private void ConSumeSure()
        {
			OnClickCloseBtn();
            // As in the other alerts, true is recorded as the result after the close call.
            m_RetStr = new object[] { true};
        }

		public void F_Refresh(string pDesc, string pTitle = "")
		{  	
			if(!string.IsNullOrEmpty(pTitle) )
            {
                m_txt_title.text = pTitle;
            }
            // A literal backslash followed by n in the text, as in "a\\nb", is turned into a real
            // line break.
            m_txt_desc.text = pDesc.Replace("\\n","\n");
		}
        
        public void F_ChangeBtnDesc(string pSureDescn)
        {
            m_txt_sure.text = pSureDescn;
            
        }
    }
}
