using MU.Base.Ring;
using UnityEngine;

namespace MU.UI.Ring
{
	/// <summary>
	/// One ring in the ring window's list: its name, whether it is owned, a selection mark and a
	/// tap that selects it in WinRingView.
	/// </summary>
	public class RingListItem : BaseMonoBehaviour
	{
		[SerializeField] UILabel m_Name = null;
		[SerializeField] GameObject m_GetMark = null;
		[SerializeField] GameObject m_Sel = null;
		[SerializeField] GameObject m_RedPoint = null;

		WinRingView m_Parent;
		RingData m_Data;

		public RingData V_Data
		{
			get { return m_Data; }
		}

		public void F_Init(WinRingView pParent, RingData pData)
		{
			m_Parent = pParent;
			m_Data = pData;
			if (m_Name != null)
				m_Name.text = pData.v_RingConfig.q_name;
			if (m_GetMark != null)
				m_GetMark.SetActive(pData.v_bGet);
			if (m_RedPoint != null)
				m_RedPoint.SetActive(pData.F_HasLevelUpSkill());
		}

		public void F_Sel(bool bSel)
		{
			if (m_Sel != null)
				m_Sel.SetActive(bSel);
		}

		void OnClick()
		{
			if (m_Parent != null && m_Data != null)
				m_Parent.F_ShowRingBase(m_Data.v_RingConfig.q_id);
		}
	}
}
