/*
 * Runs the welcome-back tab of the recall activity. Awake asks the server for recall info, and
 * Start binds the RecallInfo model event so that every update re-runs F_Refresh. F_Refresh lays
 * out the reward icons for the world level, starts a one-second countdown to the recall end and
 * updates the claim controls. The player claims by typing a recall code or picking one from the
 * code list, whose RecallCodeItem rows hand their code back. The claim button then sends the
 * activity id and the parsed code to the server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MU.Scence.Battle.Model;
using MU.Define;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.UI.Base;
using MU.Common;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using MU.Data.Net;
using ZXing;
using ZXing.QrCode;
namespace MU.UI.activity
{
	//暖春回馈 欢迎老朋友

	public class PanelThanksOldFriends : BaseTabPanel
	{
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private GameObject m_ItemPrefab;
		[SerializeField]
		private UIInput m_Input;
		[SerializeField]
		private UILabel m_TimeLabel;
		[SerializeField]
		private UIButton m_GetBtn;
		[SerializeField]
		private UILabel m_TipLabel;

		[SerializeField]
		private GameObject m_IosObjs;
		[SerializeField]
		private GameObject m_AndriodObjs;
		[SerializeField]
		private UIButton m_IosGetBtn;



		private int m_LastTime;
		private int m_EndTime;
		private List<MU.UI.Base.ItemIconBase> m_ItemList = new List<MU.UI.Base.ItemIconBase>();

		private int m_ActivityId;

		protected override void Awake()
		{
			// Asks for fresh recall info as the panel wakes. The reply arrives through the
			// RecallInfo binding made in Start.
			MU.Scence.Battle.ActivityMgr.GetInstance().V_NetLogic.F_ReqRecallInfo();
			base.Awake();
		}

		void Start()
		{
			Init(MU.Scence.Battle.ActivityMgr.GetInstance().V_Model);

			BindModel(EM_ActivityEvent.RecallInfo, OnRecallInfo);

			F_Refresh();
		}

		protected override void OnDestroy()
		{
			CancelInvoke("RefreshLastTime");
			base.OnDestroy();
		}

		/// <summary>
		/// Parses a string of the form [prefix&amp;]min-max:item,item;min-max:..., where each item
		/// is id_count_bind_job, and fills icons from the range that contains lv. For example, with
		/// lv 60 the string "1-50:1001_2;51-100:2001_5_1" shows item 2001 with count 5, bound.
		/// </summary>
		void RefreshItems(string txt, int lv)
		{
			if (string.IsNullOrEmpty(txt))
				return;
			string[] strs = txt.Split(new char[] { '&' });
			// Only the segment after the first '&' is kept.
			if (strs.Length > 1)
				txt = strs[1];

			strs = txt.Split(new char[] { ';' });
			int job = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job;
			for (int i = 0; i < strs.Length; i++)
			{
				if (string.IsNullOrEmpty(strs[i]))
					continue;
				string[] values = strs[i].Split(new char[] { ':' });
				if (values.Length > 1)
				{
					string[] levelStrs = values[0].Split(new char[] { '-' });
					if (levelStrs.Length > 1)
					{
						// Bounds that are not numbers make int.Parse throw, so the config must
						// hold whole numbers here.
						int minLevel = int.Parse(levelStrs[0]);
						int maxLevel = int.Parse(levelStrs[1]);
						if (lv >= minLevel && lv <= maxLevel)
						{
							txt = values[1];
							string[] itemStrs = txt.Split(new char[] { ',' });
							for (int j = 0; j < itemStrs.Length; j++)
							{
								string[] itemValues = itemStrs[j].Split(new char[] { '_' });
								int len = itemValues.Length;
								if (len < 1)
									return;

								int itemId = int.Parse(itemValues[0]);
								bool hasItem = false;
								// A fourth field is a job filter; items that don't fit the
								// player's job are skipped.
								if (len > 3)
								{
									if (!MU.Common.UtilJob.IsFitJob(itemValues[3], job))
										hasItem = true;
								}
								if (hasItem)
									continue;


								bool isBind = false;
								if (len > 2)
								{
									isBind = int.Parse(itemValues[2]) > 0;
								}

								// Icons are reused by position j, so a refresh rewrites existing
								// icons instead of creating new ones.
								if (j < m_ItemList.Count)
								{
									m_ItemList[j].V_IsShow = true;
									m_ItemList[j].F_Refresh(itemId);
									if (len > 1)
										m_ItemList[j].F_SetNum(int.Parse(itemValues[1]));
									m_ItemList[j].F_SetBind(isBind);
								}
								else
								{
									// Each extra item gets a new prefab copy under the grid, with
									// unit scale and zero position. A copy is kept in the list
									// only if it carries an ItemIconBase.
									GameObject go = GameObject.Instantiate(m_ItemPrefab);
									if (null != go)
									{
										go.SetActive(true);
										go.transform.parent = m_Grid.transform;
										go.transform.localScale = UnityEngine.Vector3.one;
										go.transform.localPosition = UnityEngine.Vector3.zero;
										ItemIconBase baseIcon = go.GetComponent<ItemIconBase>();
										if (null != baseIcon)
										{
											baseIcon.F_Refresh(itemId);
											if (len > 1)
												baseIcon.F_SetNum(int.Parse(itemValues[1]));
											baseIcon.F_SetBind(isBind);
											m_ItemList.Add(baseIcon);
										}
									}
								}
							}
							// Only the first range that contains lv is used.
							break;
						}
					}
				}
			}
			m_Grid.Reposition();
		}

		void SetTimeTxt(int endTime)
		{
			string str = string.Empty;
			// When no seconds remain, the label shows the ended text and the repeating refresh
			// stops.
			int dis = endTime - MU.Scence.Battle.BattleMgr.V_ServerTime;
			if (dis <= 0)
			{
				CancelInvoke("RefreshLastTime");
				str = Localization.Get("kaifu_HasEnd");
			}
			else
				str += MU.Common.Util.RoudTiemTextForSecs(dis);
			m_TimeLabel.text = str;
		}

		void RefreshLastTime()
		{
			if (m_EndTime > 0)
			{
				SetTimeTxt(m_EndTime);
			}
		}

		public void F_RefreshInfo()
		{
			CRecallInfo recallInfo = MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.V_RecallInfo;
			if (recallInfo == null)
			{
				return;
			}
			// Once the reward is taken, both claim buttons are disabled and the progress tip is
			// hidden.
			m_GetBtn.isEnabled = !recallInfo.V_HasGetReward;
			m_IosGetBtn.isEnabled = !recallInfo.V_HasGetReward;
			m_TipLabel.gameObject.SetActive(!recallInfo.V_HasGetReward);
			// The tip fills three slots in order: current activity day, total activity days and
			// activity value.
			m_TipLabel.text = string.Format(Localization.Get("design_old_return_desc15"), recallInfo.V_CurActivityDay,
				 recallInfo.V_TotalActivityDay, recallInfo.V_ActivityVal);
		}

		public void F_Refresh()
		{
			CRecallInfo recallInfo = MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.V_RecallInfo;
			if (recallInfo == null)
			{
				return;
			}
			m_ActivityId = recallInfo.V_RecallActivityId;
			CActivities activityInfo = MU.Manager.DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(m_ActivityId);
			if (activityInfo != null)
			{
				// Icons are drawn only when the activity config has a non-empty item show string.
				// The recall info's world level picks the range.
				if (!string.IsNullOrEmpty(activityInfo.q_items_show))
				{
					RefreshItems(activityInfo.q_items_show, recallInfo.V_WorldLv);
				}
			}

			// The iOS controls are always hidden and the Android ones shown, whatever the device.
			m_IosObjs.SetActive(false);
			m_AndriodObjs.SetActive(true);

			m_EndTime = recallInfo.V_RecallEndTime;
			SetTimeTxt(m_EndTime);
			if (MU.Scence.Battle.BattleMgr.V_ServerTime < m_EndTime)
			{
				// Cancelling first stops repeated refreshes, one per RecallInfo event, from
				// stacking several one-second timers.
				CancelInvoke("RefreshLastTime");
				InvokeRepeating("RefreshLastTime", 0, 1);
			}

			F_RefreshInfo();
		}

		public void F_SetCode(string code)
		{
			// Shows system message 201016 as a tip, then puts the code in the input so the claim
			// button can send it.
			CSystemmessage sysInfo = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(201016);
			if (sysInfo != null)
			{
				object[] tipsParas = new object[] { sysInfo.q_system_message };
				UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, tipsParas, false, true);
			}
			m_Input.value = code;
		}

		/// <summary>
		/// 查看召回码
		/// </summary>
		public void OnLookRecallCodeList()
		{
			CRecallInfo recallInfo = MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.V_RecallInfo;
			if (recallInfo == null)
			{
				return;
			}
			// After the reward is claimed, opening the code list is refused with message 201028.
			if (recallInfo.V_HasGetReward)
			{
				CSystemmessage sysInfo = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(201028);
				if (sysInfo != null)
				{
					object[] tipsParas = new object[] { sysInfo.q_system_message };
					UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, tipsParas, false, true);
				}
				return;
			}
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinRecallCodeList, true, (v) => {
				WinRecallCodeList win = v as WinRecallCodeList;
				if (null != win) { 
					win.F_SetCallbackPanel(this);
				}
			}, true, false, false);
		}

		/// <summary>
		/// 领取共享奖励
		/// </summary>
		public void OnClickGetBtn()
		{
			if (MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.V_RecallInfo == null)
			{
				return;
			}
			// Empty input shows message 201030. Text that isn't a whole number fitting a long,
			// such as "12a", returns without any message.
			if (string.IsNullOrEmpty(m_Input.value))
			{
				CSystemmessage sysInfo = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(201030);
				if (sysInfo != null)
				{
					object[] tipsParas = new object[] { sysInfo.q_system_message };
					UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, tipsParas, false, true);
				}
				return;
			}
			long recallCode;
			if (!long.TryParse(m_Input.value, out recallCode))
				return;
			MU.Scence.Battle.ActivityMgr.GetInstance().V_NetLogic.F_ReqSendRecallCode(MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.V_RecallInfo.V_RecallActivityId, recallCode);
		}


		public void OnClickLookBtn()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinThanksOldFriendTip, true, null, true, false, false);
		}

		public void OnClickIosGetBtn()
		{
			// Global config 1705 supplies the string passed to the iOS browser call; nothing
			// happens if that entry is missing.
			CGlobal info = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1705);
			if (info != null)
			{
				PhoneHelper.GetInstance().F_OpenIosBrowser(info.q_string_value);
			}
		}

		void OnRecallInfo(params object[] args)
		{
			F_Refresh();
		}
	}

	/// <summary>
	/// One row in the recall code list. It shows a player's name, code and job head icon, and can
	/// paste its code into the parent window.
	/// </summary>
	public class RecallCodeItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UILabel m_CodeLabel;
		[SerializeField]
		private UISprite m_HeadIcon;

		private WinRecallCodeList m_Parent = null;
		private string m_Code = string.Empty;

		public void F_SetParent(WinRecallCodeList win)
		{
			m_Parent = win;
		}

		public void F_Refresh(MU.Data.Net.PlayerInfoForLoginCall info)
		{
			// A name with a dot shows only the part after the first dot, so "s1.Tom" becomes
			// "Tom". With two dots, only the middle part is kept.
			string s = info.playerName;
			if (s.Contains("."))
			{
				string[] strs = s.Split(new char[] { '.' });
				s = strs[1];
			}
			m_NameLabel.text = s;
			m_Code = info.SN.ToString();
			m_CodeLabel.text = info.SN.ToString();
			// Head sprites are named by job, so job 3 uses tx_3.
			m_HeadIcon.spriteName = string.Format("tx_{0}", info.job);
		}

		public void OnClickPasteBtn()
		{
			if (null != m_Parent)
			{
				// The list window closes even when no parent was set, and then the code is not
				// passed on.
				m_Parent.F_SetRecallCode(m_Code);
			}
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinRecallCodeList);
		}
	}
}
