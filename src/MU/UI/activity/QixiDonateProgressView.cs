/*
 * Shows the donation liveness total and progress bar, and hands each phase from the server message
 * to the milestone icons beneath this object, in child order.
 */
using System;
using Core.MVC;
using MU.Data.Net;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.activity
{
	public class QixiDonateProgressView : View
	{
		[SerializeField]
		private UILabel m_TxtCurrentValue;

		[SerializeField]
		private UISlider m_ProgressBar;

		private QixiDonateProgressReward[] m_ProgressRewards;

		private void Start()
		{
			// The icons are gathered in Start, so F_UpdateData does nothing until Start has run.
			this.m_ProgressRewards = base.GetComponentsInChildren<QixiDonateProgressReward>();
		}

		public void F_UpdateData(ResQixiDonatePanelMessage data)
		{
			if (this.m_ProgressRewards == null)
			{
				return;
			}
			this.m_TxtCurrentValue.text = data.currLiveness.ToString();
			// The float cast keeps the division from truncating, so 150 of 600 fills the bar to
			// 0.25.
			this.m_ProgressBar.value = data.currLiveness / (float)data.maxLiveness;
			for (int i = 0; i < this.m_ProgressRewards.Length; i++)
			{
				QixiDonateProgressReward qixiDonateProgressReward = this.m_ProgressRewards[i];
				// Icons beyond the number of phases get null and hide themselves.
				if (i < data.phases.Count)
				{
					qixiDonateProgressReward.F_SetPhasesData(data.phases[i]);
				}
				else
				{
					qixiDonateProgressReward.F_SetPhasesData(null);
				}
			}
		}

		public void F_PlayClickEffect(int id)
		{
			// Restarts the click effect on every icon whose phase equals id.
			for (int i = 0; i < this.m_ProgressRewards.Length; i++)
			{
				QixiDonateProgressReward qixiDonateProgressReward = this.m_ProgressRewards[i];
				if (qixiDonateProgressReward.EqualsId(id))
				{
					qixiDonateProgressReward.F_PlayClickEffect();
				}
			}
		}
	}
}
