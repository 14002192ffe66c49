/*
 * Shows the tier row currently reached, in the panel's m_CurAttribute area. It parses q_attr the
 * same way as SoulEquipAtributeShow, but always uses the highlighted formats and caches nothing.
 */
using MU.Common;
using MU.Data.Config;
using MU.Define;
using System;

namespace MU.UI.Soul
{
	public class SoulEquipCurAtribute : BaseMonoBehaviour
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

		public CSoulEquip V_CurSoulEquip;

		private EM_JobSystemType selJoySytemType = EM_JobSystemType.None;

		/// <summary>
		/// Overwrites stage and star text. Attribute labels that are absent from q_attr keep their
		/// previous text.
		/// </summary>
		public void F_Refresh(CSoulEquip equipInfo, EM_JobSystemType pJobSystemType)
		{
			this.V_CurSoulEquip = equipInfo;
			this.selJoySytemType = pJobSystemType;
			string stageText = string.Format(Localization.Get("SoulEquip_Stage"), Util.F_Num2CNString(equipInfo.q_equip_steplv));
			this.m_txt_attributeStage.text = string.Format(Localization.Get("SoulEquip_AttributeNameColor"), stageText);
			string starText = string.Format(Localization.Get("SoulEquip_Star"), equipInfo.q_star_num);
			this.m_txt_attributeTotalStar.text = string.Format(Localization.Get("SoulEquip_TotalStarColor"), starText);
			this.GetAddAttribute(equipInfo.q_attr);
		}

		/// <summary>
		/// Picks the entry at the job enum value minus 1 and returns its second '_' part; a name
		/// with no ';' gives an empty string.
		/// </summary>
		private string GetStageName(string pStr)
		{
			if (pStr.IndexOf(";") != -1)
			{
				string[] stageEntries = pStr.Split(new char[]
				{
					';'
				});
				int jobSystemIdx = (int)this.selJoySytemType;
				return stageEntries[jobSystemIdx - 1].Split(new char[]
				{
					'_'
				})[1];
			}
			return string.Empty;
		}

		/// <summary>
		/// Reads ';'-separated "type_value" pairs, with type 1 for hp, 2 for def and 3 for belmeza.
		/// Text without ';' changes no label, and other types are skipped.
		/// </summary>
		private void GetAddAttribute(string pStr)
		{
			if (pStr.IndexOf(";") != -1)
			{
				string[] attrEntries = pStr.Split(new char[]
				{
					';'
				});
				if (attrEntries != null)
				{
					for (int i = 0; i < attrEntries.Length; i++)
					{
						string attrEntry = attrEntries[i];
						string[] attrPair = attrEntry.Split(new char[]
						{
							'_'
						});
						if (attrPair != null)
						{
							int attrType = int.Parse(attrPair[0]);
							switch (attrType)
							{
							case 1:
								this.m_txt_attributeHp.text = string.Format(Localization.Get("SoulEquip_HpSelColor"), attrPair[1]);
								break;
							case 2:
								this.m_txt_attributeDef.text = string.Format(Localization.Get("SoulEquip_DefSelColor"), attrPair[1]);
								break;
							case 3:
								this.m_txt_attributeBelmeza.text = string.Format(Localization.Get("SoulEquip_BelmezaSelColor"), attrPair[1]);
								break;
							}
						}
					}
				}
			}
		}
	}
}
