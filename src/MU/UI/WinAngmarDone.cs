/*
 * Shows the Angmar result window after a run. A finished run shows the score and experience,
 * computed as a score-based reward row times a value from the player's character row; an
 * unfinished run shows the zero panel. F_Refresh sets this up and starts a 30-second countdown
 * that ticks once a second and writes the remaining seconds into the button label. At zero, or
 * when the button is pressed, the window closes; for an unfinished run it also asks the server to
 * quit the dungeon.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Scence.Battle;
using MU.Manager;
using MU.Data.Config;

namespace MU.UI{
	public class WinAngmarDone : Core.Panel.BaseWindow {
		[SerializeField] UIButton m_funBtn;
		[SerializeField] GameObject m_finish;
		[SerializeField] UILabel m_scoreLabel;
		[SerializeField] UILabel m_expLabel;
		[SerializeField] AngmarItem m_angmarItem;
		[SerializeField] GameObject m_notFinish;
		[SerializeField] UILabel m_scoreLabel2;
		[SerializeField] UILabel m_expLabel2;
		[SerializeField] UILabel m_btnLabel;
		[SerializeField] GameObject m_zero;
		
		private bool m_isFinish;
		uint m_Timer;
		int m_CountDown;
		private List<AngmarItem> m_itemList = new List<AngmarItem>();
		private int m_width=80;
		
		public WinAngmarDone () {
		}

		/// <summary>
		/// Lays out reward icons from global config 433, but only when the string matches groups of
		/// three numbers joined by '_' and separated by ';'. Only the first two numbers of each
		/// group are passed to F_MsgIn.
		/// </summary>
		private void createItems()
		{
			foreach(AngmarItem item in m_itemList)
			{
				GameObject.Destroy(item.gameObject);
			}
			m_itemList.Clear();
			string list = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(433).q_string_value;
			System.Text.RegularExpressions.Regex regex=new System.Text.RegularExpressions.Regex("^(\\d+_\\d+_\\d+;)*\\d+_\\d+_\\d+$");
			if(regex.IsMatch(list))
			{
				string[] itemInfo = list.Split(';');
				// For 2 entries, startPos is -(0)*82-40-1 = -41, placing the icons at -41 and +41.
				float startPos=itemInfo.Length%2==0?-(itemInfo.Length/2-1)*(m_width+2)-m_width/2-1:(itemInfo.Length-1)/2*(m_width+2)-m_width/2;
				for(int i=0;i<itemInfo.Length;i++)
				{
					string pInfo = itemInfo[i];
					string[] pInfos = pInfo.Split('_');
					AngmarItem item = GameObject.Instantiate(m_angmarItem);
					item.gameObject.SetActive(true);
					item.transform.parent = m_angmarItem.transform.parent;
					item.transform.localScale = m_angmarItem.transform.localScale;
					item.transform.localRotation = m_angmarItem.transform.localRotation;
					item.transform.localPosition = new Vector3(startPos+(m_width+2)*i,m_angmarItem.transform.localPosition.y);
					item.F_MsgIn(int.Parse(pInfos[0]),int.Parse(pInfos[1]));
				}
			}
		}
		
		public void F_Refresh(bool pIsFinish,int pScore)
		{
			m_isFinish=pIsFinish;
			int exp=0;
			long jobId = BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.JOB);
			long level = BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.LEVEL);
			CCharacter pChar=DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel((int)jobId, (int)level);
			// The reward row is chosen by score. exp stays 0 when there is no row; otherwise it is
			// q_exp times q_rexp from the row for the player's job and level.
			CAngemaReward reward=DBMgr.GetInstance().V_AngmarConfigDB.F_GetAngmarExpInfo(pScore);
			m_CountDown = 30;
			// The timer fires every 1000 ms, and its id is kept so ClearTimer can remove it.
			this.m_Timer = Core.Timer.TimerHeap.AddTimer(0, 1000, OnTimer,0);
			if(reward!=null)
				exp=reward.q_exp*pChar.q_rexp;
			if(pIsFinish)
			{
				m_finish.SetActive(true);
				m_notFinish.SetActive(false);
				m_zero.SetActive(false);
				m_scoreLabel.text=pScore+string.Empty;
				m_expLabel.text=exp+string.Empty;
			}
			else
			{
				m_finish.SetActive(false);
				m_notFinish.SetActive(false);
				m_zero.SetActive(true);
				m_expLabel.text=DungeonMgr.GetInstance().V_Model.V_AngmarData.v_exp+string.Empty;
			}
		}

		private void OnTimer()
		{
			// A destroyed Unity object tests false, so a tick after the window is gone only
			// removes the timer.
			if(this)
			{
				m_CountDown--;
				m_btnLabel.text = string.Format(Localization.Get("dungeon_exit"), m_CountDown);
				if (m_CountDown <= 0){
					ClearTimer();
					onFunClick();
				}
			}
			else
			{
				ClearTimer();
			}
		}
		
		void ClearTimer()
		{
			// A timer id of 0 means there is no timer, so the delete is skipped.
			if(m_Timer > 0)
				Core.Timer.TimerHeap.DelTimer(m_Timer);
			m_Timer = 0;
		}
		
		private void onFunClick()
		{
			// Closes the window first; only an unfinished run then requests leaving the dungeon.
			OnClickCloseBtn();
			if(!m_isFinish)
			{
				DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
			}
		}

		protected override void Start() 
		{
			// Hides the template icon so that only its clones are shown.
			m_angmarItem.gameObject.SetActive(false);
			EventDelegate.Add(m_funBtn.onClick, new EventDelegate.Callback(onFunClick));
		}
		
		public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinAngmarDone;
        }

		protected override void OnDestroy() {
			base.OnDestroy();
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}
		
	}
}
