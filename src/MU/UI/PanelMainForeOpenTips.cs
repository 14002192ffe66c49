/*
 * Shows a main-screen tip for the next function to unlock. F_Refresh plays the show tween, stores
 * the id and fills the text and icon from the function foreshow config. OnShowFunctionOpenTips
 * later opens the detail window for that same stored id.
 */
using Core.Panel;
using Core.Timer;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using System;
using UnityEngine;
namespace MU.UI
{
	public class PanelMainForeOpenTips : BaseTabPanel
	{
		[SerializeField]
		private UISprite m_Icon;
		[SerializeField]
		private UILabel m_OpenTxt;
		[SerializeField]
		private UIPlayTween m_TweeenPlay;
		[SerializeField]
		private UIWidget m_container;
		private int m_ShowForeid;
		public void F_Refresh(int pNectforeid)
		{
			this.F_ShowTween(true);
			// If a tip was already shown, the tween is played in reverse and then replayed 500 ms
			// later, so the content change is animated.
			if (this.m_ShowForeid != 0)
			{
				this.F_ShowTween(false);
				TimerHeap.AddTimer(500u, 0, delegate
				{
					this.F_ShowTween(true);
				}, 0);
			}
			else
			{
				this.F_ShowTween(true);
			}
			this.m_ShowForeid = pNectforeid;
			this.UpdatePanel(pNectforeid);
		}
		public void F_CloseFuntionTips()
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		public void F_ShowTween(bool val)
		{
			this.m_TweeenPlay.Play(val);
		}
		private void UpdatePanel(int foreShowid)
		{
			this.m_ShowForeid = foreShowid;
			CFunctionForeshow cFunctionForeshow = DBMgr.GetInstance().V_FunctionForeShowConfigDb.F_GetFunctionForeById(foreShowid);
			if (cFunctionForeshow != null)
			{
				// The config text stores a literal backslash-n, which is turned into a real line
				// break for the label.
				this.m_OpenTxt.text = cFunctionForeshow.q_mainui_word.Replace("\\n", "\n");
				this.m_Icon.spriteName = cFunctionForeshow.q_icon;
			}
		}
		public void OnShowFunctionOpenTips()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinFunctionOpenTips, false, delegate(BaseWindow view)
			{
				WinFunctionOpenTips winFunctionOpenTips = view as WinFunctionOpenTips;
				if (winFunctionOpenTips != null)
				{
					// Uses the id last stored by F_Refresh, so this should follow at least one
					// refresh.
					winFunctionOpenTips.F_Refresh(this.m_ShowForeid);
				}
			}, true, false, false);
		}
	}
}
