/*
 * Shows the player's VIP level, experience bar and remaining time, and builds one selectable
 * button per configured level whose details fill the description area. F_InitVipInfo reads the
 * model and config, then either starts a repeating timer that redraws the time text through
 * F_TimerCallback or shows the expired state. F_Reload runs once on Start to build the buttons and
 * select the current level. The timer id is shared state, cleared on expiry and on destroy.
 */
using UnityEngine;
using MU.Define;
using MU.Data.Config;
using MU.Manager;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Common;
using MU.Tool;
using Core.Timer;
using Core.Panel;
using MU.UI.activity;
using System.Collections.Generic;

namespace MU.UI {
	public class PanelVipList : BaseMonoBehaviour
	{
		/// <summary>
		/// Seconds in a day; below this the remaining time is drawn with a red tag instead of
		/// green.
		/// </summary>
		private const int ONYDAY = 86400;
		[SerializeField] private UIGrid m_Grid;
		[SerializeField] private GameObject m_VipItemCellPrefab;
		[SerializeField] private UILabel m_VipRemainTime;
		[SerializeField] private UILabel m_GetVipExp;
		[SerializeField] private UILabel ExpLabel;
		[SerializeField] private UISlider m_Exp;
		
		[SerializeField] private UITexture m_TitleIcon;
		[SerializeField] private UILabel m_Title;
		[SerializeField] private UILabel m_VipLevel;
		[SerializeField] private UILabel m_Desc;
		[SerializeField] private UILabel m_RightDesc;
		[SerializeField] private UILabel m_VipLevelLab;
		[SerializeField] private GameObject m_DescObj;
		[SerializeField] private UISprite m_VipLevelBg;
		[SerializeField] private UIScrollView m_ScrollView;
		[SerializeField] private UIDragScrollView m_DragScroll;
		private VipLevelBtn m_SelVipBtn;
		
		/// <summary>
		/// Seconds of VIP left, lowered by 60 on each timer tick.
		/// </summary>
		private int m_RemainTime;
		
		private uint m_TimerId;
	
		void Start()
		{
			F_InitVipInfo();
			F_Reload();
		}
		
		public void F_InitVipInfo()
		{
			VipInfo vipInfo = BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo;
			CVip confVip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId(vipInfo.realLevel);
			if(confVip != null)
			{
				m_VipLevelLab.text = vipInfo.realLevel.ToString();
				ExpLabel.text = string.Format("{0}/{1}",vipInfo.exp,confVip.q_exp);
				// Multiplying by 1f forces float division, so 150 exp of 300 gives 0.5 instead of
				// an integer 0.
				float percentage = vipInfo.exp/(confVip.q_exp*1f);
				m_Exp.value = percentage;
				m_RemainTime = BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetVipRemainTime();
				if (m_RemainTime > 0)
				{
					// Drop any earlier timer first, because PanelVip calls this again on each
					// refresh; without this, each call would add another ticking timer.
					TimerHeap.DelTimer(m_TimerId);
					m_TimerId = TimerHeap.AddTimer(0, 60 * 1000, delegate() {
						F_TimerCallback();
						// The redraw above uses the value before this subtraction, so the text
						// trails the countdown by one tick; once the value reaches 0 or below, the
						// next tick shows the expired state.
						m_RemainTime -=  60;
					}, 0);
				}
				else
				{
					F_ShowOverdueInfo();
				}
			}
		}
		
		/// <summary>
		/// Shows the expired state: it stops the countdown, darkens the level label and background,
		/// and fills the text from the reset config value and the real level.
		/// </summary>
		private void F_ShowOverdueInfo()
		{
			//没有vip
			TimerHeap.DelTimer(m_TimerId);
			
			m_VipLevelLab.color = Color.black;
			m_VipLevelBg.color = Color.black;
			if(m_VipRemainTime != null)
			{
				m_VipRemainTime.text = Localization.Get("design_vip_desc14");
			}
			
			CGlobal conf = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_ConstId.Vip_Reset_addNum);
			VipInfo vipInfo = BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo;
			if(m_GetVipExp != null)
			{
				m_GetVipExp.text = string.Format(Localization.Get("design_vip_desc15"),conf.q_int_value, vipInfo.realLevel);
			}
		}
		
		/// <summary>
		/// 计时器刷新vip剩余时间
		/// </summary>
		private void F_TimerCallback()
		{
			VipInfo vipInfo = BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo;
			CVip confVip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId(vipInfo.realLevel);
			if (m_RemainTime > 0)
			{
				m_VipLevelLab.color = Color.white;
				m_VipLevelBg.color = Color.white;
				if (m_VipRemainTime != null)
				{
					// For example, 3600 seconds left is under a day and is shown with the red tag,
					// while 90000 is shown green.
					if (m_RemainTime < ONYDAY)
					{
						m_VipRemainTime.text = string.Format(Localization.Get("design_vip_desc12"),"[ff0000]",Util.F_Time2FormatString(m_RemainTime),confVip.q_active);
					}
					else
					{
						m_VipRemainTime.text = string.Format(Localization.Get("design_vip_desc12"),"[00ff00]",Util.F_Time2FormatString(m_RemainTime),confVip.q_active);
					}
				}
				
				CGlobal conf = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_ConstId.Vip_Time_addNum);
				
				if(m_GetVipExp != null)
				{
					m_GetVipExp.text = string.Format(Localization.Get("design_vip_desc13"),conf.q_int_value);
				}
			}
			else
			{
				F_ShowOverdueInfo();
			}
		}
		
		private void F_Reload()
		{
			VipInfo vipInfo = BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo;
			Dictionary<int,CVip> dict = DBMgr.GetInstance().V_CVIPConfigDB.M_map;
			foreach(KeyValuePair<int,CVip> pair in dict)
			{
				// The entry with key 0 gets no button.
				if(pair.Key == 0)
					continue;
				DBMgr.GetInstance().V_CVIPConfigDB.F_ReplaceString(pair.Value);
				GameObject go = (GameObject)Object.Instantiate(m_VipItemCellPrefab);
				VipLevelBtn item = go.GetComponent<VipLevelBtn>();
				item.transform.parent = m_Grid.transform;
				item.transform.localScale = Vector3.one;
				item.transform.localPosition = Vector3.zero;
				go.SetActive(true);
				item.F_InitItemInfo(pair.Value);
				// Selecting the current level here fills the detail area before the grid is laid
				// out.
				if(vipInfo.realLevel == pair.Value.q_level)
				{
					F_SelectVipLevel(item);
				}
			}
			m_Grid.Reposition();
			// For levels above 4, the grid's TweenPosition is enabled to move it, and level 5
			// overrides the target y to 180; other levels keep the tween's own target.
			if(vipInfo.realLevel > 4)
			{
				TweenPosition tween = m_Grid.transform.GetComponent<TweenPosition>();
				if(vipInfo.realLevel == 5)
				{
					tween.to.y = 180;
				}
				tween.enabled = true;
			}
		}
		
		/// <summary>
		/// 选择vip  level
		/// </summary>
		/// <param name='item'>
		/// Item.
		/// </param>
		public void F_SelectVipLevel(VipLevelBtn item)
		{
			// Without this return, reselecting the same button would set it to the selected look
			// and then straight back to normal.
			if (item == m_SelVipBtn)
				return;
			// Passing false shows the selected look on the new button, and passing true restores
			// the normal look on the previous one.
			item.F_SetBgIconActive(false);
			if(m_SelVipBtn != null)
				m_SelVipBtn.F_SetBgIconActive(true);
			m_SelVipBtn = item;
			
			m_VipLevel.text = item.m_VipRec.q_level.ToString();
			//设置称号
			CTitle title = DBMgr.GetInstance().V_TitleConfigDB.F_GetTitleInfo(item.m_VipRec.q_title);
			int what = VipModel.GetStringLineNumber(item.m_VipRec.q_now_level);
			int change = VipModel.GetStringLineNumber(item.m_VipRec.q_next_level);
			// Dragging scrolls the description only when either text has 12 or more lines;
			// otherwise the drag target is cleared.
			if(what >= 12 || change >= 12)
			{
				m_DragScroll.scrollView = m_ScrollView;
			}
			else
			{
				m_DragScroll.scrollView = null;
			}
			// Without a title record, the description and title area is hidden.
			if (title != null)
			{
				m_Desc.text = item.m_VipRec.q_now_level;
				m_RightDesc.text = item.m_VipRec.q_next_level;
				
				Util.CalculateLabelSize(m_Desc,what,5);
				Util.CalculateLabelSize(m_RightDesc,change,5);
				
				m_DescObj.SetActive(true);
				m_TitleIcon.gameObject.SetActive(true);
				m_Title.gameObject.SetActive(true);
				m_Title.text = item.m_VipRec.q_title_desc;
				
				TextureAtlas.GetInstance().F_SetTexture(m_TitleIcon, EM_ResPathStyle.TitleIcon, title.q_icon,null);
			}
			else
			{
				m_DescObj.SetActive(false);
				m_TitleIcon.gameObject.SetActive(false);
				m_Title.gameObject.SetActive(false);
			}
			m_ScrollView.ResetPosition();
		}
		
		//充值按钮
		public void F_OnCharge()
		{
			WinChargeActivity win = UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinChargeActivity) as WinChargeActivity;
			if(win != null)
			{
				win.F_ShowCharge();
			}
			
		}
		
		/// <summary>
		/// 续费
		/// </summary>
		public void F_OnRenew()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinRenew, true, null, true, false, false);
		}
		
		private void OnDestroy()
		{
			TimerHeap.DelTimer(m_TimerId);
		}
		
	}
}
