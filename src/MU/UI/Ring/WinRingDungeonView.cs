using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace MU.UI.Ring
{
	/// <summary>
	/// Ring chapter check window (EM_WinType.WinRingDungeon, prefab mission/WinRingDungeon).
	/// F_ReqCheckChapter asks the server how ready the player is for a chapter; the answer
	/// (ResChapterCheckMessage, routed here by RingNetLogic while the window exists) shows the
	/// player's attack and defence, the armor and weapon strengthen checks against the chapter's
	/// q_armor_strength / q_weapon_strength, the magic book level against q_magicbook_level, and
	/// how many chapter tasks and equipment checks are met (a status byte of 1 is met). The window
	/// is shown again when the answer arrives.
	/// </summary>
	public class WinRingDungeonView : BaseWindow
	{
		[SerializeField] UILabel m_AttackLabel = null;
		[SerializeField] UILabel m_DefenceLabel = null;
		[SerializeField] UILabel m_ArmorLabel = null;
		[SerializeField] UILabel m_WeaponLabel = null;
		[SerializeField] UILabel m_MagicBookLabel = null;
		[SerializeField] UILabel m_TaskLabel = null;
		[SerializeField] UILabel m_EquipLabel = null;

		const string OK_COLOR = "[1eff00]";
		const string NOT_COLOR = "[ff0000]";

		int m_Chapter;

		public int V_Chapter
		{
			get { return m_Chapter; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinRingDungeon;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		public void F_ReqCheckChapter(int pChapter)
		{
			m_Chapter = pChapter;
			MU.Ring.RingMgr.GetInstance().v_net.F_ReqChapterCheck(pChapter);
		}

		public void F_RefreshStrategy(ResChapterCheckMessage pMsg)
		{
			if (pMsg == null)
				return;
			CChapter cfg = DBMgr.GetInstance().V_RingChapterConfigDB.F_GetRingChapter(m_Chapter);
			SetText(m_AttackLabel, pMsg.attack.ToString());
			SetText(m_DefenceLabel, pMsg.defence.ToString());
			SetText(m_ArmorLabel, Colored(pMsg.armorStrStatus == 1, cfg != null ? cfg.q_armor_strength.ToString() : string.Empty));
			SetText(m_WeaponLabel, Colored(pMsg.weaponStrStatus == 1, cfg != null ? cfg.q_weapon_strength.ToString() : string.Empty));
			int needBook = cfg != null ? cfg.q_magicbook_level : 0;
			SetText(m_MagicBookLabel, Colored(pMsg.magicBookLevel >= needBook, pMsg.magicBookLevel + "/" + needBook));
			SetText(m_TaskLabel, CountMet(pMsg.taskStatus));
			SetText(m_EquipLabel, CountMet(pMsg.equipStatus));
			gameObject.SetActive(true);
		}

		/// <summary>
		/// "met/total", green when every entry is met.
		/// </summary>
		static string CountMet(List<byte> status)
		{
			int met = 0;
			for (int i = 0; i < status.Count; i++)
			{
				if (status[i] == 1)
					met++;
			}
			return Colored(met == status.Count, met + "/" + status.Count);
		}

		static string Colored(bool ok, string text)
		{
			return (ok ? OK_COLOR : NOT_COLOR) + text + "[-]";
		}

		static void SetText(UILabel label, string text)
		{
			if (label != null)
				label.text = text;
		}
	}
}
