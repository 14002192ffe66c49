using MU.Base.Ring;
using MU.Define;
using MU.Tool;
using UnityEngine;

namespace MU.UI.Ring
{
	/// <summary>
	/// One potential skill slot of RingDragonPotentialAdd: the skill's name and level/max, a
	/// selection mark, and a tap that selects the slot on the parent panel.
	/// </summary>
	public class PotentialIcon : BaseMonoBehaviour
	{
		[SerializeField] RingDragonPotentialAdd m_Parent = null;
		[SerializeField] UILabel m_Name = null;
		[SerializeField] UILabel m_Level = null;
		[SerializeField] GameObject m_Sel = null;
		[SerializeField] GameObject m_CanUp = null;

		int m_iIndex;

		public void F_Init(int iIndex, RingPotentialData Data)
		{
			m_iIndex = iIndex;
			if (m_Name != null)
				m_Name.text = Data.v_PotentialName;
			if (m_Level != null)
				m_Level.text = Data.v_iLevel + "/" + Data.v_iLevelMax;
			if (m_CanUp != null)
				m_CanUp.SetActive(Data.F_CanLevelUp());
		}

		public void F_Sel(bool bSel)
		{
			if (m_Sel != null)
				m_Sel.SetActive(bSel);
		}

		public void F_SetVisible(bool bVisible)
		{
			gameObject.SetActive(bVisible);
		}

		void OnClick()
		{
			if (m_Parent != null)
				m_Parent.F_PotentialIconClick(m_iIndex);
		}
	}
}
