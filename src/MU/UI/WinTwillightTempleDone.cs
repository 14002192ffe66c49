/*
 * Shows the Twillight Temple result. InitFail switches to the fail view, and F_Refresh fills the
 * success view with the time used, experience and reward items from the server message. Both start
 * a countdown from the current dungeon's q_finish_countdown that ticks once a second; at zero it
 * leaves the dungeon and closes the window. On success, reward items are cloned into a grid, and
 * after a 0.6 s delay their tweens play one after another, each starting when the previous one
 * reports completion.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Net;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.Common;
using MU.UI.Base;
using MU.Manager;

namespace MU.UI{
	public class WinTwillightTempleDone : Core.Panel.BaseWindow {
		private List<DungeonDoneItem> m_Items = new List<DungeonDoneItem>();
		[SerializeField]
		private GameObject m_SuccessEff;
		[SerializeField]
		private GameObject m_FailEff;
		[SerializeField]
		private UILabel m_TimeLabel;
		[SerializeField]
		private UILabel m_LblFailExit;
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private GameObject m_ItemPrefab;
		[SerializeField]
		private UILabel m_LblSuccessExit;
		[SerializeField]
		private GameObject m_SuccessGo;
		[SerializeField]
		private GameObject m_FailGo;
		[SerializeField]
		private UILabel m_ExpLabel;
		uint m_Timer;
		int m_CountDown;
		/// <summary>
		/// Index of the item whose tween is playing; _OnAnimFinish advances it.
		/// </summary>
		int m_CurAnimIdx;
		/// <summary>
		/// Selects which exit label, success or fail, the countdown writes to.
		/// </summary>
		bool success;
		
		public WinTwillightTempleDone(){}

		protected override void Start()
		{
			base.Start();
		}
		
		protected override void OnDestroy()
		{
			// Removes the timer so OnTimer cannot run against a destroyed window.
			ClearTimer();
			base.OnDestroy();
		}
		
		public override bool F_CheckCanOpen() {
			return true;
		}
		
		public override EM_WinType F_GetWinType() {
			return EM_WinType.WinTwillightTempleDone;
		}

		private void ClearTimer()
		{
			Core.Timer.TimerHeap.DelTimer(m_Timer);
			m_Timer = 0;
		}
		
		private void OnTimer()
		{
			m_CountDown--;
			if(success)
				m_LblSuccessExit.text = string.Format(Localization.Get("dungeon_exit"), m_CountDown);
			else
				m_LblFailExit.text = string.Format(Localization.Get("dungeon_exit"), m_CountDown);
			if (m_CountDown <= 0){
				// The timer is removed before exiting so it cannot fire again.
				ClearTimer();
				OnClickExit();
				OnClickCloseBtn();
			}
		}
		
		/// <summary>
		/// Each prefab clone is parented to the grid. Only clones with a DungeonDoneItem component
		/// are kept for the animation chain, and Reposition lays out the grid once all clones are
		/// added.
		/// </summary>
		private void InitItems(List<ItemInfo> items)
		{
			for (int i=0;i<items.Count;++i){
				ItemInfo info = items[i];
				GameObject itemObj = GameObject.Instantiate(m_ItemPrefab);
				if(null!=itemObj){
					itemObj.SetActive(true);
					itemObj.transform.parent = m_Grid.transform;
					itemObj.transform.localScale=Vector3.one;
					itemObj.transform.localPosition = Vector3.zero;
					DungeonDoneItem item = itemObj.GetComponent<DungeonDoneItem>();
					if (null!=item){
						item.F_Refresh(info);
						item.F_SetNum((int)info.num);
						m_Items.Add(item);
					}
				}
			}
			m_Grid.Reposition();
		}
		
		public void InitFail()
		{
			success=false;
			m_SuccessGo.SetActive(false);
			m_FailGo.SetActive(true);
			CDungeonBase info = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(DungeonMgr.GetInstance().V_Model.V_CurTwDungeonId);
			if(info != null && info.q_finish_countdown > 0){
				// The config value is divided by 1000 and the timer ticks every 1000 ms, so 15000
				// gives a 15-tick countdown.
				this.m_CountDown = info.q_finish_countdown / 1000;
				this.m_Timer = Core.Timer.TimerHeap.AddTimer(0, 1000, OnTimer, 0);
			}
			m_FailEff.SetActive(true);
		}
		
		public void F_Refresh(ResTempleWinMessage info)
		{
			success=true;
			// The player-die alert is closed and success is set even when info is null, because
			// both happen before the early return.
			Core.Panel.UIManager.GetInstance().F_CloseAlertType(EM_AlertType.AlertPlayerDie);
			if(info == null) {
				return;
			}
			m_SuccessGo.SetActive(true);
			m_FailGo.SetActive(false);
			
			m_TimeLabel.text = Util.F_Time2CNString( info.useSecondTime );
			m_TimeLabel.transform.parent.gameObject.SetActive(true);
			m_ExpLabel.text = Util.F_Num2String( info.exp );
			m_ExpLabel.transform.parent.gameObject.SetActive(true);
			this.InitItems(info.itemInfos);
			
			CDungeonBase dungeonInfo = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(DungeonMgr.GetInstance().V_Model.V_CurTwDungeonId);
			if(dungeonInfo != null && dungeonInfo.q_finish_countdown > 0){
				this.m_CountDown = dungeonInfo.q_finish_countdown / 1000;
				this.m_Timer = Core.Timer.TimerHeap.AddTimer(0, 1000, OnTimer, 0);
			}
			m_SuccessEff.SetActive(true);
			EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.DungeonDoneSuccess);
			// Invoke finds the method by its name string, so renaming OnStartAnim would silently
			// stop the item animation.
			Invoke("OnStartAnim", 0.6f);
		}
		
		private void OnStartAnim()
		{
			if (m_Items.Count < 1) return;
			_OnAnim(0);
		}
		
		private void _OnAnim(int idx)
		{
			// Stops once idx passes the last item; otherwise starts that item's tween with
			// _OnAnimFinish as its completion callback.
			if (m_Items.Count <= idx) return;
			m_CurAnimIdx = idx;
			m_Items[idx].F_BeginTween(new EventDelegate.Callback(_OnAnimFinish));
		}
		
		private void _OnAnimFinish()
		{
			// Ends the current item's tween, then starts the next one, so only one item animates
			// at a time.
			if (m_Items.Count > m_CurAnimIdx)
			{
				m_Items[m_CurAnimIdx].F_OnEnd();
				m_CurAnimIdx++;
				_OnAnim(m_CurAnimIdx);
			}
		}

		public void OnClickExit()
		{
			// Sends the quit request, then closes the window.
			DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
			OnClickCloseBtn();
		}
	}
}
