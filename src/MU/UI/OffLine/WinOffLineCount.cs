using Core.Panel;
using MU.Base.OffLine;
using MU.Common;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// Offline auto-play report (OffLineInfo), shown after the map loads when the server sent one:
	/// the offline time used and left, levels before and after, exp and gold got, bound diamonds
	/// spent, equipment picked up by quality, death by a player, a full bag, the magic-book
	/// swallow, and the death exp that can be sought back. The seek button asks for that exp;
	/// the reply (F_SeekExpSucess) marks it got.
	/// </summary>
	public class WinOffLineCount : BaseWindow
	{
		[SerializeField]
		private UILabel m_UseTimeLabel;
		[SerializeField]
		private UILabel m_LeftTimeLabel;
		[SerializeField]
		private UILabel m_LevelLabel;
		[SerializeField]
		private UILabel m_ExpLabel;
		[SerializeField]
		private UILabel m_GoldLabel;
		[SerializeField]
		private UILabel m_CostLabel;
		/// <summary>Equipment picked up, by quality: orange, purple, blue, white; then the sold ones.</summary>
		[SerializeField]
		private UILabel[] m_EquipLabels = new UILabel[0];
		[SerializeField]
		private UILabel m_DeadLabel;
		[SerializeField]
		private UILabel m_BagFullLabel;
		[SerializeField]
		private UILabel m_MagicBookLabel;
		[SerializeField]
		private UILabel m_SeekExpLabel;
		[SerializeField]
		private UIButton m_SeekBtn;
		[SerializeField]
		private GameObject m_SeekDoneMark;

		private bool m_SeekDone = false;

		public bool V_SeekDone
		{
			get { return m_SeekDone; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.OffLineInfo;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		protected override void Start()
		{
			base.Start();
			if (m_SeekBtn != null)
			{
				EventDelegate.Add(m_SeekBtn.onClick, F_OnClickSeek);
			}
			F_Refresh();
		}

		public void F_Refresh()
		{
			OffLineGetInfo info = BattleMgr.GetInstance().V_OffLineNetLogic.V_OffLineGetInfo;
			SetText(m_UseTimeLabel, Util.F_Time2CNString(info.V_UseOffLineTime));
			SetText(m_LeftTimeLabel, Util.F_Time2CNString(info.V_LeftOffLineTime));
			SetText(m_LevelLabel, string.Format("{0} → {1}", info.V_OldLv, info.V_NewLv));
			SetText(m_ExpLabel, info.V_GetExp.ToString());
			SetText(m_GoldLabel, info.V_GetGold.ToString());
			SetText(m_CostLabel, info.V_CostGold.ToString());
			int[] equips = new int[] { info.V_GetItem1, info.V_GetItem2, info.V_GetItem3, info.V_GetItem4, info.V_SellItem4 };
			for (int i = 0; i < m_EquipLabels.Length && i < equips.Length; i++)
			{
				SetText(m_EquipLabels[i], equips[i].ToString());
			}
			if (m_DeadLabel != null)
			{
				m_DeadLabel.gameObject.SetActive(info.V_DeadByPlayer);
				m_DeadLabel.text = string.Format(Localization.Get("design_offline_dead"), info.V_PlayerDeadTime, info.V_AttackPlayerDead);
			}
			if (m_BagFullLabel != null)
			{
				m_BagFullLabel.gameObject.SetActive(!string.IsNullOrEmpty(info.V_BagFullTime));
				m_BagFullLabel.text = string.Format(Localization.Get("design_offline_bagfull"), info.V_BagFullTime);
			}
			if (m_MagicBookLabel != null)
			{
				m_MagicBookLabel.gameObject.SetActive(info.magicbookSwallowCount > 0);
				m_MagicBookLabel.text = string.Format(Localization.Get("design_offline_magicbook"), info.magicbookSwallowCount,
					info.magicbookSwallowExp, info.magicbookStartLevel, info.magicbookEndLevel);
			}
			SetText(m_SeekExpLabel, info.V_SeekExp.ToString());
			RefreshSeek();
		}

		/// <summary>Asks for the death exp back, while there is some and it was not got yet.</summary>
		public void F_OnClickSeek()
		{
			if (m_SeekDone || BattleMgr.GetInstance().V_OffLineNetLogic.V_OffLineGetInfo.V_SeekExp <= 0)
			{
				return;
			}
			BattleMgr.GetInstance().V_OffLineNetLogic.F_ReqDieSeekExp();
		}

		/// <summary>The death exp was given back.</summary>
		public void F_SeekExpSucess()
		{
			m_SeekDone = true;
			BattleMgr.GetInstance().V_OffLineNetLogic.V_OffLineGetInfo.V_SeekExp = 0;
			RefreshSeek();
		}

		private void RefreshSeek()
		{
			bool canSeek = !m_SeekDone && BattleMgr.GetInstance().V_OffLineNetLogic.V_OffLineGetInfo.V_SeekExp > 0;
			if (m_SeekBtn != null)
			{
				m_SeekBtn.isEnabled = canSeek;
			}
			if (m_SeekDoneMark != null)
			{
				m_SeekDoneMark.SetActive(m_SeekDone);
			}
		}

		private static void SetText(UILabel pLabel, string pText)
		{
			if (pLabel != null)
			{
				pLabel.text = pText;
			}
		}
	}
}
