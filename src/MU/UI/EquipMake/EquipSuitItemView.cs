/*
 * Drives one equipment entry in the suit panel: the item's icon, a name prefixed with suit type
 * text, and tip labels about the suit step level for either the base or the strength suit. The
 * caller sets the suit type with F_SetSuitType and the tint flag with F_SetCanSuit, then
 * F_RefreshAll binds the item. F_RefreshSuitInfo loads the suit config for the current type and
 * redraws the name and tips from it. Clicks forward the item id to the parent PanelEquipSuit.
 */
using MU.Property;
using UnityEngine;
using MU.Scence.Battle.Model;
using System;
using MU.Common;
using MU.Data.Config;
using MU.Manager;

using MU.Define;

namespace MU.UI.EquipMake
{
	public class EquipSuitItemView : MU.UI.Base.ItemIconBase
	{
		[SerializeField]
		UILabel m_NameLabel;
		[SerializeField]
		GameObject m_SelectBg;
		[SerializeField]
		UILabel m_TipLabel; 
		[SerializeField]
		UILabel m_TipLabel2; 
		[SerializeField]
		Transform m_Pos1;
		[SerializeField]
		Transform m_Pos2;
		[SerializeField]
		GameObject m_Dot;

		/// <summary>
		/// Zero until F_RefreshAll runs; OnClick ignores clicks while it is zero.
		/// </summary>
		long m_ID;
		CEquipItem m_Item;
		bool m_IsSelect = false;		
		PanelEquipSuit m_Parent;
		bool m_CanSuit = false;
		/// <summary>
		/// Config of the suit the item holds for m_SuitType, or null; RefreshName and RefreshTipTxt
		/// branch on it.
		/// </summary>
		CSuitNew m_SuitCfg = null;
		EM_EquipSuitType m_SuitType = EM_EquipSuitType.BaseSuit;
		/// <summary>
		/// Original local position of the name label, captured by RefreshName and used to shift and
		/// restore the label.
		/// </summary>
		Vector3 m_NameOldPos = Vector3.zero;

		public CEquipItem V_Item
		{
			get{return m_Item;}
			set{m_Item = value;}
		}

		/// <summary>
		/// Requires a non-null item. RefreshName first runs with the previous suit config, then
		/// F_RefreshSuitInfo updates the config and draws the name again.
		/// </summary>
		public void F_RefreshAll(CEquipItem item)
		{
			m_ID = item.V_ID;
			m_Item = item;
			base.F_Refresh(item);
			RefreshName();
			F_RefreshSuitInfo();
		}

		public void F_SetParent(MU.UI.EquipMake.PanelEquipSuit parent)
		{
			m_Parent = parent;
		}

		/// <summary>
		/// Stores the flag for RefreshTipTxt and tints the icon white or black. The tip shows the
		/// flag only after the next F_RefreshSuitInfo.
		/// </summary>
		public void F_SetCanSuit(bool canSuit)
		{
			m_CanSuit = canSuit;
			if (canSuit)
			{
				m_Icon.color = Color.white;
			}
			else
			{
				m_Icon.color = Color.black;
			}
		}

		/// <summary>
		/// Returns the largest leading count among entries shaped count:value and separated by ';'.
		/// Entries without ':' are skipped, and a non-numeric count makes int.Parse throw. Example:
		/// "2:a;4:b" returns 4; an empty string returns 0.
		/// </summary>
		private int GetMaxSuitCnt(string txt)
		{
			int ret = 0;
			string[] splits = txt.Split(';');
			for (int i = 0; i < splits.Length; i++)
			{
				string[] s = splits[i].Split(':');
				if (s.Length > 1)
				{
					int cnt = int.Parse(s[0]);
					if (ret < cnt)
					{
						ret = cnt;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Picks the tip text for one of four cases: a blocked item, a strength suit without an
		/// epic id, an item already in a suit, or an item not yet in one.
		/// </summary>
		private void RefreshTipTxt()
		{
			if (!m_CanSuit)
			{
				m_TipLabel.gameObject.SetActive(true);
				m_TipLabel2.gameObject.SetActive(false);
				// The key ends in 1 for the base suit and 2 for any other type.
				m_TipLabel.text = Localization.Get("suit_Tip_CannotSuit" + ((m_SuitType == EM_EquipSuitType.BaseSuit) ? "1": "2"));
				m_TipLabel.transform.localPosition = m_Pos2.localPosition;
			}
			else
			{
                if (m_SuitType == EM_EquipSuitType.StrengthSuit && m_Item.V_NewSuitEpicId <= 0)
                {
                    m_TipLabel.gameObject.SetActive(true);
                    m_TipLabel2.gameObject.SetActive(false);
                    m_TipLabel.text = string.Format(Localization.Get("design_newsuit_desc5"), 1);
                    m_TipLabel.transform.localPosition = m_Pos2.localPosition;
                    return;
                }
                if (m_SuitCfg != null)//说明已经套上这个装备了
                {
                    // The second label shows the current step level, the item's maximum step level
                    // and the suit count.
                    int oneCount = UtilItem.GetSuitCount(m_SuitType, m_SuitCfg.q_id);
                    m_TipLabel2.text = string.Format(Localization.Get("design_newsuit_desc3"), m_SuitCfg.q_equip_steplv, m_Item.F_GetSuitMaxSteplv(), oneCount);
                    m_TipLabel2.gameObject.SetActive(true);
                    string txt = Localization.Get(m_SuitType == EM_EquipSuitType.BaseSuit ? "design_suit_type3" : "design_suit_type4");
                    if (!m_Item.F_IsSuitMaxStepLv(m_SuitType))
                    {
                        m_TipLabel.text = string.Empty;
                        // For strength suits, the next-level tip appears only once the current
                        // suit reaches the epic suit's step level, and it names the level after
                        // that one. Otherwise the label stays visible but empty.
                        if (m_SuitType == EM_EquipSuitType.StrengthSuit)
                        {
                            if (m_Item.V_NewSuitEpicId > 0)
                            {
                                CSuitNew csn = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(m_Item.V_NewSuitEpicId);
                                if (m_SuitCfg.q_equip_steplv >= csn.q_equip_steplv)
                                {
                                    m_TipLabel.text = string.Format(Localization.Get("design_newsuit_desc5"), csn.q_equip_steplv + 1);
                                }
                            }
                        }
                        else
                        {
                            m_TipLabel.text = string.Format(Localization.Get("design_newsuit_desc4"), m_SuitCfg.q_equip_steplv + 1, txt);
                        }
                        m_TipLabel.transform.localPosition = m_Pos1.localPosition;
                        m_TipLabel.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_TipLabel.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Asks for the next suit id from no current suit; for strength suits with an
                    // epic id, the epic's step level is passed too. If no id or config is found,
                    // both labels keep their earlier state.
                    int id = 0;
                    if (m_SuitType == EM_EquipSuitType.StrengthSuit && m_Item.V_NewSuitEpicId > 0)
                    {
                        CSuitNew csn = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(m_Item.V_NewSuitEpicId);
                        if (csn != null)
                        {
                            id = m_Item.F_GetNextSuitNewId((int)m_SuitType, -1, csn.q_equip_steplv);
                        }
                    }
                    else
                    {
                        id = m_Item.F_GetNextSuitNewId((int)m_SuitType, -1, -1);
                    }

                    if (id > 0)
                    {
                        CSuitNew newCfg = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(id);
                        if (newCfg != null)
                        {
                            int oneCount = UtilItem.GetSuitCount(m_SuitType, newCfg.q_id);
                            m_TipLabel2.gameObject.SetActive(true);
                            m_TipLabel2.text = string.Format(Localization.Get("design_newsuit_desc3"), 0, m_Item.F_GetSuitMaxSteplv(), oneCount);

                            string suitTxt = Localization.Get(m_SuitType == EM_EquipSuitType.BaseSuit ? "design_suit_type3" : "design_suit_type4");
                            // The first tip shows only when the next suit's step level is below
                            // the item's own step level.
                            if (newCfg.q_equip_steplv < m_Item.V_Cfg.q_equip_steplv)
                            {
                                m_TipLabel.gameObject.SetActive(true);
                                m_TipLabel.text = string.Format(Localization.Get("design_newsuit_desc4"), newCfg.q_equip_steplv, suitTxt);
                                m_TipLabel.transform.localPosition = m_Pos1.localPosition;
                            }
                            else
                            {
                                m_TipLabel.gameObject.SetActive(false);
                            }
                        }
                    }
                }
			}
		}

		private void RefreshName()
		{
			// Captured only while the cached value is still zero.
			if (m_NameOldPos == Vector3.zero)
			{
				m_NameOldPos = m_NameLabel.transform.localPosition;
			}
			string name = m_Item.V_Cfg.q_name;
			if (m_SuitCfg != null)
			{
				string suitStr = string.Empty;
				if (m_SuitCfg.q_type == 1)
				{
					suitStr = Localization.Get("design_suit_type1");
				}
				else if (m_SuitCfg.q_type == 2)
				{
					suitStr = Localization.Get("design_suit_type2");
				}
				name = suitStr + name;
				// A suit name moves the label 10 units left of its original position.
				m_NameLabel.transform.localPosition = new Vector3(m_NameOldPos.x - 10, m_NameOldPos.y, m_NameOldPos.z);
			}
			else
			{
				m_NameLabel.transform.localPosition = m_NameOldPos;
			}
			// The color string from UtilItem serves as a format string, with the name as its
			// argument.
			name = string.Format(UtilItem.F_GetEquipNameColor(m_Item), name);
			m_NameLabel.text = name;
		}

		public void F_SetSuitType(EM_EquipSuitType type)
		{
			m_SuitType = type;
		}

		/// <summary>
		/// Reloads the config only when the suit id changed; an id of 0 or less clears it.
		/// </summary>
		public void F_RefreshSuitInfo()
		{
			int id = m_Item.F_GetSuitId(m_SuitType);

			if (id > 0)
			{
				if ((m_SuitCfg == null) || (m_SuitCfg.q_id != id))
				{
					m_SuitCfg = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(id);
				}
			}
			else
			{
				m_SuitCfg = null;
			}
			RefreshName();
			RefreshTipTxt();
		}

		public int F_GetSuitId()
		{
			if (m_SuitCfg != null)
			{
				return m_SuitCfg.q_id;
			}
			return 0;
		}

		public void F_SetSelect(bool isSelect)
		{
			// Skips the SetActive call when the state is unchanged.
			if(m_IsSelect == isSelect) return;
			
			m_IsSelect = isSelect;
			m_SelectBg.SetActive(isSelect);
		}

		public void F_ShowDot(bool show)
		{
			m_Dot.SetActive(show);
		}
		
		/// <summary>
		/// Passes false as the second argument to the parent.
		/// </summary>
		protected override void OnClick()
		{
			if(m_ID == 0)
				return;
			if(null!=m_Parent)
			{
				m_Parent.F_SetSelectItem(m_ID, false);
			}
		}
	}
}
