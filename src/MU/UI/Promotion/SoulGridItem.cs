using UnityEngine;
using MU.Data.Config;
using MU.Scence.Battle;

namespace MU.UI.Promotion
{
	/// <summary>
	/// One soul grid (a dragon chip of the fifth advancement, or a soul grid of the fourth) around
	/// the promotion panel: its name, whether it is lit, whether it is the one to light next
	/// (selected). A click hands it to the fifth-promotion panel, which opens its tip.
	/// </summary>
	public class SoulGridItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private GameObject m_LightObj;
		[SerializeField]
		private GameObject m_DarkObj;
		[SerializeField]
		private GameObject m_SelectObj;
		/// <summary>Where the light-up effect plays; this object when not set.</summary>
		[SerializeField]
		private Transform m_EffRoot;

		private CSoulAwakening m_SoulData;
		private bool m_IsFourTrans;
		private bool m_IsLight;
		private bool m_IsSelected;
		private GameObject m_LightUpEff;

		public CSoulAwakening V_souldata
		{
			get { return m_SoulData; }
		}

		public bool V_IsLight
		{
			get { return m_IsLight; }
		}

		public bool V_IsSelected
		{
			get { return m_IsSelected; }
		}

		/// <summary>
		/// Shows the grid of that config; null hides the slot (a stage with fewer grids).
		/// pIsFourTrans tells a fourth-advancement soul grid from a fifth-advancement chip.
		/// </summary>
		public void F_InitGrid(CSoulAwakening pData, bool pIsFourTrans)
		{
			m_SoulData = pData;
			m_IsFourTrans = pIsFourTrans;
			gameObject.SetActive(pData != null);
			if (pData == null)
			{
				m_IsLight = false;
				return;
			}
			if (m_NameLabel != null)
			{
				m_NameLabel.text = pData.q_lattice_name;
			}
			F_RefreshLight();
		}

		public void F_RefreshLight()
		{
			m_IsLight = m_SoulData != null && PromotionMgr.GetInstance().V_model.F_CheckSoulGridLightUp(m_SoulData.q_lattice_id, m_IsFourTrans);
			if (m_LightObj != null)
			{
				m_LightObj.SetActive(m_IsLight);
			}
			if (m_DarkObj != null)
			{
				m_DarkObj.SetActive(!m_IsLight);
			}
		}

		public void F_SetSelected(bool pSelected)
		{
			m_IsSelected = pSelected;
			if (m_SelectObj != null)
			{
				m_SelectObj.SetActive(pSelected);
			}
		}

		/// <summary>Plays the light-up effect (a copy of the panel's effect) on this grid and shows it lit.</summary>
		public void F_ShowLightUpEffect(GameObject pEffTemplate)
		{
			F_RefreshLight();
			if (pEffTemplate == null)
			{
				return;
			}
			if (m_LightUpEff != null)
			{
				Destroy(m_LightUpEff);
			}
			m_LightUpEff = Object.Instantiate(pEffTemplate);
			Transform root = m_EffRoot != null ? m_EffRoot : transform;
			m_LightUpEff.transform.parent = root;
			m_LightUpEff.transform.localPosition = Vector3.zero;
			m_LightUpEff.transform.localScale = Vector3.one;
			m_LightUpEff.SetActive(true);
		}

		void OnClick()
		{
			PanelFifthPromotionJob panel = GetComponentInParent<PanelFifthPromotionJob>();
			if (panel != null)
			{
				panel.F_ClickDragonChip(this);
			}
		}
	}
}
