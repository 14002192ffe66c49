using System;
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The "you died" alert of a dungeon or battlefield: the seconds left until the revive count
	/// down on its label; at zero the alert closes itself (the server revives the player).
	/// </summary>
	public class AlertDungeonPlayerDie : BaseAlert
	{
		[SerializeField]
		private UILabel m_CountDownLabel;

		private float m_EndTime = -1f;
		private int m_LastShown = -1;

		public override EM_AlertType F_GetAlertType()
		{
			return EM_AlertType.AlertPlayerDie;
		}

		public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
		{
			m_CloseCallBack = pCloseCallBackFun;
		}

		/// <summary>
		/// The revive comes in pLeftMs milliseconds.
		/// </summary>
		public void F_RefrehCountDown(int pLeftMs)
		{
			m_EndTime = Time.realtimeSinceStartup + Mathf.Max(0, pLeftMs) / 1000f;
			m_LastShown = -1;
			UpdateLabel();
		}

		private void Update()
		{
			if (m_EndTime < 0f)
			{
				return;
			}
			UpdateLabel();
			if (Time.realtimeSinceStartup >= m_EndTime)
			{
				m_EndTime = -1f;
				UIManager.GetInstance().F_CloseAlert(this);
			}
		}

		private void UpdateLabel()
		{
			int left = Mathf.CeilToInt(Mathf.Max(0f, m_EndTime - Time.realtimeSinceStartup));
			if (left != m_LastShown && m_CountDownLabel != null)
			{
				m_LastShown = left;
				m_CountDownLabel.text = left.ToString();
			}
		}
	}
}
