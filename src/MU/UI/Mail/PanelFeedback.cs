/*
 * A feedback tab where the player picks a suggestion or bug title, types a message and posts it
 * over HTTP to an address read from global config. Start reads the send limit from config and the
 * sent count from role settings, then shows them as sent/limit. OnSendClick checks the send
 * conditions and blocks repeat sends while a request is in flight. It then posts the title and
 * text and parses the JSON reply. A status of 0 raises and saves the stored count; any other
 * status or a transport error is shown as a tip.
 */
using UnityEngine;
using Core.MVC;
using Core.Panel;
using MU.Define;
using static Core.MVC.Notifier;
using MU.Base;
using MU.Tool;
using System.Collections.Generic;
using MU.Manager;
using MU.Common;
using MU.Data.Config;
using MU.Scence.Battle.Model;
using MU.Scence.Battle;
using MU.AppEvaluate;
using LitJson;

namespace MU.UI.Mail
{
	public class PanelFeedback : BaseTabPanel
	{
		[SerializeField]
		private UIInput m_Input;
		[SerializeField]
		private UILabel m_txt_SendName;
		[SerializeField]
		private UILabel m_txt_SendCount;
		[SerializeField]
		private UILabel m_txt_Title;
		[SerializeField]
		private GameObject m_title_select;
		private EM_FeedbackType m_FeedbackType;
		private int maxSendCount = 0;
		private int curSendCount = 0;
		/// <summary>
		/// Length limit checked in CheckSendCondition; text of exactly 160 characters is still
		/// allowed.
		/// </summary>
		private int MaxInputLength = 160;
		/// <summary>
		/// Cleared when a post starts and set again in both the success and error callbacks, so
		/// clicks while waiting are ignored.
		/// </summary>
		private bool canSendFeedbcak = true;

		protected override void OnDestroy ()
		{
			
			base.OnDestroy ();
			
			
		}
		
		void Start()
		{
			AppEvaluateMgr.GetInstance().V_AppEvaluateModel.F_RefreshFeedbackCount();

			maxSendCount = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(840).q_int_value;
			curSendCount = SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.AppFeedbackCount);

			// For example, 2 sent against a limit of 5 shows "2/5".
			m_txt_SendCount.text = string.Format("{0}/{1}",curSendCount,maxSendCount);
			m_Input.defaultText = Localization.Get("app_feedback_input_default");
			string sendName = Localization.Get("app_feedback_get_man2");
			m_txt_SendName.text = PhoneHelper.GetInstance().F_ReplaceToGameName(sendName);
		}

		public void OnTitleClick()
		{
			// Toggles the title drop-down; picking a title hides it again.
			NGUITools.SetActive (m_title_select, !NGUITools.GetActive(m_title_select));
		}

		public void OnSendClick()
		{
			if (CheckSendCondition()) {
				canSendFeedbcak = false;
				string postUrl = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(849).q_string_value;
				Dictionary<string,string> data = AppEvaluateMgr.GetInstance().V_AppEvaluateModel.F_GetFeedbackPostData(m_txt_Title.text,m_Input.value);
				CoroutineManager.StartCoroutine(FileUtil.F_LoadFilePost(postUrl,data,
				                                                                               delegate(WWW val) {
					canSendFeedbcak = true;
					string result = val.text;
					JsonData jsonData = JsonMapper.ToObject(result);
					// -1 means the reply had no status field, so it takes the failure path.
					int status = -1;
					// Whether a key is present is judged by a substring search over the raw reply
					// text.
					if (result.Contains("status")){
						status =  int.Parse(jsonData["status"].ToString());
					}
					
					if(status == 0){
						AppEvaluateMgr.GetInstance().V_AppEvaluateModel.F_RecordFirstFeedbackTime();

						ShowSystemTip(210003);
						m_Input.value = string.Empty;
						// The count is raised, stored in role settings, redrawn and then written
						// to file, so the new count is persisted.
						curSendCount++;
						SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.AppFeedbackCount,curSendCount);
						m_txt_SendCount.text = string.Format("{0}/{1}",curSendCount,maxSendCount);
						DBMgr.GetInstance().V_SettingConfigDB.F_WriteRoleSettingToFile();
					}else{
						string dataStr = string.Empty;
						string msgStr = string.Empty;

						if (result.Contains("data")){
							dataStr =  jsonData["data"].ToString();
						}
						if (result.Contains("msg")){
							msgStr =  jsonData["msg"].ToString();
						}

						// For example, status 3 with msg "x" and no data shows "code :3 x ".
						UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips,new object[]{ "code :"+status +" "+ msgStr + " "+dataStr });
					}
				},delegate(string error) {
					canSendFeedbcak = true;
					UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips,new object[]{ error });
				}));
			}
		}

		public void OnSuggestionClick()
		{
			NGUITools.SetActive (m_title_select, false);
			m_FeedbackType = EM_FeedbackType.Suggestion;
			m_txt_Title.text = Localization.Get("app_feedback_select_1");
		}
		
		public void OnBugClick()
		{
			NGUITools.SetActive (m_title_select, false);
			m_FeedbackType = EM_FeedbackType.BUG;
			m_txt_Title.text = Localization.Get("app_feedback_select_2");
		}

		private void ShowSystemTip(int id)
		{
			// If the id has no config entry, no tip is shown.
			CSystemmessage msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(id);
			
			if(msg != null)
			{
				UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips,new object[]{msg.q_system_message});
			}
		}
		
		private bool CheckSendCondition()
		{
			// A send in flight fails quietly, with no tip; the later checks stop at the first
			// failure and show their own tip.
			if(!canSendFeedbcak)
			{
				return false;
			}

			int openUpLevel = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(820).q_int_value;
			long curLevel = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
			
			if(curLevel < openUpLevel)
			{
				ShowSystemTip(210001);
				return false;
			}
			
			// For example, with a limit of 5, any attempt after 5 successful sends is refused.
			if(curSendCount >= maxSendCount)
			{
				ShowSystemTip(210002);
				return false;
			}
			
			// Empty text is refused before the length limit is checked.
			if(m_Input.value.Length <= 0)
			{
				ShowSystemTip(108007);
				return false;
			}
			
			if(m_Input.value.Length > MaxInputLength)
			{
				ShowSystemTip(210005);
				return false;
			}
			
			return true;
		}

	}
}
