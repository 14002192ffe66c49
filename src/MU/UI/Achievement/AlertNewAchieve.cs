using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI.Achievement
{
	/// <summary>
	/// The "new achievement" pop-up: the achievements given as parameters (ids) are shown one
	/// after the other by its NewAchieveItemView, each until its fade ends; a click on it opens
	/// the achievement window there. Ids added while it is open (F_AddAchieve) queue behind; the
	/// alert closes after the last one.
	/// </summary>
	public class AlertNewAchieve : BaseAlert
	{
		[SerializeField]
		private NewAchieveItemView m_Item;

		private Queue<int> m_Waiting = new Queue<int>();
		private bool m_Showing = false;

		public override EM_AlertType F_GetAlertType()
		{
			return EM_AlertType.AlertNewAchieve;
		}

		public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
		{
			m_CloseCallBack = pCloseCallBackFun;
			if (m_Item != null)
			{
				m_Item.F_SetParent(this);
				m_Item.V_IsShow = false;
			}
			if (pPar != null)
			{
				for (int i = 0; i < pPar.Length; i++)
				{
					if (pPar[i] is int)
					{
						F_AddAchieve((int)pPar[i]);
					}
				}
			}
			if (!m_Showing)
			{
				OnCloseAlert();
			}
		}

		public void F_AddAchieve(int pAchieveId)
		{
			m_Waiting.Enqueue(pAchieveId);
			if (!m_Showing)
			{
				ShowNext();
			}
		}

		private void ShowNext()
		{
			if (m_Waiting.Count == 0 || m_Item == null)
			{
				m_Showing = false;
				return;
			}
			m_Showing = true;
			m_Item.V_IsShow = true;
			m_Item.F_Refresh(m_Waiting.Dequeue());
		}

		/// <summary>The shown entry's fade ended: the next one, or the alert closes.</summary>
		public void OnAnimFinish()
		{
			m_Showing = false;
			if (m_Waiting.Count > 0)
			{
				ShowNext();
				return;
			}
			if (m_Item != null)
			{
				m_Item.V_IsShow = false;
			}
			OnCloseAlert();
		}

		private void OnCloseAlert()
		{
			UIManager.GetInstance().F_CloseAlert(this);
		}
	}
}
