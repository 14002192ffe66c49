/*
 * Drives the shake-tree activity tab: it shows the remaining time, the shakes left, the reward
 * slots for the player's world range, and a scrolling feed of other players' wins. Start binds
 * four model events from QixiActivityMgr, wires the buttons and starts two repeating timers. One
 * timer refreshes the countdown and the other polls the server for new shake notices. A shake
 * request sends a reward id back through the ShakeTreeRewardBack event, which shows a reward tip
 * and spawns drop effects on the matching slot. A third timer runs only while those effects exist
 * and destroys each one once its animation has played through.
 */
using System;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using Scence.Battle;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// Timer fields hold TimerHeap ids, and 0 means no timer is running, which the OnDestroy and
	/// F_CheckAnimatorPlay checks rely on.
	/// </summary>
	public class PanelShakeTree : BaseTabPanel
	{
		[SerializeField]
		private UIButton m_BtnHowToPlay;

		[SerializeField]
		private UILabel m_RemainTimeTxt;

		[SerializeField]
		private ScrollItemList m_ScrollItemList;

		[SerializeField]
		private UIButton m_BtnAddCount;

		[SerializeField]
		private UIButton m_BtnShaking;

		[SerializeField]
		private ShakeTreeRewardItem[] m_Rewards;

		[SerializeField]
		private UILabel m_RemainShakeCount;

		[SerializeField]
		private GameObject m_DropDownEffect;

		[SerializeField]
		private GameObject m_BigRewardDropEffect;

		[SerializeField]
		private GameObject m_RewardDropEffect;

		[SerializeField]
		private GameObject m_RemainCountNode;

		/// <summary>
		/// Holds the formatted notice strings, oldest first and newest last, trimmed to
		/// m_maxRecordNum by F_UpdateRecords.
		/// </summary>
		private List<string> m_RecordList = new List<string>();

		/// <summary>
		/// Start replaces this default with global config entry 1432.
		/// </summary>
		private int m_maxRecordNum = 25;

		private uint m_UpdateRemainTimer;

		private uint m_LoopReqNoticeTmer;

		private uint m_CheckEffectTimer;

		/// <summary>
		/// Maps each spawned effect's Animator to the instantiated root object, so the finish check
		/// can read the animation state and destroy the whole effect.
		/// </summary>
		private Dictionary<Animator, GameObject> m_TempEffect = new Dictionary<Animator, GameObject>();

		protected override void Awake()
		{
			// Runs at creation, before Start, so the panel data request is already on its way when
			// the model events get bound.
			QixiActivityMgr.F_GetInstance().V_Net.F_ReqQixiShakingPanelMessage();
		}

		private void OnDisable()
		{
			// Clears the spawned effects when the tab is hidden, destroying both the Animator
			// component and its root object. The check timer then finds the dictionary empty and
			// stops itself.
			this.m_DropDownEffect.SetActive(false);
			foreach (KeyValuePair<Animator, GameObject> keyValuePair in this.m_TempEffect)
			{
				UnityEngine.Object.Destroy(keyValuePair.Key);
				UnityEngine.Object.Destroy(keyValuePair.Value);
			}
			this.m_TempEffect.Clear();
		}

		protected override void OnDestroy()
		{
			// Removes the two timers and the four event bindings that Start added.
			if (this.m_UpdateRemainTimer > 0U)
			{
				TimerHeap.DelTimer(this.m_UpdateRemainTimer);
				this.m_UpdateRemainTimer = 0U;
			}
			if (this.m_LoopReqNoticeTmer > 0U)
			{
				TimerHeap.DelTimer(this.m_LoopReqNoticeTmer);
				this.m_LoopReqNoticeTmer = 0U;
			}
			base.UnBindModel(EM_QixiActivityEvent.QixiShakeTreeRecordChanged, new StandardDelegate(this.F_UpdateRecords));
			base.UnBindModel(EM_QixiActivityEvent.QixiShakingTreeActivityInfo, new StandardDelegate(this.F_UpdateActivity));
			base.UnBindModel(EM_QixiActivityEvent.QixiShakingTreeLeftTimesChanged, new StandardDelegate(this.F_UpdateLeftTimes));
			base.UnBindModel(EM_QixiActivityEvent.ShakeTreeRewardBack, new StandardDelegate(this.F_OnShakeTreeRewardBack));
			base.OnDestroy();
		}

		protected void Start()
		{
			base.Init(QixiActivityMgr.F_GetInstance().V_Model);
			// The global config is read before any records are added, so the size limit is in
			// place when F_UpdateRecords first trims the list.
			this.m_maxRecordNum = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1432).q_int_value;
			base.BindModel(EM_QixiActivityEvent.QixiShakeTreeRecordChanged, new StandardDelegate(this.F_UpdateRecords));
			base.BindModel(EM_QixiActivityEvent.QixiShakingTreeActivityInfo, new StandardDelegate(this.F_UpdateActivity));
			base.BindModel(EM_QixiActivityEvent.QixiShakingTreeLeftTimesChanged, new StandardDelegate(this.F_UpdateLeftTimes));
			base.BindModel(EM_QixiActivityEvent.ShakeTreeRewardBack, new StandardDelegate(this.F_OnShakeTreeRewardBack));
			EventDelegate.Add(this.m_BtnHowToPlay.onClick, new EventDelegate.Callback(this.F_OnClickHowToPlay));
			EventDelegate.Add(this.m_BtnAddCount.onClick, new EventDelegate.Callback(this.F_OnAddCount));
			EventDelegate.Add(this.m_BtnShaking.onClick, new EventDelegate.Callback(this.F_OnClickShakeTree));
			this.m_UpdateRemainTimer = TimerHeap.AddTimer(0U, 1000, new Action(this.F_UpdateReTimemainTime), 0);
			// The poll interval comes from global config 1434 in milliseconds and is clamped to at
			// least 1000, so a configured 500 becomes 1000.
			int pollInterval = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1434).q_int_value;
			if (pollInterval < 1000)
			{
				pollInterval = 1000;
			}
			this.m_LoopReqNoticeTmer = TimerHeap.AddTimer(0U, pollInterval, new Action(this.F_LoopReqShakeTreeRecord), 0);
			// Sends one request right away rather than waiting for the poll timer.
			this.F_LoopReqShakeTreeRecord();
			// Fills the shake counter and reward slots from whatever the model already holds.
			this.F_UpdateActivity(new object[0]);
			this.m_ScrollItemList.F_Init();
			// The scroll list is set up and given its load callback before the first
			// F_UpdateRecords call, because that call asks the list to rebuild its items through
			// OnInitItem.
			this.m_ScrollItemList.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(this.OnInitItem));
			// Seeds the feed with the notices the model already stores.
			this.F_UpdateRecords(QixiActivityMgr.F_GetInstance().V_Model.F_GetShakeTreeRecords().ToArray());
		}

		private void F_OnClickHowToPlay()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinAlertRuleDesc, true, delegate(BaseWindow v)
			{
				WinAlertRuleDesc winAlertRuleDesc = v as WinAlertRuleDesc;
				if (winAlertRuleDesc)
				{
					winAlertRuleDesc.F_SetContent(Localization.Get("design_qixi_shaketree_desc"));
				}
			}, true, false, false);
		}

		/// <summary>
		/// Runs every second from the timer. It checks for a destroyed component before touching
		/// the label. Once the tree activity has ended, the label stops updating and keeps its last
		/// text.
		/// </summary>
		private void F_UpdateReTimemainTime()
		{
			if (this != null && base.gameObject != null && this.m_RemainTimeTxt != null && QixiActivityMgr.F_GetInstance().V_Model.F_CheckIsInTreeActivity())
			{
				this.m_RemainTimeTxt.text = Util.F_CaculateRemainTime(QixiActivityMgr.F_GetInstance().V_Model.V_ShakeCloseTime);
			}
		}

		private void F_LoopReqShakeTreeRecord()
		{
			QixiActivityMgr.F_GetInstance().V_Net.F_ReqQixiShakeNoticeMessage();
		}

		/// <summary>
		/// Handles the activity info event. It refreshes the shake counter and then fills the
		/// reward slots in order. Slots past the end of the award list are hidden, so 8 slots and 6
		/// awards leave slots 6 and 7 cleared.
		/// </summary>
		private void F_UpdateActivity(params object[] pArgs)
		{
			this.F_UpdateLeftTimes(new object[0]);
			List<CTreeAwards> list = DBMgr.GetInstance().V_ActivityConfigDB.F_GetTreeAwardsByWorldRange(QixiActivityMgr.F_GetInstance().V_Model.V_ShakeWorldRange);
			for (int i = 0; i < this.m_Rewards.Length; i++)
			{
				if (i < list.Count)
				{
					this.m_Rewards[i].UpdateData(list[i]);
				}
				else
				{
					this.m_Rewards[i].F_Clear();
				}
			}
		}

		private void F_UpdateLeftTimes(params object[] pArgs)
		{
			int v_ShakeLeftTimes = QixiActivityMgr.F_GetInstance().V_Model.V_ShakeLeftTimes;
			int v_ShakeMaxTimes = QixiActivityMgr.F_GetInstance().V_Model.V_ShakeMaxTimes;
			// A zero or negative count is wrapped in an NGUI color tag, so 0 left of 5 shows as
			// "[ff0000]0[-]/5".
			this.m_RemainShakeCount.text = string.Format((v_ShakeLeftTimes <= 0) ? "[ff0000]{0}[-]/{1}" : "{0}/{1}", v_ShakeLeftTimes, v_ShakeMaxTimes);
			UISprite component = this.m_RemainCountNode.transform.FindChild("Sprite").GetComponent<UISprite>();
			// Sizes the background sprite to the add button's sprite width plus the count label's
			// width plus 10. The caption is then placed that width plus 5 to the left of the
			// sprite.
			component.width = this.m_BtnAddCount.GetComponentInChildren<UISprite>().width + this.m_RemainShakeCount.width + 10;
			this.m_RemainCountNode.transform.FindChild("txt_label").localPosition = component.transform.localPosition - new Vector3(component.width + 5, 0f);
			// The red mark on the shake button shows only while at least one shake is left.
			this.m_BtnShaking.transform.FindChild("red_mark").gameObject.SetActive(QixiActivityMgr.F_GetInstance().V_Model.V_ShakeLeftTimes > 0);
		}

		private void F_OnShakeTreeRewardBack(params object[] pArgs)
		{
			// Starts the 2-second effect check only if it isn't already running.
			// F_CheckAnimatorPlay stops it again once all effects are gone.
			if (this.m_CheckEffectTimer == 0U)
			{
				this.m_CheckEffectTimer = TimerHeap.AddTimer(0U, 2000, new Action(this.F_CheckAnimatorPlay), 0);
			}
			// A missing or non-int first argument becomes award id 0. pArgs must still hold at
			// least one element.
			int awardId = (!(pArgs[0] is int)) ? 0 : ((int)pArgs[0]);
			this.FlyShakeTreeReward(awardId);
			// The rare check comes first because F_EqualsRewardId also matches a rare slot. The
			// loop stops at the first slot that matches, so at most one effect is spawned per
			// reward.
			for (int i = 0; i < this.m_Rewards.Length; i++)
			{
				ShakeTreeRewardItem shakeTreeRewardItem = this.m_Rewards[i];
				if (shakeTreeRewardItem.F_EqualsBigRewardId(awardId))
				{
					// Turning the drop-down effect off and on again restarts it even when it is
					// already playing.
					this.m_DropDownEffect.SetActive(false);
					this.m_DropDownEffect.SetActive(true);
					GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_BigRewardDropEffect);
					gameObject.transform.parent = shakeTreeRewardItem.transform;
					gameObject.transform.localScale = Vector3.one;
					gameObject.transform.localPosition = Vector3.one;
					gameObject.SetActive(true);
					Animator componentInChildren = gameObject.GetComponentInChildren<Animator>();
					this.m_TempEffect.Add(componentInChildren, gameObject);
					break;
				}
				if (shakeTreeRewardItem.F_EqualsRewardId(awardId))
				{
					GameObject rewardEffect = UnityEngine.Object.Instantiate<GameObject>(this.m_RewardDropEffect);
					rewardEffect.transform.parent = shakeTreeRewardItem.transform;
					rewardEffect.transform.localScale = Vector3.one;
					rewardEffect.transform.localPosition = Vector3.one;
					rewardEffect.SetActive(true);
					Animator rewardAnimator = rewardEffect.GetComponentInChildren<Animator>();
					this.m_TempEffect.Add(rewardAnimator, rewardEffect);
					break;
				}
			}
		}

		/// <summary>
		/// If awardId is not in the list, awardIndex stays 0 and the tip shows the first award. An empty
		/// list throws.
		/// </summary>
		private void FlyShakeTreeReward(int awardId)
		{
			List<CTreeAwards> list = DBMgr.GetInstance().V_ActivityConfigDB.F_GetTreeAwardsByWorldRange(QixiActivityMgr.F_GetInstance().V_Model.V_ShakeWorldRange);
			int awardIndex = 0;
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].q_id == awardId)
				{
					awardIndex = i;
					break;
				}
			}
			// Splits the award's "id#count#bind" string: "1001#5#1" gives goods 1001, count 5 and
			// bind true, because only a third field of 1 sets bind. The tip gets a 1-based slot
			// index.
			CTreeAwards cTreeAwards = list[awardIndex];
			string[] awardParts = cTreeAwards.q_award_item.Split(new char[]
			{
				'#'
			});
			int goodsId = int.Parse(awardParts[0]);
			bool bind = int.Parse(awardParts[2]) == 1;
			int count = int.Parse(awardParts[1]);
			QixiShakeRewardVO qixiShakeRewardVO = new QixiShakeRewardVO();
			qixiShakeRewardVO.bind = bind;
			qixiShakeRewardVO.goodsId = goodsId;
			qixiShakeRewardVO.count = count;
			qixiShakeRewardVO.index = awardIndex + 1;
			UIManager.GetInstance().F_ShowTips(EM_TipsType.QixiShakeRewardTip, new object[]
			{
				qixiShakeRewardVO
			}, false, true);
		}

		/// <summary>
		/// Runs every 2 seconds while effects exist. An effect counts as finished once layer 0's
		/// normalized time reaches 1, meaning one full play. Finished animators are collected first
		/// and removed in a second pass, because removing from a Dictionary while enumerating it
		/// throws. Animators that are already destroyed compare equal to null and are skipped, so
		/// their entries stay in the dictionary.
		/// </summary>
		private void F_CheckAnimatorPlay()
		{
			// With nothing left to watch, the timer deletes itself and resets the id to 0, so the
			// next reward can start a new one.
			if (this.m_TempEffect.Count == 0)
			{
				if (this.m_CheckEffectTimer > 0U)
				{
					TimerHeap.DelTimer(this.m_CheckEffectTimer);
					this.m_CheckEffectTimer = 0U;
				}
				return;
			}
			Dictionary<Animator, GameObject>.Enumerator enumerator = this.m_TempEffect.GetEnumerator();
			List<Animator> list = new List<Animator>();
			while (enumerator.MoveNext())
			{
				Animator key = enumerator.Current.Key;
				if (key != null)
				{
					if (key.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
					{
						list.Add(key);
					}
				}
			}
			enumerator.Dispose();
			using (List<Animator>.Enumerator enumerator2 = list.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					Animator key2 = enumerator2.Current;
					UnityEngine.Object.Destroy(this.m_TempEffect[key2]);
					this.m_TempEffect.Remove(key2);
				}
			}
		}

		/// <summary>
		/// Called both from Start with the model's stored notices and from the record-changed
		/// event. Arguments that aren't ShakingNotice are skipped. Each added notice beyond the
		/// limit drops the oldest entry, so with a limit of 25 the 26th addition removes entry 0.
		/// </summary>
		private void F_UpdateRecords(params object[] pArgs)
		{
			if (pArgs != null && pArgs.Length > 0)
			{
				for (int i = 0; i < pArgs.Length; i++)
				{
					ShakingNotice shakingNotice = pArgs[i] as ShakingNotice;
					if (shakingNotice != null)
					{
						this.m_RecordList.Add(this.F_RecordStBuild(shakingNotice));
						if (this.m_RecordList.Count > this.m_maxRecordNum)
						{
							this.m_RecordList.RemoveAt(0);
						}
					}
				}
			}
			for (int j = 0; j < this.m_RecordList.Count; j++)
			{
				this.m_ScrollItemList.F_ResetItem(j, true);
			}
			// The list is redrawn and scrolled back to index 0 only when there is something to
			// show.
			if (this.m_RecordList.Count > 0)
			{
				this.m_ScrollItemList.F_UpdateItemList();
				this.m_ScrollItemList.F_NewChangeIndex(0);
			}
		}

		private void OnInitItem(GameObject Obj, int iIndex)
		{
			if (iIndex < this.m_RecordList.Count)
			{
				UILabel componentInChildren = Obj.GetComponentInChildren<UILabel>();
				if (componentInChildren != null)
				{
					// Reads the list back to front so row 0 shows the newest notice. With 3
					// records, row 0 shows entry 2 and row 2 shows entry 0.
					componentInChildren.text = this.m_RecordList[this.m_RecordList.Count - iIndex - 1];
				}
			}
		}

		/// <summary>
		/// Fills {0} in the localized template with the player name and {1} with the item name. The
		/// item id is the first '#' field of the award's q_award_item. If no award config is found
		/// for the key, {1} is left in the text.
		/// </summary>
		private string F_RecordStBuild(ShakingNotice info)
		{
			string record = Localization.Get("design_qixi_shaketree_desc3");
			record = record.Replace("{0}", info.playerName);
			CTreeAwards cTreeAwards = DBMgr.GetInstance().V_ActivityConfigDB.F_GetTreeAwardsByKey(info.reward);
			if (cTreeAwards != null)
			{
				string[] awardParts = cTreeAwards.q_award_item.Split(new char[]
				{
					'#'
				});
				int q_equipid = int.Parse(awardParts[0]);
				CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(q_equipid, 0);
				record = record.Replace("{1}", UtilItem.F_GetItemName(new CPackItem(itemConfig), true));
			}
			return record;
		}

		/// <summary>
		/// pWin is not read, so F_OnAddCount can call this with null when it skips the confirm
		/// window.
		/// </summary>
		private void F_OnBuyCountCallBack(CheckWinVipBuy pWin)
		{
			if (!this.F_CheckGold())
			{
				return;
			}
			QixiActivityMgr.F_GetInstance().V_Net.F_ReqQixiBuyShakingMessage();
		}

		private void F_OnWinClose(CheckWinVipBuy pWin)
		{
			// Saves the window's checkbox state, which lets later purchases in F_OnAddCount skip
			// the confirm window.
			QixiActivityMgr.F_GetInstance().V_Model.V_NotShowVipBuyPanel = pWin.TipCheckSelected;
		}

		private bool F_CheckGold()
		{
			VipModel v_Model = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
			int costGold = v_Model.F_GetCostGoldForTree(-1);
			// Bound gold and normal gold are added together before the comparison: 30 bound plus
			// 50 normal against a cost of 100 fails and opens the buy-gold panel.
			long num = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD) + BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
			if (num < costGold)
			{
				UIManager.GetInstance().F_ShowBuyGoldPanel(delegate(EM_AlertType Type, object[] b)
				{
				}, false);
				return false;
			}
			return true;
		}

		public void F_OnAddCount()
		{
			// Cancels any pending Invoke of this same method before acting on the click.
			base.CancelInvoke("F_OnAddCount");
			if (BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetCanBuyCountForTree() > 0)
			{
				VipModel v_Model = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
				bool flag = v_Model.F_IsVipOverdue();
				bool flag2 = v_Model.F_IsOpenVip();
				// The purchase path runs only when buys remain and both F_IsOpenVip and
				// F_IsVipOverdue return true. Every other case falls through to the VIP tip window
				// below.
				if (flag2 && flag)
				{
					// The purchase goes straight through when the player has chosen not to see the
					// confirm window again.
					if (QixiActivityMgr.F_GetInstance().V_Model.V_NotShowVipBuyPanel)
					{
						this.F_OnBuyCountCallBack(null);
					}
					else
					{
						UIManager.GetInstance().F_ShowWin(EM_WinType.CheckWinVipBuy, true, delegate(BaseWindow view)
						{
							CheckWinVipBuy checkWinVipBuy = view as CheckWinVipBuy;
							if (checkWinVipBuy != null)
							{
								checkWinVipBuy.V_OnBuy = new Action<CheckWinVipBuy>(this.F_OnBuyCountCallBack);
								checkWinVipBuy.V_OnClose = new Action<CheckWinVipBuy>(this.F_OnWinClose);
								checkWinVipBuy.TipCheckSelected = QixiActivityMgr.F_GetInstance().V_Model.V_NotShowVipBuyPanel;
								checkWinVipBuy.F_UpdateShakeTree(EM_WinType.WinQixiActivity);
							}
						}, true, false, false);
					}
					return;
				}
			}
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipTip, true, delegate(BaseWindow view)
			{
				WinVipTip winVipTip = view as WinVipTip;
				if (winVipTip != null)
				{
					winVipTip.F_UpdateShakeTree(EM_WinType.WinQixiActivity);
				}
			}, true, false, false);
		}

		/// <summary>
		/// Outside the activity period this shows system message 277008 instead of sending a
		/// request. The shake result arrives later through the ShakeTreeRewardBack event.
		/// </summary>
		private void F_OnClickShakeTree()
		{
			if (!QixiActivityMgr.F_GetInstance().V_Model.F_CheckIsInTreeActivity())
			{
				CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(277008);
				if (systemMessageConfig != null)
				{
					object[] pValue = new object[]
					{
						systemMessageConfig.q_system_message
					};
					UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, pValue, false, true);
				}
				return;
			}
			QixiActivityMgr.F_GetInstance().V_Net.F_ReqQixiShakeTreeMessage();
		}
	}
}
