using MU.Common;
using MU.Data.Config;
using MU.Define;
using System;

namespace MU.UI.Soul
{
	/// <summary>
	/// Shows the currently active stage bonus with the active colour keys.
	/// </summary>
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

		public void F_Refresh(CSoulEquip equipInfo, EM_JobSystemType pJobSystemType)
		{
			this.V_CurSoulEquip = equipInfo;
			this.selJoySytemType = pJobSystemType;
			string text = string.Format(Localization.Get("SoulEquip_Stage"), Util.F_Num2CNString(equipInfo.q_equip_steplv));
			this.m_txt_attributeStage.text = string.Format(Localization.Get("SoulEquip_AttributeNameColor"), text);
			string text2 = string.Format(Localization.Get("SoulEquip_Star"), equipInfo.q_star_num);
			this.m_txt_attributeTotalStar.text = string.Format(Localization.Get("SoulEquip_TotalStarColor"), text2);
			this.GetAddAttribute(equipInfo.q_attr);
		}

		private string GetStageName(string pStr)
		{
			if (pStr.IndexOf(";") != -1)
			{
				string[] array = pStr.Split(new char[]
				{
					';'
				});
				int num = (int)this.selJoySytemType;
				return array[num - 1].Split(new char[]
				{
					'_'
				})[1];
			}
			return string.Empty;
		}

		/// <summary>
		/// Same parsing as the row's; with no ';' the labels keep their previous values.
		/// </summary>
		private void GetAddAttribute(string pStr)
		{
			if (pStr.IndexOf(";") != -1)
			{
				string[] array = pStr.Split(new char[]
				{
					';'
				});
				if (array != null)
				{
					for (int i = 0; i < array.Length; i++)
					{
						string text = array[i];
						string[] array2 = text.Split(new char[]
						{
							'_'
						});
						if (array2 != null)
						{
							int num = int.Parse(array2[0]);
							switch (num)
							{
							case 1:
								this.m_txt_attributeHp.text = string.Format(Localization.Get("SoulEquip_HpSelColor"), array2[1]);
								break;
							case 2:
								this.m_txt_attributeDef.text = string.Format(Localization.Get("SoulEquip_DefSelColor"), array2[1]);
								break;
							case 3:
								this.m_txt_attributeBelmeza.text = string.Format(Localization.Get("SoulEquip_BelmezaSelColor"), array2[1]);
								break;
							}
						}
					}
				}
			}
		}
	}
}
