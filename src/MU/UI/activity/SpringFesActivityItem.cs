/*
 * F_Init caches the server box and the activity id, resolves the box's name config by qid, and
 * sets every widget from the box's status, canUpgrade and upgraded flags. The click handlers read
 * only that cached box, re-check its flags and send one request each. Nothing here changes state
 * after a request: the row keeps its look until F_Init is called again with a fresh box.
 */
using System.Collections.Generic;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// One reward box of the spring-festival tab (SpringFestivalBoxBean): its name (CBlessBox),
	/// the blessing it needs, its items (the upgraded set once upgraded) and its state. status
	/// 1 is claimable, 2 claimed, anything else still collecting; the get button opens the box
	/// (ReqSpringFestivalRedbag) and the upgrade button, shown while canUpgrade, upgrades it.
	/// </summary>
	public class SpringFesActivityItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UILabel m_BlessLabel;
		[SerializeField]
		private List<ItemIconBase> m_Icons = new List<ItemIconBase>();
		[SerializeField]
		private UIButton m_GetBtn;
		[SerializeField]
		private UIButton m_UpgradeBtn;
		[SerializeField]
		private GameObject m_HasGetMark;
		[SerializeField]
		private GameObject m_UpgradedMark;

		private SpringFestivalBoxBean m_Box;
		private int m_ActivityId;
		private EM_WinType m_WinType;

		void Start()
		{
			if (m_GetBtn != null)
			{
				EventDelegate.Set(m_GetBtn.onClick, OnClickGet);
			}
			if (m_UpgradeBtn != null)
			{
				EventDelegate.Set(m_UpgradeBtn.onClick, OnClickUpgrade);
			}
		}

		public void F_Init(SpringFestivalBoxBean box, int activityId, EM_WinType winType)
		{
			m_Box = box;
			m_ActivityId = activityId;
			m_WinType = winType;
			if (box == null)
			{
				return;
			}
			CBlessBox cfg = DBMgr.GetInstance().V_SpringFestivalCfgDB.F_GetGiftConfig(box.qid);
			if (m_NameLabel != null)
			{
				m_NameLabel.text = cfg != null ? cfg.q_name : string.Empty;
			}
			if (m_BlessLabel != null)
			{
				m_BlessLabel.text = box.bless.ToString();
			}
			// An upgraded box with an empty itemsAfterUpgrade falls back to its base items, so the
			// row never ends up with an empty item list.
			string items = box.upgraded && !string.IsNullOrEmpty(box.itemsAfterUpgrade) ? box.itemsAfterUpgrade : box.items;
			ItemDatas datas = UtilItem.ParseItemDatas(items, true, ';');
			// Icons past the parsed item count are hidden; items beyond the number of icons get no
			// slot.
			for (int i = 0; i < m_Icons.Count; i++)
			{
				bool show = i < datas.V_datas.Count;
				m_Icons[i].gameObject.SetActive(show);
				if (show)
				{
					m_Icons[i].F_Refresh(datas.V_datas[i].GetItemInfo());
					m_Icons[i].F_SetNum(datas.V_datas[i].V_num);
				}
			}
			if (m_GetBtn != null)
			{
				// Status 0 shows a disabled get button, 1 an enabled one, and 2 hides it and shows
				// the claimed mark instead.
				m_GetBtn.gameObject.SetActive(box.status != 2);
				m_GetBtn.isEnabled = box.status == 1;
			}
			if (m_HasGetMark != null)
			{
				m_HasGetMark.SetActive(box.status == 2);
			}
			if (m_UpgradeBtn != null)
			{
				// Upgrading is offered only before the box is claimed and only once, since
				// upgraded hides the button for good.
				m_UpgradeBtn.gameObject.SetActive(box.canUpgrade && !box.upgraded && box.status != 2);
			}
			if (m_UpgradedMark != null)
			{
				m_UpgradedMark.SetActive(box.upgraded);
			}
		}

		void OnClickGet()
		{
			if (m_Box != null && m_Box.status == 1)
			{
				ActivityMgr.GetInstance().V_NetLogic.F_ReqSpringFestivalRedbag(m_ActivityId, m_Box.qid);
			}
		}

		void OnClickUpgrade()
		{
			// A claimed box already hides this button (see F_Init), so only the upgrade flags are
			// checked again here.
			if (m_Box != null && m_Box.canUpgrade && !m_Box.upgraded)
			{
				ActivityMgr.GetInstance().V_NetLogic.F_ReqSpringFestivalUpgrade(m_ActivityId, m_Box.qid);
			}
		}
	}
}
