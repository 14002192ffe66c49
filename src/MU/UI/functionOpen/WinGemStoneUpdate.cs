using Core.Panel;
using MU.Bag;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.functionOpen
{
	/// <summary>
	/// Upgrades a gem inlaid in an equipment: shows the equipment, the gem at the chosen position
	/// and its level (q_level of the q_gem row the gem item's q_value names); the upgrade button
	/// asks the server (720205), the unload button takes the gem out (720203) and closes the
	/// window. The upgrade reply (700100, FreshResult) re-reads the gem from the equipment and
	/// plays the success effect when it is the gem shown here.
	/// </summary>
	public class WinGemStoneUpdate : BaseWindow
	{
		[SerializeField]
		private ItemIconBase m_EquipIcon;
		[SerializeField]
		private ItemIconBase m_GemIcon;
		[SerializeField]
		private UILabel m_GemNameLabel;
		[SerializeField]
		private UILabel m_GemLevelLabel;
		[SerializeField]
		private UIButton m_UpdateBtn;
		[SerializeField]
		private UIButton m_UnloadBtn;
		[SerializeField]
		private GameObject m_SuccessEff;

		private long m_EquipId;
		private int m_Position = -1;

		public long V_EquipId
		{
			get { return m_EquipId; }
		}

		public int V_Position
		{
			get { return m_Position; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinGemStoneUpdate;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		protected override void Start()
		{
			base.Start();
			if (m_UpdateBtn != null)
			{
				EventDelegate.Add(m_UpdateBtn.onClick, F_OnClickUpdate);
			}
			if (m_UnloadBtn != null)
			{
				EventDelegate.Add(m_UnloadBtn.onClick, F_OnClickUnload);
			}
			if (m_SuccessEff != null)
			{
				m_SuccessEff.SetActive(false);
			}
		}

		/// <summary>Shows the gem at pPosition of the (worn or bagged) equipment pEquipId.</summary>
		public void F_SetGem(long pEquipId, int pPosition)
		{
			m_EquipId = pEquipId;
			m_Position = pPosition;
			Refresh();
		}

		/// <summary>Upgrade reply for the gem at position of equipId.</summary>
		public void FreshResult(long equipId, int position)
		{
			if (equipId != m_EquipId || position != m_Position)
			{
				return;
			}
			Refresh();
			if (m_SuccessEff != null)
			{
				m_SuccessEff.SetActive(false);
				m_SuccessEff.SetActive(true);
			}
		}

		public void F_OnClickUpdate()
		{
			if (F_GetGem() == null)
			{
				return;
			}
			BattleMgr.GetInstance().V_GemStoneNetLogic.ReqGemUpLevelMessage(m_EquipId, m_Position);
		}

		public void F_OnClickUnload()
		{
			if (F_GetGem() == null)
			{
				return;
			}
			BattleMgr.GetInstance().V_GemStoneNetLogic.F_ReqUnloadEquipGemMessage(m_EquipId, (byte)m_Position);
			OnClickCloseBtn();
		}

		public CEquipItem F_GetEquip()
		{
			CEquipItem equip = BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(m_EquipId);
			if (equip == null)
			{
				equip = BagMgr.GetInstance().V_BagModel.F_GetPackItem(m_EquipId) as CEquipItem;
			}
			return equip;
		}

		/// <summary>The gem shown (null when the equipment or that position holds none).</summary>
		public GemInfo F_GetGem()
		{
			CEquipItem equip = F_GetEquip();
			GemInfo gem;
			if (equip != null && equip.V_GemInfo.TryGetValue(m_Position, out gem))
			{
				return gem;
			}
			return null;
		}

		private void Refresh()
		{
			CEquipItem equip = F_GetEquip();
			if (m_EquipIcon != null && equip != null)
			{
				m_EquipIcon.F_Refresh(equip);
			}
			GemInfo gem = F_GetGem();
			CItem gemCfg = gem != null ? DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(gem.itemModelId, 0) : null;
			if (m_GemIcon != null)
			{
				m_GemIcon.gameObject.SetActive(gem != null);
				if (gem != null)
				{
					m_GemIcon.F_Refresh(gem.itemModelId);
				}
			}
			if (m_GemNameLabel != null)
			{
				m_GemNameLabel.text = gemCfg != null ? gemCfg.q_name : string.Empty;
			}
			int gemId;
			CGem gemRow = gemCfg != null && int.TryParse(gemCfg.q_value, out gemId) ? DBMgr.GetInstance().V_GemStoneDB.F_GetGemStoneInfoById(gemId) : null;
			if (m_GemLevelLabel != null)
			{
				m_GemLevelLabel.text = gemRow != null ? gemRow.q_level.ToString() : string.Empty;
			}
			if (m_UpdateBtn != null)
			{
				m_UpdateBtn.isEnabled = gem != null;
			}
			if (m_UnloadBtn != null)
			{
				m_UnloadBtn.isEnabled = gem != null;
			}
		}
	}
}
