using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.Base;

namespace MU.UI.NewArtifact
{
	/// <summary>
	/// One embed slot of the artifact panel (slot i shows kind i + 1): locked until the server
	/// unlocks the kind, empty, or showing the embedded artifact with its strengthen level. A click
	/// on an embedded artifact opens its strengthen window; a click on an empty or locked slot
	/// does nothing.
	/// </summary>
	public class NewArtifactItem : ItemIconBase
	{
		[SerializeField]
		private GameObject m_LockObj;
		[SerializeField]
		private GameObject m_EmptyObj;
		[SerializeField]
		private UILabel m_LvLabel;

		private CEquipItem m_Item;
		private bool m_IsLock = true;

		public CEquipItem V_Item
		{
			get { return m_Item; }
		}

		public bool V_IsLock
		{
			get { return m_IsLock; }
		}

		public void F_SetLock(bool pLock)
		{
			m_IsLock = pLock;
			if (m_LockObj != null)
			{
				m_LockObj.SetActive(pLock);
			}
			RefreshEmpty();
		}

		public void F_SetData(CEquipItem pItem)
		{
			m_Item = pItem;
			F_Refresh(pItem);
			if (m_LvLabel != null)
			{
				m_LvLabel.text = pItem != null && pItem.V_StrengLv > 0 ? "+" + pItem.V_StrengLv : string.Empty;
			}
			RefreshEmpty();
		}

		private void RefreshEmpty()
		{
			if (m_EmptyObj != null)
			{
				m_EmptyObj.SetActive(!m_IsLock && m_Item == null);
			}
		}

		protected override void OnClick()
		{
			if (m_IsLock || m_Item == null)
			{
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
	}
}
