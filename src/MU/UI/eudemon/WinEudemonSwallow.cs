using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.UI.eudemon
{
	/// <summary>
	/// Eudemon swallow window: hosts the swallow panel (EudemonEquipSwallowWin, which lists the
	/// bag's excellent equipment and exp items, filters and sends the swallow request) and keeps
	/// the panel's selection in step with the selectable equipment entries, which report to this
	/// window.
	/// </summary>
	public class WinEudemonSwallow : BaseWindow
	{
		[SerializeField]
		private EudemonEquipSwallowWin m_SwallowPanel;

		public EudemonEquipSwallowWin V_SwallowPanel
		{
			get { return m_SwallowPanel; }
		}

		protected override void Awake()
		{
			base.Awake();
			if (m_SwallowPanel == null)
			{
				m_SwallowPanel = GetComponentInChildren<EudemonEquipSwallowWin>(true);
			}
		}

		protected override void Start()
		{
			base.Start();
			if (m_SwallowPanel != null)
			{
				m_SwallowPanel.F_SetShow(true);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinEudemonSwallow;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public void F_AddSelect(long id)
		{
			if (m_SwallowPanel != null)
			{
				m_SwallowPanel.F_AddSelect(id);
			}
		}

		public void F_RemoveSelect(long id)
		{
			if (m_SwallowPanel != null)
			{
				m_SwallowPanel.F_RemoveSelect(id);
			}
		}

		/// <summary>Rebuilds the panel's list (after a swallow changed the bag).</summary>
		public void F_RefreshAllEquip()
		{
			if (m_SwallowPanel != null)
			{
				m_SwallowPanel.F_RefreshAllEquip();
			}
		}

		/// <summary>A full eudemon takes nothing more: the panel hides its list and disables swallowing.</summary>
		public void F_SetIsFull(bool isFull)
		{
			if (m_SwallowPanel != null)
			{
				m_SwallowPanel.F_SetIsFull(isFull);
			}
		}
	}
}
