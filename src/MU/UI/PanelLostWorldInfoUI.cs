/*
 * Shows the dungeon side panel with an energy bar, a buff countdown and a switch between dungeon
 * info and team tabs. Start wires the buttons, registers model and event handlers and builds two
 * slider effects. Outside callers push energy through F_RefreshEnergyValue. At zero energy this
 * shows a talk bubble and starts a countdown that ends by opening the death window, while a
 * separate timer counts down the buff end time. The timer ids m_TimerId and m_LbDisappearTimerId
 * are shared by these paths, and each path deletes the old timer before replacing or clearing it.
 */
using Core.Panel;
using Core.Timer;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace MU.UI
{
	public class PanelLostWorldInfoUI : BaseTabPanel
	{
		[SerializeField]
		private UIButton m_BtnDungeonInfor;
		[SerializeField]
		private UIButton m_BtnTeam;
		[SerializeField]
		private GameObject m_GoNodeTeam;
		[SerializeField]
		private GameObject m_GoNodeDungeonInfo;
		[SerializeField]
		private UILabel m_LblDungeonInfor;
		[SerializeField]
		private UILabel m_EnergyLb;
		[SerializeField]
		private UISlider m_EnergySlider;
		[SerializeField]
		private UISlider m_BlackSlider;
		[SerializeField]
		private UILabel m_TotemCountDownLb;
		[SerializeField]
		private UISprite m_TalkBg;
		[SerializeField]
		private UILabel m_TalkText;
		[SerializeField]
		private UILabel m_TimeLab;
		[SerializeField]
		private GameObject m_SliderEffPrefab;
		[SerializeField]
		private GameObject m_SliderEffPrefab1;
		[SerializeField]
		private GameObject m_AddTimeSuccessEff;
		private uint m_TimerId;
		/// <summary>
		/// Default cap used for the energy ratio when Awake finds no oblivion config entry 4.
		/// </summary>
		private int m_MaxEnergyNum = 100;
		private uint m_LbDisappearTimerId;
		private int m_RemainTime;
		private int m_TotemTime;
		private GameObject m_SliderEffGo;
		private GameObject m_SliderEffGo1;
		private UISprite[] m_Sprites;
		/// <summary>
		/// Window types passed to F_IsOtherWinOpen in Update to decide when the slider effect is
		/// hidden.
		/// </summary>
		private List<int> m_UIFilterList = new List<int>
		{
			160,
			119
		};
		/// <summary>
		/// True while team applications are pending; it makes the team button open the application
		/// window instead of switching tabs.
		/// </summary>
		private bool showapplyicon;
		/// <summary>
		/// Reads the energy cap in Awake so that it is set before any F_RefreshEnergyValue call.
		/// </summary>
		protected override void Awake()
		{
			COblivion cOblivion = DBMgr.GetInstance().V_DungeonConfigDB.F_GetOblivionData(4);
			if (cOblivion != null)
			{
				this.m_MaxEnergyNum = cOblivion.q_int_value;
			}
		}
		private void Start()
		{
			EventDelegate.Add(this.m_BtnTeam.onClick, new EventDelegate.Callback(this.OnClickBtnTeam));
			EventDelegate.Add(this.m_BtnDungeonInfor.onClick, new EventDelegate.Callback(this.OnClickBtnDungeonInfor));
			this.Init(TeamMgr.GetInstance().V_Model);
			this.BindModel(EM_Team.RefreshTeamApplyView, new Core.MVC.Notifier.StandardDelegate(this.RefreshTeamApply));
			EventMgr.GetInstance().AddEventHandler(EM_DungeonEventType.RefreshLostWorldBuff.ToString(), new Core.MVC.Notifier.StandardDelegate(this.RefreshTotemTimer));
			EventMgr.GetInstance().AddEventHandler(EM_DungeonEventType.AddTimeSuccess.ToString(), new Core.MVC.Notifier.StandardDelegate(this.OnAddTimeSuccess));
			// Called once by hand so the countdown reflects the current buff end time without
			// waiting for the first event.
			this.RefreshTotemTimer(new object[0]);
			if (this.m_SliderEffGo == null)
			{
				this.m_SliderEffGo = UnityEngine.Object.Instantiate<GameObject>(this.m_SliderEffPrefab);
				// The effect is parented to the slider's foreground widget, so it moves with the
				// filled part of the bar.
				this.m_SliderEffGo.transform.parent = this.m_EnergySlider.foregroundWidget.transform;
				this.m_SliderEffGo.transform.localPosition = new Vector3(465.9f, -126.3f, 0f);
				this.m_SliderEffGo.transform.localScale = new Vector3(360f, 360f, 1f);
			}
			if (this.m_SliderEffGo1 == null)
			{
				this.m_SliderEffGo1 = UnityEngine.Object.Instantiate<GameObject>(this.m_SliderEffPrefab1);
				this.m_SliderEffGo1.transform.parent = this.m_EnergySlider.transform;
				this.m_SliderEffGo1.transform.localPosition = Vector3.zero;
				this.m_SliderEffGo1.transform.localScale = Vector3.one;
				this.m_Sprites = this.m_SliderEffGo1.transform.GetChild(0).GetComponentsInChildren<UISprite>();
			}
		}
		/// <summary>
		/// Removes the same handlers that Start added so events stop reaching a destroyed panel,
		/// then deletes both timers and resets their ids.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			EventMgr.GetInstance().RemoveEventHandler(EM_DungeonEventType.RefreshLostWorldBuff.ToString(), new Core.MVC.Notifier.StandardDelegate(this.RefreshTotemTimer));
			EventMgr.GetInstance().RemoveEventHandler(EM_DungeonEventType.AddTimeSuccess.ToString(), new Core.MVC.Notifier.StandardDelegate(this.OnAddTimeSuccess));
			if (this.m_TimerId != 0u)
			{
				TimerHeap.DelTimer(this.m_TimerId);
				this.m_TimerId = 0u;
			}
			if (this.m_LbDisappearTimerId != 0u)
			{
				TimerHeap.DelTimer(this.m_LbDisappearTimerId);
				this.m_LbDisappearTimerId = 0u;
			}
		}
		private void Update()
		{
			if (this.m_SliderEffGo != null)
			{
				// Checked every frame, so the effect reappears as soon as the filtered windows
				// close.
				bool otherWinOpen = UIManager.GetInstance().F_IsOtherWinOpen(this.m_UIFilterList);
				this.m_SliderEffGo.SetActive(!otherWinOpen);
			}
		}
		/// <summary>
		/// Toggles the red dot on the team button and stores the same state in showapplyicon for
		/// OnClickBtnTeam.
		/// </summary>
		private void RefreshTeamApply(params object[] args)
		{
			int count = TeamMgr.GetInstance().V_Model.V_DicTeamApplyPlayer.Count;
			if (this.m_BtnTeam.transform.FindChild("Sprite") != null)
			{
				this.m_BtnTeam.transform.FindChild("Sprite").gameObject.SetActive(count > 0);
			}
			this.showapplyicon = (count > 0);
		}
		private void OnClickBtnTeam()
		{
			if (this.showapplyicon)
			{
				// The callback fills the application window with the current applicant dictionary
				// once the window is available.
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeamApply, false, delegate(BaseWindow view)
				{
					WinTeamApply winTeamApply = view as WinTeamApply;
					if (winTeamApply != null)
					{
						winTeamApply.F_RefreshApplyPlayerList(new object[]
						{
							TeamMgr.GetInstance().V_Model.V_DicTeamApplyPlayer
						});
					}
				}, true, false, false);
				// Clears the badge on the first click, so the next click falls through to the tab
				// switch until RefreshTeamApply sets it again.
				this.showapplyicon = false;
				if (this.m_BtnTeam.transform.FindChild("Sprite") != null)
				{
					this.m_BtnTeam.transform.FindChild("Sprite").gameObject.SetActive(false);
				}
			}
			else
			{
				// A click on an already active team tab opens the full team window; a click on an
				// inactive one only switches tabs.
				if (this.m_GoNodeTeam.activeSelf)
				{
					UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeam, false, delegate(BaseWindow baseWin)
					{
						WinTeam winTeam = baseWin as WinTeam;
						// With members present the window shows the own team tab, otherwise the
						// pre-team view.
						if (TeamMgr.GetInstance().V_Model.V_TeamMember.Count > 0)
						{
							winTeam.F_ShowMyTeamTab(true);
						}
						else
						{
							winTeam.ShowPreTeam();
						}
					}, true, false, false);
				}
				this.m_GoNodeDungeonInfo.SetActive(false);
				this.m_GoNodeTeam.SetActive(true);
				UIToggle componentInChildren = this.m_BtnTeam.GetComponentInChildren<UIToggle>();
				if (componentInChildren != null)
				{
					componentInChildren.value = true;
				}
			}
		}
		private void OnClickBtnDungeonInfor()
		{
			this.m_GoNodeDungeonInfo.SetActive(true);
			this.m_GoNodeTeam.SetActive(false);
			UIToggle componentInChildren = this.m_BtnDungeonInfor.GetComponentInChildren<UIToggle>();
			if (componentInChildren != null)
			{
				componentInChildren.value = true;
			}
		}
		private void OnAddTimeSuccess(params object[] args)
		{
			CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(276012);
			if (systemMessageConfig != null)
			{
				string messageContent = systemMessageConfig.q_system_message;
				// Fills the [#s1] placeholder of message 276012 with the energy cap.
				messageContent = messageContent.Replace("[#s1]", this.m_MaxEnergyNum.ToString());
				UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]
				{
					messageContent
				}, false, true);
			}
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_AddTimeSuccessEff);
			gameObject.transform.parent = this.m_EnergySlider.transform.parent;
			gameObject.transform.localPosition = new Vector3(523.2f, -107.2f, 0f);
			gameObject.transform.localScale = Vector3.one;
			gameObject.gameObject.SetActive(true);
			// The effect copy removes itself after four seconds, so nothing needs to track it.
			UnityEngine.Object.Destroy(gameObject, 4f);
		}
		public void F_RefreshEnergyValue(int v)
		{
			// Float division gives the fill ratio, and the black bar gets the rest; for example v
			// = 25 with cap 100 gives 0.25 and 0.75.
			float value = v / (float)this.m_MaxEnergyNum;
			this.m_EnergySlider.value = value;
			this.m_BlackSlider.value = 1f - value;
			this.m_EnergyLb.text = v.ToString();
			if (v <= 0)
			{
				if (this.m_TalkText != null && this.m_TalkBg != null)
				{
					this.m_TalkText.text = Localization.Get("design_oblivion_desc19");
					// Sizes the bubble from the label's measured size plus fixed padding of 35 by
					// 50.
					this.m_TalkBg.width = this.m_TalkText.width + 35;
					this.m_TalkBg.height = this.m_TalkText.height + 50;
					Vector3 localPosition = this.m_TalkText.transform.localPosition;
					this.m_TimeLab.transform.localPosition = new Vector3(localPosition.x + this.m_TalkText.width / 2, localPosition.y - this.m_TalkText.height, this.m_TimeLab.transform.localPosition.y);
					COblivion cOblivion = DBMgr.GetInstance().V_DungeonConfigDB.F_GetOblivionData(6);
					// The countdown length comes from oblivion config entry 6 and is counted down
					// by EnergyTimer.
					this.m_RemainTime = cOblivion.q_int_value;
					this.F_SetDialogObjActive(true, true);
					// Any running countdown is deleted first, so a repeated zero value restarts
					// the count instead of stacking timers.
					if (this.m_LbDisappearTimerId != 0u)
					{
						TimerHeap.DelTimer(this.m_LbDisappearTimerId);
						this.m_LbDisappearTimerId = 0u;
					}
					this.m_LbDisappearTimerId = TimerHeap.AddTimer(0u, 1000, new Action(this.EnergyTimer), 0);
				}
			}
			else
			{
				// When energy becomes positive again the countdown stops, the bubble hides and any
				// open death window is closed.
				if (this.m_LbDisappearTimerId != 0u)
				{
					TimerHeap.DelTimer(this.m_LbDisappearTimerId);
					this.m_LbDisappearTimerId = 0u;
				}
				this.F_SetDialogObjActive(false, false);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinLostWorldDie);
			}
		}
		private void EnergyTimer()
		{
			// Unity's overloaded null check catches a panel destroyed while its timer is still
			// firing.
			if (this == null || base.gameObject == null)
			{
				return;
			}
			// One unit per tick; with m_RemainTime 10 the label shows 9 down to 1, and the tenth
			// tick opens the death window.
			this.m_RemainTime--;
			if (this.m_RemainTime <= 0)
			{
				if (this.m_LbDisappearTimerId != 0u)
				{
					TimerHeap.DelTimer(this.m_LbDisappearTimerId);
					this.m_LbDisappearTimerId = 0u;
				}
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinLostWorldDie, true, null, true, false, false);
			}
			else
			{
				if (this.m_TimeLab != null)
				{
					this.m_TimeLab.text = this.m_RemainTime.ToString();
				}
			}
		}
		private void RefreshTotemTimer(params object[] args)
		{
			long vOblivionBuffEndTime = DungeonMgr.GetInstance().V_Model.V_OblivionBuffEndTime;
			// Converts the millisecond end time to seconds and subtracts server time. For example
			// 1000500000 ms gives 1000500, and with a server time of 1000440 that leaves 60 ticks.
			this.m_TotemTime = (int)(vOblivionBuffEndTime / 1000L) - BattleMgr.V_ServerTime;
			// The old timer is deleted so each buff refresh leaves only one countdown running.
			if (this.m_TimerId != 0u)
			{
				TimerHeap.DelTimer(this.m_TimerId);
			}
			this.m_TimerId = TimerHeap.AddTimer(0u, 1000, new Action(this.TotemTimer), 0);
		}
		private void TotemTimer()
		{
			if (this == null || base.gameObject == null)
			{
				return;
			}
			this.m_TotemTime--;
			// When the count runs out, the timer stops and the countdown's parent object is
			// hidden.
			if (this.m_TotemTime <= 0)
			{
				if (this.m_TimerId != 0u)
				{
					TimerHeap.DelTimer(this.m_TimerId);
				}
				this.m_TimerId = 0u;
				if (this.m_TotemCountDownLb != null && this.m_TotemCountDownLb.transform.parent.gameObject != null)
				{
					this.m_TotemCountDownLb.transform.parent.gameObject.SetActive(false);
				}
			}
			else
			{
				if (this.m_TotemCountDownLb != null && this.m_TotemCountDownLb.transform.parent.gameObject != null)
				{
					// Re-shows the parent hidden by an earlier expiry when a new buff restarts the
					// count.
					if (!this.m_TotemCountDownLb.transform.parent.gameObject.activeSelf)
					{
						this.m_TotemCountDownLb.transform.parent.gameObject.SetActive(true);
					}
					this.m_TotemCountDownLb.text = Util.F_Time2CNString(this.m_TotemTime);
				}
			}
		}
		private void OnDialogTimer()
		{
			this.F_SetDialogObjActive(false, false);
			if (this.m_LbDisappearTimerId != 0u)
			{
				TimerHeap.DelTimer(this.m_LbDisappearTimerId);
				this.m_LbDisappearTimerId = 0u;
			}
		}
		/// <summary>
		/// b controls the bubble text and background, and b1 controls the countdown label on its
		/// own.
		/// </summary>
		private void F_SetDialogObjActive(bool b, bool b1)
		{
			if (this.m_TalkText != null)
			{
				this.m_TalkText.gameObject.SetActive(b);
			}
			if (this.m_TalkBg != null)
			{
				this.m_TalkBg.gameObject.SetActive(b);
			}
			if (this.m_TimeLab != null)
			{
				this.m_TimeLab.gameObject.SetActive(b1);
			}
		}
	}
}
