/*
 * Fills the tip from one CSoulAwakening row in a single call, reading the bag for the owned count
 * of the cost item and the promotion model for the lit state. Config strings are parsed leniently:
 * malformed parts are skipped, not raised as errors.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Bag;
using MU.Scence.Battle;

namespace MU.UI.Promotion
{
	/// <summary>
	/// Tip of one soul grid / dragon chip: its name, the attributes it adds (q_attribute,
	/// "type_value" pairs joined by ','), what lighting it costs (q_lightening_cost,
	/// "itemId_count", with the owned count) and whether it is lit.
	/// </summary>
	public class WinSoulGridTips : BaseWindow
	{
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UILabel m_AttrLabel;
		[SerializeField]
		private UILabel m_CostLabel;
		[SerializeField]
		private MU.UI.Base.ItemIconBase m_CostIcon;
		[SerializeField]
		private GameObject m_LightMark;
		[SerializeField]
		private GameObject m_NotLightMark;

		private CSoulAwakening m_Data;

		public CSoulAwakening V_Data
		{
			get { return m_Data; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinSoulGridTips;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		public void F_InitSoulTips(CSoulAwakening pData, bool pIsFourTrans)
		{
			m_Data = pData;
			// With null data V_Data becomes null and every label keeps what it showed before.
			if (pData == null)
			{
				return;
			}
			if (m_NameLabel != null)
			{
				m_NameLabel.text = pData.q_lattice_name;
			}
			if (m_AttrLabel != null)
			{
				List<string> lines = new List<string>();
				if (!string.IsNullOrEmpty(pData.q_attribute))
				{
					string[] attrs = pData.q_attribute.Split(',');
					for (int i = 0; i < attrs.Length; i++)
					{
						string[] kv = attrs[i].Split('_');
						int type, val;
						// A pair counts only when it splits into exactly two integers; "3_150"
						// gives one line for type 3 value 150, while "3_x" or "3" is dropped.
						if (kv.Length == 2 && int.TryParse(kv[0], out type) && int.TryParse(kv[1], out val))
						{
							lines.Add(UtilItem.F_GetCommonOneAttr(type, val, true));
						}
					}
				}
				// No valid pair leaves the label empty, since joining an empty array gives an
				// empty string.
				m_AttrLabel.text = string.Join("\n", lines.ToArray());
			}
			// The cost is a single item: "1001_5" means item 1001, 5 needed; any other shape
			// clears the cost label and leaves the icon as it was.
			string[] cost = string.IsNullOrEmpty(pData.q_lightening_cost) ? new string[0] : pData.q_lightening_cost.Split('_');
			int itemId, need;
			if (cost.Length == 2 && int.TryParse(cost[0], out itemId) && int.TryParse(cost[1], out need))
			{
				int have = BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId);
				if (m_CostIcon != null)
				{
					m_CostIcon.F_Refresh(itemId);
				}
				if (m_CostLabel != null)
				{
					// NGUI colour tags paint the owned count red when short: having 2 of 5 shows
					// [ff0000]2[-]/5, having 5 of 5 shows plain 5/5.
					m_CostLabel.text = have < need ? string.Format("[ff0000]{0}[-]/{1}", have, need) : string.Format("{0}/{1}", have, need);
				}
			}
			else if (m_CostLabel != null)
			{
				m_CostLabel.text = string.Empty;
			}
			// The lit state comes from the promotion model, keyed by lattice id and the
			// fourth/fifth flag, not from the config.
			bool isLight = PromotionMgr.GetInstance().V_model.F_CheckSoulGridLightUp(pData.q_lattice_id, pIsFourTrans);
			if (m_LightMark != null)
			{
				m_LightMark.SetActive(isLight);
			}
			if (m_NotLightMark != null)
			{
				m_NotLightMark.SetActive(!isLight);
			}
		}

		/// <summary>
		/// Public wrapper so a button can close the tip through the base window's close handler.
		/// </summary>
		public void OnClickClose()
		{
			OnClickCloseBtn();
		}
	}
}
