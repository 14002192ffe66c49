/*
 * Shows one milestone of the donation liveness track as an item icon. It picks the milestone
 * reward that fits the player's job and shows whether that reward has been received or can be
 * claimed now. A click on a claimable milestone checks that the donate activity is running and
 * that the bag has space, then sends a claim request for that phase. Any other click falls through
 * to the base icon's click handling.
 */
using System;
using Core.Panel;
using MU.Bag;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.Base;
using Scence.Battle;
using UnityEngine;

namespace MU.UI.activity
{
	public class QixiDonateProgressReward : ItemIconBase
	{
		[SerializeField]
		private UISprite m_HasGetMark;

		[SerializeField]
		private UILabel m_TxtDesc;

		[SerializeField]
		private GameObject m_CanGetMark;

		[SerializeField]
		private GameObject m_ClickEffect;

		private PhaseLiveness m_phaseData;

		private void OnDisable()
		{
			// Hides the click effect so it doesn't resume mid-play when the icon is shown again.
			this.m_ClickEffect.gameObject.SetActive(false);
		}

		public void F_PlayClickEffect()
		{
			// Turning the effect off and on again restarts it even if it is still playing.
			this.m_ClickEffect.gameObject.SetActive(false);
			this.m_ClickEffect.gameObject.SetActive(true);
		}

		public void F_SetPhasesData(PhaseLiveness dataPhase)
		{
			// A null phase hides the icon. QixiDonateProgressView uses this for slots beyond the
			// server's phase list.
			if (dataPhase == null)
			{
				base.gameObject.SetActive(false);
				return;
			}
			base.gameObject.SetActive(true);
			this.m_phaseData = dataPhase;
			this.m_HasGetMark.gameObject.SetActive(this.m_phaseData.received);
			this.m_CanGetMark.gameObject.SetActive(this.F_CheckCanGetReward());
			this.F_UpdateShowReward();
			this.m_TxtDesc.text = string.Format(Localization.Get("design_qixi_hot_value"), dataPhase.maxLiveness);
		}

		/// <summary>
		/// Each comma-separated entry has the form "id_num_bind_job", and entries with fewer than
		/// four fields are skipped. The first entry whose job is 0 or equals the player's job wins.
		/// With "1001_2_1_0,2002_1_0_3", a job-3 player gets item 1001, because the job-0 entry
		/// comes first. If no entry matches, the icon is not refreshed and keeps its previous item.
		/// </summary>
		private void F_UpdateShowReward()
		{
			CPackItem cpackItem = null;
			string[] awardEntries = this.m_phaseData.awards.Split(new char[]
			{
				','
			});
			foreach (string entry in awardEntries)
			{
				if (entry.Split(new char[]
				{
					'_'
				}).Length >= 4)
				{
					string[] fields = entry.Split(new char[]
					{
						'_'
					});
					if (fields.Length >= 4)
					{
						int q_equipid = int.Parse(fields[0]);
						int v_Num = int.Parse(fields[1]);
						int v_IsBind = int.Parse(fields[2]);
						int job = int.Parse(fields[3]);
						if (BattleMgr.GetInstance().V_UserModel.V_Job == job || job == 0)
						{
							cpackItem = new CPackItem(q_equipid);
							cpackItem.V_IsBind = v_IsBind;
							cpackItem.V_Num = v_Num;
							break;
						}
					}
				}
			}
			if (cpackItem != null)
			{
				base.F_Refresh(cpackItem);
				base.F_SetNum(cpackItem.V_Num);
			}
		}

		private bool F_CheckCanGetReward()
		{
			// A phase is claimable when it hasn't been received and the server's current liveness
			// has reached the phase's threshold. For example, liveness 300 against a threshold of
			// 300 qualifies.
			return this.m_phaseData != null && (!this.m_phaseData.received && QixiActivityMgr.F_GetInstance().V_Model.V_QixiDonateServerData.currLiveness >= this.m_phaseData.maxLiveness);
		}

		protected override void OnClick()
		{
			if (this.m_phaseData == null)
			{
				return;
			}
			if (this.F_CheckCanGetReward())
			{
				if (!QixiActivityMgr.F_GetInstance().V_Model.F_CheckInQixiDonateActivity())
				{
					CSystemmessage notInActivityMessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(277008);
					if (notInActivityMessage != null)
					{
						object[] pValue = new object[]
						{
							notInActivityMessage.q_system_message
						};
						UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, pValue, false, true);
					}
					return;
				}
				// The claim needs at least one free bag slot.
				if (BagMgr.GetInstance().V_BagModel.F_GetPackSpace() < 1)
				{
					CSystemmessage bagFullMessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(277002);
					if (bagFullMessage != null)
					{
						object[] pValue2 = new object[]
						{
							bagFullMessage.q_system_message
						};
						UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, pValue2, false, true);
					}
					return;
				}
				QixiActivityMgr.F_GetInstance().V_Net.F_ReqQixiReceiveLivenessMessage(this.m_phaseData.phase);
			}
			else
			{
				base.OnClick();
			}
		}

		public bool EqualsId(int id)
		{
			// Matches on the phase number, the same value sent in the claim request.
			return this.m_phaseData != null && this.m_phaseData.phase == id;
		}
	}
}
