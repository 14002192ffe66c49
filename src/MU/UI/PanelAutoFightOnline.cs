/*
 * Settings panel for auto-fighting: fight mode, HP and MP thresholds, automatic functions, and the
 * kinds of items to pick up. Start binds three model events that write the stored config into the
 * toggles and sliders, fills the UI once, and then wires the control callbacks, which send each
 * change to the auto-fight view as a packed byte config. m_Init stays true while a model-driven
 * refresh runs and for 500 ms afterwards, so toggle callbacks fired by that refresh do not animate
 * the progress bar. m_inited and m_prePick track the auto-sell toggle, so switching it on triggers
 * one sell-all. Update eases the progress bar toward m_TargetProgress.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI
{
	public class PanelAutoFightOnline : Core.Panel.BaseTabPanel
	{
		[SerializeField]
		private MyUIToggle m_TogPointFight = null;

		[SerializeField]
		private MyUIToggle m_TogRangeFight = null;

		[SerializeField]
		private MyUIToggle m_TogAutoPickUp = null;

		[SerializeField]
		private MyUIToggle m_TogAutoBuyMedic = null;

		[SerializeField]
		private MyUIToggle m_TogAutoSell = null;

		[SerializeField]
		private MyUIToggle m_TogAutoSwallow = null;

		[SerializeField]
		private UISlider m_SliderHP = null;

		[SerializeField]
		private UISlider m_SliderMP = null;

		[SerializeField]
		private UILabel m_LabelHP = null;

		[SerializeField]
		private UILabel m_LabelMP = null;

		[SerializeField]
		private MyUIToggle m_TogPickWhite = null;

		[SerializeField]
		private MyUIToggle m_TogPickBlue = null;

		[SerializeField]
		private MyUIToggle m_TogPickYellow = null;

		[SerializeField]
		private MyUIToggle m_TogPickStone = null;

		[SerializeField]
		private MyUIToggle m_TogPickMedic = null;

		[SerializeField]
		private MyUIToggle m_TogPickGold = null;

		[SerializeField]
		private MyUIToggle m_TogPickJewelry = null;

		[SerializeField]
		private MyUIToggle m_TogPickOther = null;

		[SerializeField]
		private MyUIToggle m_TogAutoTeam = null;

		[SerializeField]
		private MyUIToggle m_TogAutoRevive = null;

		[SerializeField]
		private UIButton m_BtnAutoRevive = null;

		[SerializeField]
		private GameObject m_autoSelEffect = null;

		[SerializeField]
		private UIButton m_BtnAutoSwallow = null;

		[SerializeField]
		private UIScrollView m_scrollView = null;

		[SerializeField]
		private UIProgressBar m_ProgressBar = null;

		private enum ePlayTween
		{
			TWEEN_PICKUP,
			TWEEN_BUYMEDIC,
			TWEEN_SELL,
			TWEEN_TEMPER,
			TWEEN_LOOPFIGHT,
			TWEEN_MAX
		}

		/// <summary>
		/// False until the auto-sell state is first recorded as m_prePick, by F_RefreshUIByConfig or
		/// the first OnAutoFunctionChange.
		/// </summary>
		private bool m_inited;

		/// <summary>
		/// Auto-sell state before the latest change; only a false-to-true transition leads to
		/// F_AutoSellAll.
		/// </summary>
		private bool m_prePick = true;

		/// <summary>
		/// Set by OnAutoFunctionChange; Update clears it once the bar is within 0.01 of the target.
		/// </summary>
		private bool m_bMoveProgress;

		/// <summary>
		/// Bar target chosen per toggle: 0.26 for pick-up, 0.51 for buy-medic, 1 for team, sell and
		/// swallow.
		/// </summary>
		private float m_TargetProgress;

		/// <summary>
		/// Starts true, so toggle changes made before the first refresh timer fires do not animate
		/// the bar.
		/// </summary>
		private bool m_Init = true;

		protected override void Awake()
		{
			base.Awake();
			this.m_inited = false;
		}

		private void Start()
		{
			base.Init(AutoFightMgr.GetInstance().V_Model);
			base.BindModel(EM_AutoFight.RefreshAllUI, new StandardDelegate(this.F_RefreshUIByConfig));
			base.BindModel(EM_AutoFight.RefreshAutoFunction, new StandardDelegate(this.F_RefreshAutoFunction));
			base.BindModel(EM_AutoFight.RefreshAutoPickUp, new StandardDelegate(this.F_RefreshAutoPickUp));
			// The UI is filled before InitEvent registers the handlers, so these first assignments
			// do not reach OnAutoFunctionChange or the other callbacks.
			this.F_RefreshUIByConfig(new object[0]);
			this.InitEvent();
			EventMgr.GetInstance().AddEventHandler(EM_EventType.ShowUIGuide.ToString(), new StandardDelegate(this.OnEventShowUIGuide));
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ShowUIGuide.ToString(), new StandardDelegate(this.OnEventShowUIGuide));
		}

		private void InitEvent()
		{
			EventDelegate.Add(this.m_TogPickWhite.onChange, new EventDelegate.Callback(this.OnAutoPickUpItemChange));
			EventDelegate.Add(this.m_TogPickBlue.onChange, new EventDelegate.Callback(this.OnAutoPickUpItemChange));
			EventDelegate.Add(this.m_TogPickYellow.onChange, new EventDelegate.Callback(this.OnAutoPickUpItemChange));
			EventDelegate.Add(this.m_TogPickStone.onChange, new EventDelegate.Callback(this.OnAutoPickUpItemChange));
			EventDelegate.Add(this.m_TogPickMedic.onChange, new EventDelegate.Callback(this.OnAutoPickUpItemChange));
			EventDelegate.Add(this.m_TogPickGold.onChange, new EventDelegate.Callback(this.OnAutoPickUpItemChange));
			EventDelegate.Add(this.m_TogPickJewelry.onChange, new EventDelegate.Callback(this.OnAutoPickUpItemChange));
			EventDelegate.Add(this.m_TogPickOther.onChange, new EventDelegate.Callback(this.OnAutoPickUpItemChange));
			EventDelegate.Add(this.m_TogPointFight.onChange, new EventDelegate.Callback(this.OnAutoFightTypeChange));
			EventDelegate.Add(this.m_TogRangeFight.onChange, new EventDelegate.Callback(this.OnAutoFightTypeChange));
			EventDelegate.Add(this.m_TogAutoPickUp.onChange, new EventDelegate.Callback(this.OnAutoFunctionChange));
			EventDelegate.Add(this.m_TogAutoBuyMedic.onChange, new EventDelegate.Callback(this.OnAutoFunctionChange));
			// The buy-medic toggle runs two handlers on each change, and the team toggle below
			// does the same with OnAutoTeamChange.
			EventDelegate.Add(this.m_TogAutoBuyMedic.onChange, new EventDelegate.Callback(this.OnClickAutoBuyMedic));
			EventDelegate.Add(this.m_TogAutoSell.onChange, new EventDelegate.Callback(this.OnAutoFunctionChange));
			EventDelegate.Add(this.m_TogAutoTeam.onChange, new EventDelegate.Callback(this.OnAutoFunctionChange));
			EventDelegate.Add(this.m_BtnAutoSwallow.onClick, new EventDelegate.Callback(this.OnAutoSwallowClick));
			EventDelegate.Add(this.m_TogAutoTeam.onChange, new EventDelegate.Callback(this.OnAutoTeamChange));
			EventDelegate.Add(this.m_BtnAutoRevive.onClick, new EventDelegate.Callback(this.OnAutoRevive));
			EventDelegate.Add(this.m_SliderHP.onChange, new EventDelegate.Callback(this.OnHPMPScaleChange));
			EventDelegate.Add(this.m_SliderMP.onChange, new EventDelegate.Callback(this.OnHPMPScaleChange));
			// Drag-finished handlers are assigned rather than added. Values are saved only at drag
			// end, while onChange only updates the labels.
			this.m_SliderHP.onDragFinished = new UIProgressBar.OnDragFinished(this.OnSaveHPMPScaleChange);
			this.m_SliderMP.onDragFinished = new UIProgressBar.OnDragFinished(this.OnSaveHPMPScaleChange);
		}

		private void Update()
		{
			if (this.m_bMoveProgress)
			{
				if (Mathf.Abs(this.m_ProgressBar.value - this.m_TargetProgress) > 0.01f)
				{
					// Exponential easing: each frame covers 3*deltaTime of the remaining gap. At
					// 60 fps from 0 toward 1 the first step is 0.05, and the motion stops once
					// within 0.01.
					this.m_ProgressBar.value = this.m_ProgressBar.value + (this.m_TargetProgress - this.m_ProgressBar.value) * 3f * Time.deltaTime;
				}
				else
				{
					this.m_bMoveProgress = false;
				}
			}
		}

		private void OnClickAutoBuyMedic()
		{
			WinUIGuideView winUIGuideView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinUIGuideView) as WinUIGuideView;
			// The guide step is closed only while the guide window is open on guide 39, the same
			// id that OnEventShowUIGuide scrolls for.
			if (winUIGuideView != null && winUIGuideView.V_GuideId == 39)
			{
				GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.AutoBuyMedicSettingGuide, true);
			}
		}

		private void OnEventShowUIGuide(params object[] args)
		{
			int guideId = (int)args[0];
			if (guideId == 39)
			{
				this.moveToBuyMedicine();
			}
		}

		private void moveToBuyMedicine()
		{
			this.m_scrollView.ResetPosition();
			// Scrolls the buy-medic toggle into view: a toggle at local y -600 gives a move of
			// 600-250 = 350.
			this.m_scrollView.MoveRelative(new Vector3(0f, -this.m_TogAutoBuyMedic.transform.localPosition.y - 250f, 0f));
		}

		private void OnHPMPScaleChange()
		{
			// The 0..1 slider is mapped to a whole percent and kept within 1..99, and the slider
			// is snapped back to match. For example, 0.996 rounds to 100, becomes 99 and sets the
			// slider to 0.99, while 0.004 rounds to 0 and becomes 1.
			int hpRounded = Mathf.RoundToInt(this.m_SliderHP.value * 100f);
			byte hpPercent = (byte)hpRounded;
			if (hpPercent >= 100)
			{
				hpPercent = 99;
				this.m_SliderHP.value = 0.99f;
			}
			else if (hpPercent <= 0)
			{
				hpPercent = 1;
				this.m_SliderHP.value = 0.01f;
			}
			int mpRounded = Mathf.RoundToInt(this.m_SliderMP.value * 100f);
			byte mpPercent = (byte)mpRounded;
			if (mpPercent >= 100)
			{
				mpPercent = 99;
				this.m_SliderMP.value = 0.99f;
			}
			else if (mpPercent <= 0)
			{
				mpPercent = 1;
				this.m_SliderMP.value = 0.01f;
			}
			this.m_LabelHP.text = string.Format("{0}%", hpPercent);
			this.m_LabelMP.text = string.Format("{0}%", mpPercent);
		}

		/// <summary>
		/// Applies the same 1..99 clamp as OnHPMPScaleChange, but sends the result to the
		/// auto-fight view; it runs only when a drag ends.
		/// </summary>
		private void OnSaveHPMPScaleChange()
		{
			int hpRounded = Mathf.RoundToInt(this.m_SliderHP.value * 100f);
			byte hpPercent = (byte)hpRounded;
			if (hpPercent >= 100)
			{
				hpPercent = 99;
				this.m_SliderHP.value = 0.99f;
			}
			else if (hpPercent <= 0)
			{
				hpPercent = 1;
				this.m_SliderHP.value = 0.01f;
			}
			int mpRounded = Mathf.RoundToInt(this.m_SliderMP.value * 100f);
			byte mpPercent = (byte)mpRounded;
			if (mpPercent >= 100)
			{
				mpPercent = 99;
				this.m_SliderMP.value = 0.99f;
			}
			else if (mpPercent <= 0)
			{
				mpPercent = 1;
				this.m_SliderMP.value = 0.01f;
			}
			BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoFightView.F_UpdateHPMPScale(hpPercent, mpPercent);
		}

		private void OnAutoTeamChange()
		{
			// A quick-team request is sent only when the toggle is on, auto-fight is running and
			// the player is the captain, using the level range from Util.
			if (this.m_TogAutoTeam.value && BattleMgr.GetInstance().V_UserModel.V_AutoFightState && TeamMgr.GetInstance().V_Model.F_IsCaptain())
			{
				ReqQuickTeamMessage reqQuickTeamMessage = new ReqQuickTeamMessage();
				reqQuickTeamMessage.type = 1;
				reqQuickTeamMessage.dungeonId = 0;
				reqQuickTeamMessage.minLev = Util.V_MINLEVEL;
				reqQuickTeamMessage.maxLev = Util.V_MAXLEVEL;
				Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(reqQuickTeamMessage);
			}
		}

		private void OnAutoSwallowClick()
		{
			// With the Eudemon function open, the button flips the swallow toggle. Otherwise it
			// forces the toggle off and shows system message 147007, if that entry exists in
			// config.
			if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.Eudemon))
			{
				this.m_TogAutoSwallow.value = !this.m_TogAutoSwallow.value;
				this.OnAutoFunctionChange();
				// Assigned after OnAutoFunctionChange so it overrides any target that method
				// chose.
				this.m_TargetProgress = 1f;
			}
			else
			{
				if (this.m_TogAutoSwallow.value)
				{
					this.m_TogAutoSwallow.value = false;
					this.OnAutoFunctionChange();
				}
				CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(147007);
				if (systemMessageConfig != null)
				{
					UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]
					{
						systemMessageConfig.q_system_message
					}, false, true);
				}
			}
		}

		private void OnAutoRevive()
		{
			// Revive has no direct toggle input: the button flips the toggle and then resends the
			// whole function config.
			this.m_TogAutoRevive.value = !this.m_TogAutoRevive.value;
			this.OnAutoFunctionChange();
		}

		private void OnAutoFunctionChange()
		{
			// The bar animates only for a change the user made, identified by comparing instance
			// IDs with MyUIToggle.current. If no listed toggle matches, the bar still moves toward
			// the previous target.
			if (MyUIToggle.current != null && !this.m_Init)
			{
				if (MyUIToggle.current.GetInstanceID() == this.m_TogAutoPickUp.GetInstanceID())
				{
					this.m_TargetProgress = 0.26f;
				}
				else if (MyUIToggle.current.GetInstanceID() == this.m_TogAutoTeam.GetInstanceID())
				{
					this.m_TargetProgress = 1f;
				}
				else if (MyUIToggle.current.GetInstanceID() == this.m_TogAutoBuyMedic.GetInstanceID())
				{
					this.m_TargetProgress = 0.51f;
				}
				else if (MyUIToggle.current.GetInstanceID() == this.m_TogAutoSell.GetInstanceID())
				{
					this.m_TargetProgress = 1f;
				}
				this.m_bMoveProgress = true;
			}
			// The whole function set is rebuilt from the toggles on every call; temper and loop
			// fight are always sent as false.
			AutoFunctionConfig autoFunctionConfig = new AutoFunctionConfig();
			autoFunctionConfig.m_AutoPickUp = this.m_TogAutoPickUp.value;
			autoFunctionConfig.m_AutoSell = this.m_TogAutoSell.value;
			autoFunctionConfig.m_AutoBuyMedic = this.m_TogAutoBuyMedic.value;
			autoFunctionConfig.m_AutoTemper = false;
			autoFunctionConfig.m_AutoLoopFight = false;
			autoFunctionConfig.m_AutoTeam = this.m_TogAutoTeam.value;
			autoFunctionConfig.m_AutoSwallow = this.m_TogAutoSwallow.value;
			autoFunctionConfig.m_AutoRevive = this.m_TogAutoRevive.value;
			BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoFightView.F_UpdateFunctionConfig(autoFunctionConfig.F_ToByte());
			// On a first call with no earlier refresh, the current sell state is recorded as the
			// previous one, so that call cannot trigger a sell-all.
			if (!this.m_inited)
			{
				this.m_inited = true;
				this.m_prePick = this.m_TogAutoSell.value;
			}
			// Auto-sell being on hides the highlight effect, and only an off-to-on change sells
			// everything once.
			if (autoFunctionConfig.m_AutoSell)
			{
				this.m_autoSelEffect.SetActive(false);
				if (!this.m_prePick)
				{
					this.m_prePick = true;
					BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoFightView.F_AutoSellAll();
				}
			}
			this.m_prePick = this.m_TogAutoSell.value;
		}

		private void OnAutoPickUpItemChange()
		{
			AutoPickUpConfig autoPickUpConfig = new AutoPickUpConfig();
			autoPickUpConfig.m_PickWhite = this.m_TogPickWhite.value;
			autoPickUpConfig.m_PickBlue = this.m_TogPickBlue.value;
			autoPickUpConfig.m_PickYellow = this.m_TogPickYellow.value;
			autoPickUpConfig.m_PickStone = this.m_TogPickStone.value;
			autoPickUpConfig.m_PickMedic = this.m_TogPickMedic.value;
			autoPickUpConfig.m_PickGold = this.m_TogPickGold.value;
			autoPickUpConfig.m_PickJewelry = this.m_TogPickJewelry.value;
			autoPickUpConfig.m_PickOther = this.m_TogPickOther.value;
			BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoFightView.F_UpdatePickUpConfig(autoPickUpConfig.F_ToByte());
		}

		private void OnAutoFightTypeChange()
		{
			// Range is used whenever point is off; both toggles call this, so it runs once for
			// each toggle change.
			AUTOFIGHT_TYPE pATType = this.m_TogPointFight.value ? AUTOFIGHT_TYPE.TYPE_POINT : AUTOFIGHT_TYPE.TYPE_RANGE;
			BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoFightView.F_UpdateAutoFightType(pATType);
		}

		public void F_RefreshAutoFunction(params object[] pParams)
		{
			AutoFunctionConfig v_FunctionConfig = AutoFightMgr.GetInstance().V_Model.V_FunctionConfig;
			// Clearing current makes OnAutoFunctionChange skip the animation for the assignments
			// below, whatever the value of m_Init.
			MyUIToggle.current = null;
			if (v_FunctionConfig != null)
			{
				this.m_Init = true;
				this.m_TogAutoPickUp.value = v_FunctionConfig.m_AutoPickUp;
				this.m_TogAutoSell.value = v_FunctionConfig.m_AutoSell;
				this.m_TogAutoBuyMedic.value = v_FunctionConfig.m_AutoBuyMedic;
				this.m_TogAutoTeam.value = v_FunctionConfig.m_AutoTeam;
				this.m_TogAutoSwallow.value = v_FunctionConfig.m_AutoSwallow;
				this.m_TogAutoRevive.value = v_FunctionConfig.m_AutoRevive;
				// m_Init is cleared 500 ms later, after callbacks triggered by these assignments
				// have run.
				TimerHeap.AddTimer(500u, 0, delegate
				{
					this.m_Init = false;
				}, 0);
			}
		}

		public void F_RefreshAutoPickUp(params object[] pParams)
		{
			AutoPickUpConfig v_PickUpConfig = AutoFightMgr.GetInstance().V_Model.V_PickUpConfig;
			// Only current is cleared here, because the pick-up handler never animates the bar.
			MyUIToggle.current = null;
			if (v_PickUpConfig != null)
			{
				this.m_TogPickWhite.value = v_PickUpConfig.m_PickWhite;
				this.m_TogPickBlue.value = v_PickUpConfig.m_PickBlue;
				this.m_TogPickYellow.value = v_PickUpConfig.m_PickYellow;
				this.m_TogPickStone.value = v_PickUpConfig.m_PickStone;
				this.m_TogPickMedic.value = v_PickUpConfig.m_PickMedic;
				this.m_TogPickGold.value = v_PickUpConfig.m_PickGold;
				this.m_TogPickJewelry.value = v_PickUpConfig.m_PickJewelry;
				this.m_TogPickOther.value = v_PickUpConfig.m_PickOther;
			}
		}

		public void F_RefreshUIByConfig(params object[] pParams)
		{
			AutoFightModel v_Model = AutoFightMgr.GetInstance().V_Model;
			if (v_Model != null)
			{
				this.m_Init = true;
				this.m_TogPointFight.value = (v_Model.V_FightType == AUTOFIGHT_TYPE.TYPE_POINT);
				this.m_TogRangeFight.value = (v_Model.V_FightType == AUTOFIGHT_TYPE.TYPE_RANGE);
				// Model scales are whole percents, so 30 becomes a slider value of 0.3. The labels
				// show the model values as stored, without the 1..99 clamp.
				float hpSliderValue = v_Model.V_HPScale / 100f;
				float mpSliderValue = v_Model.V_MPScale / 100f;
				this.m_SliderHP.value = hpSliderValue;
				this.m_SliderMP.value = mpSliderValue;
				this.m_LabelHP.text = string.Format("{0}%", v_Model.V_HPScale);
				this.m_LabelMP.text = string.Format("{0}%", v_Model.V_MPScale);
				this.m_TogAutoPickUp.Set(v_Model.V_FunctionConfig.m_AutoPickUp);
				this.m_TogAutoSell.Set(v_Model.V_FunctionConfig.m_AutoSell);
				// Recording the restored sell state here means the first user change is compared
				// against it, so restoring an enabled auto-sell does not trigger a sell-all.
				this.m_prePick = v_Model.V_FunctionConfig.m_AutoSell;
				this.m_inited = true;
				this.m_TogAutoBuyMedic.Set(v_Model.V_FunctionConfig.m_AutoBuyMedic);
				this.m_TogAutoTeam.Set(v_Model.V_FunctionConfig.m_AutoTeam);
				this.m_TogAutoSwallow.Set(v_Model.V_FunctionConfig.m_AutoSwallow);
				this.m_TogAutoRevive.Set(v_Model.V_FunctionConfig.m_AutoRevive);
				this.m_TogPickWhite.value = v_Model.V_PickUpConfig.m_PickWhite;
				this.m_TogPickBlue.value = v_Model.V_PickUpConfig.m_PickBlue;
				this.m_TogPickYellow.value = v_Model.V_PickUpConfig.m_PickYellow;
				this.m_TogPickStone.value = v_Model.V_PickUpConfig.m_PickStone;
				this.m_TogPickMedic.value = v_Model.V_PickUpConfig.m_PickMedic;
				this.m_TogPickGold.value = v_Model.V_PickUpConfig.m_PickGold;
				this.m_TogPickJewelry.value = v_Model.V_PickUpConfig.m_PickJewelry;
				this.m_TogPickOther.value = v_Model.V_PickUpConfig.m_PickOther;
				TimerHeap.AddTimer(500u, 0, delegate
				{
					this.m_Init = false;
				}, 0);
			}
			// When the system settings window has asked for an auto-sell check, its one-shot flag
			// is cleared. The highlight is shown if auto-sell is off, and the list scrolls to the
			// sell toggle using the same offset as moveToBuyMedicine.
			WinSystemSet winSystemSet = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSystemSet) as WinSystemSet;
			if (winSystemSet != null && winSystemSet.V_CheckAutoSell)
			{
				winSystemSet.V_CheckAutoSell = false;
				if (!this.m_TogAutoSell.value)
				{
					this.m_autoSelEffect.SetActive(true);
				}
				this.m_scrollView.ResetPosition();
				this.m_scrollView.MoveRelative(new Vector3(0f, -this.m_TogAutoSell.transform.localPosition.y - 250f, 0f));
			}
		}
	}
}
