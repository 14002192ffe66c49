using System;
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.Base;

namespace MU.UI.NewArtifact
{
	/// <summary>
	/// One cell of the artifact bag: an artifact (with its strengthen level and "new" mark) or an
	/// empty cell. Normally a click opens the artifact's strengthen window and the embed button
	/// embeds it in its kind's slot; in select mode (the strengthen panel picking what to devour)
	/// a click toggles its selection through the panel's handler, which may refuse it.
	/// </summary>
	public class NewArtifactBagItem : ItemIconBase
	{
		/// <summary>operateType of the embed request that embeds (any other value takes off).</summary>
		public const int OP_EMBED = 1;

		[SerializeField]
		private UILabel m_LvLabel;
		[SerializeField]
		private GameObject m_SelectMark;
		[SerializeField]
		private GameObject m_NewMark;
		[SerializeField]
		private UIButton m_EmbedBtn;

		private CEquipItem m_Item;
		private bool m_IsSelect;
		private Func<CEquipItem, bool, bool> m_SelectHandler;

		public CEquipItem V_Item
		{
			get { return m_Item; }
		}

		public bool V_IsSelect
		{
			get { return m_IsSelect; }
		}

		protected override void Start()
		{
			base.Start();
			if (m_EmbedBtn != null)
			{
				EventDelegate.Add(m_EmbedBtn.onClick, OnClickEmbed);
			}
		}

		public void F_SetData(CEquipItem pItem)
		{
			m_Item = pItem;
			F_Refresh(pItem);
			if (m_LvLabel != null)
			{
				m_LvLabel.text = pItem != null && pItem.V_StrengLv > 0 ? "+" + pItem.V_StrengLv : string.Empty;
			}
			if (m_NewMark != null)
			{
				m_NewMark.SetActive(pItem != null && NewArtifactMgr.GetInstance().V_Model.F_IsNew(pItem.V_ID));
			}
			if (m_EmbedBtn != null)
			{
				m_EmbedBtn.gameObject.SetActive(pItem != null && m_SelectHandler == null);
			}
			F_SetSelect(false);
		}

		/// <summary>
		/// Select mode: a click asks the handler (item, wanted state) and takes the state only when
		/// it answers true. Null leaves select mode.
		/// </summary>
		public void F_SetSelectHandler(Func<CEquipItem, bool, bool> pHandler)
		{
			m_SelectHandler = pHandler;
			if (m_EmbedBtn != null)
			{
				m_EmbedBtn.gameObject.SetActive(m_Item != null && pHandler == null);
			}
		}

		public void F_SetSelect(bool pSelect)
		{
			m_IsSelect = pSelect;
			if (m_SelectMark != null)
			{
				m_SelectMark.SetActive(pSelect);
			}
		}

		protected override void OnClick()
		{
			if (m_Item == null)
			{
				return;
			}
			if (m_SelectHandler != null)
			{
				bool want = !m_IsSelect;
				if (m_SelectHandler(m_Item, want))
				{
					F_SetSelect(want);
				}
				return;
			}
			CEquipItem item = m_Item;
			UIManager.GetInstance().F_ShowWin(EM_WinType.NewWinArtifactStrength, true, view =>
			{
				WinArtifactStrength win = view as WinArtifactStrength;
				if (win != null)
				{
					win.F_Resh(item);
				}
			}, true, false, false);
		}

		private void OnClickEmbed()
		{
			if (m_Item != null)
			{
				NewArtifactMgr.GetInstance().V_NetLogic.ReqFetishEmbedMessage(m_Item.V_ID, OP_EMBED);
			}
		}
	}
}
