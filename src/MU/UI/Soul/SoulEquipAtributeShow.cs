/*
 * Renders one tier row in the soul equipment list. F_Refresh fills the labels from a config row
 * and caches the stage text, star count and attribute values. F_ChangeActive can then redraw the
 * row as highlighted or dimmed without reading the config again. PanelSoulEquip calls
 * F_ChangeActive on every row after each refresh, so the highlight state always comes from that
 * call.
 */
using MU.Common;
using MU.Data.Config;
using MU.Define;
using System;

namespace MU.UI.Soul
{
	public class SoulEquipAtributeShow : BaseMonoBehaviour
	{
		[UnityEngine.SerializeField]
		private UILabel m_txt_attributeStage;

		[UnityEngine.SerializeField]
		private UILabel m_txt_attributeTotalStar;

		[UnityEngine.SerializeField]
		private UILabel m_txt_attributeHp;

		[UnityEngine.SerializeField]
		private UILabel m_txt_attributeDef;

		[UnityEngine.SerializeField]
		private UILabel m_txt_attributeBelmeza;

		[UnityEngine.SerializeField]
		private UILabel m_txt_staticHp;

		[UnityEngine.SerializeField]
		private UILabel m_txt_staticDef;

		[UnityEngine.SerializeField]
		private UILabel m_txt_staticBelmeza;

		/// <summary>
		/// Compared by reference in PanelSoulEquip to decide which row is highlighted.
		/// </summary>
		public CSoulEquip V_CurSoulEquip;

		private EM_JobSystemType selJoySytemType = EM_JobSystemType.None;

		/// <summary>
		/// Cached by F_Refresh and GetAddAttribute for F_ChangeActive. An attribute missing from a
		/// new q_attr keeps its previous value.
		/// </summary>
		private string stName;

		private int starNum;

		private string hp;

		private string def;

		private string belmeza;

		/// <summary>
		/// Stage and star use the dimmed "ShowColor" formats, and attribute values use the "Sel"
		/// formats until F_ChangeActive rewrites them.
		/// </summary>
		public void F_Refresh(CSoulEquip equipInfo, EM_JobSystemType pJobSystemType)
		{
			this.V_CurSoulEquip = equipInfo;
			this.selJoySytemType = pJobSystemType;
			string stageName = string.Format(Localization.Get("SoulEquip_Stage"), Util.F_Num2CNString(equipInfo.q_equip_steplv));
			this.m_txt_attributeStage.text = string.Format(Localization.Get("SoulEquip_AttributeNameShowColor"), stageName);
			string starText = string.Format(Localization.Get("SoulEquip_Star"), equipInfo.q_star_num);
			this.m_txt_attributeTotalStar.text = string.Format(Localization.Get("SoulEquip_TotalStarShowColor"), starText);
			this.stName = stageName;
			this.starNum = equipInfo.q_star_num;
			this.GetAddAttribute(equipInfo.q_attr);
		}

		/// <summary>
		/// Same lookup as PanelSoulEquip.GetStageName: it takes the second '_' part of the entry at
		/// the job value minus 1.
		/// </summary>
		private string GetStageName(string pStr)
		{
			if (pStr.IndexOf(";") != -1)
			{
				string[] jobEntries = pStr.Split(new char[]
				{
					';'
				});
				int jobIndex = (int)this.selJoySytemType;
				return jobEntries[jobIndex - 1].Split(new char[]
				{
					'_'
				})[1];
			}
			return string.Empty;
		}

		/// <summary>
		/// q_attr is ';'-separated "type_value" pairs; type 1 is hp, 2 def and 3 belmeza, and other
		/// types are skipped. Text with no ';' leaves the labels unchanged, so one pair alone is
		/// not shown.
		/// </summary>
		private void GetAddAttribute(string pStr)
		{
			if (pStr.IndexOf(";") != -1)
			{
				string[] attrPairs = pStr.Split(new char[]
				{
					';'
				});
				if (attrPairs != null)
				{
					for (int i = 0; i < attrPairs.Length; i++)
					{
						string attrPair = attrPairs[i];
						string[] typeAndValue = attrPair.Split(new char[]
						{
							'_'
						});
						if (typeAndValue != null)
						{
							// A type that is not numeric makes int.Parse throw, and a pair with no
							// '_' throws when index 1 is read.
							int attrType = int.Parse(typeAndValue[0]);
							switch (attrType)
							{
							case 1:
								this.m_txt_attributeHp.text = string.Format(Localization.Get("SoulEquip_HpSelColor"), typeAndValue[1]);
								this.hp = typeAndValue[1];
								break;
							case 2:
								this.m_txt_attributeDef.text = string.Format(Localization.Get("SoulEquip_DefSelColor"), typeAndValue[1]);
								this.def = typeAndValue[1];
								break;
							case 3:
								this.m_txt_attributeBelmeza.text = string.Format(Localization.Get("SoulEquip_BelmezaSelColor"), typeAndValue[1]);
								this.belmeza = typeAndValue[1];
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// true uses the "Color", "SelColor" and "Activ" keys; false uses the "ShowColor",
		/// "UnSelColor" and "DisActiv" keys. The static labels change along with the values.
		/// </summary>
		public void F_ChangeActive(bool pActive)
		{
			if (pActive)
			{
				this.m_txt_attributeStage.text = string.Format(Localization.Get("SoulEquip_AttributeNameColor"), this.stName);
				string starText = string.Format(Localization.Get("SoulEquip_Star"), this.starNum);
				this.m_txt_attributeTotalStar.text = string.Format(Localization.Get("SoulEquip_TotalStarColor"), starText);
				this.m_txt_attributeHp.text = string.Format(Localization.Get("SoulEquip_HpSelColor"), this.hp);
				this.m_txt_attributeDef.text = string.Format(Localization.Get("SoulEquip_HpSelColor"), this.def);
				this.m_txt_attributeBelmeza.text = string.Format(Localization.Get("SoulEquip_HpSelColor"), this.belmeza);
				this.m_txt_staticHp.text = Localization.Get("SoulEquip_ActivHp");
				this.m_txt_staticDef.text = Localization.Get("SoulEquip_ActivDef");
				this.m_txt_staticBelmeza.text = Localization.Get("SoulEquip_ActivBelmeza");
			}
			else
			{
				this.m_txt_attributeStage.text = string.Format(Localization.Get("SoulEquip_AttributeNameShowColor"), this.stName);
				string starText = string.Format(Localization.Get("SoulEquip_Star"), this.starNum);
				this.m_txt_attributeTotalStar.text = string.Format(Localization.Get("SoulEquip_TotalStarShowColor"), starText);
				this.m_txt_attributeHp.text = string.Format(Localization.Get("SoulEquip_HpUnSelColor"), this.hp);
				this.m_txt_attributeDef.text = string.Format(Localization.Get("SoulEquip_HpUnSelColor"), this.def);
				this.m_txt_attributeBelmeza.text = string.Format(Localization.Get("SoulEquip_HpUnSelColor"), this.belmeza);
				this.m_txt_staticHp.text = Localization.Get("SoulEquip_DisActivHp");
				this.m_txt_staticDef.text = Localization.Get("SoulEquip_DisActivDef");
				this.m_txt_staticBelmeza.text = Localization.Get("SoulEquip_DisActivBelmeza");
			}
		}
	}
}
