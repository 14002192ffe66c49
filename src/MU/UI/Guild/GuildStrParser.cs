/*
 * Static helpers that turn guild data into display strings for the UI: role labels, a member's
 * last-online text, level-gated feature messages, research bonus lines, countdown clocks, damage
 * figures, weekday names and contribution prompts. Most of them pick a GuildText or Localization
 * template and either substitute "[#s1]"/"[#s2]" placeholders or wrap values in bracketed colour
 * tags such as "[e2be6e]...[-]". F_GetItemList is the one real parser: it turns a ';' and '_'
 * delimited reward string into ItemInfo records. The methods hold no shared state, so they can be
 * called in any order.
 */
using System;
using System.Text.RegularExpressions;
using MU.Data.Net;
using MU.Base.Guild;
using MU.Define;
using MU.Data.Config;

namespace MU.UI.Guild
{
	public class GuildStrParser
	{  
		/// <summary>
		/// Maps each of the four known power levels to its label; any other enum value yields an
		/// empty string.
		/// </summary>
		public static string F_GetPowerLevelById(EM_GuildPowerLevel le)
		{
			switch(le)
			{
			case EM_GuildPowerLevel.Chief:
				return GuildText.v_MengZhu;
			case EM_GuildPowerLevel.DeputyChief:
				return GuildText.v_FuMengZhu;
			case EM_GuildPowerLevel.Elite:
				return GuildText.v_ZhanMengJingYing;
			case EM_GuildPowerLevel.General:
				return GuildText.v_ZhanMengChengYuan;
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Keeps only the text after the first '.', so "12.Name" becomes "Name" and "a.b.c" becomes
		/// "b.c"; a name with no dot comes back unchanged, and a null name throws.
		/// </summary>
		public static string F_FilterName(string name)
		{
			int first=name.IndexOf('.');
			if(first>=0)
			{
				string outname=name.Substring(first + 1);
				return outname;
			}
			return name;
		}
		
		public static string F_GetLastTimeName(GuildMember gm)
		{
			string result="";
			if(gm.V_bOnLine)
			{
				result=GuildText.v_ZaiXian;
				return result;
			}
			
			// F_GetOffLineTime is invoked before any V_OffLine* field is read, and the chain below
			// depends on what those fields hold afterwards.
			gm.F_GetOffLineTime();
			// Only the largest non-zero unit from year down to hour is shown, so two months and
			// three days prints just the month count. For minutes, 30 to 60 gives
			// v_BanXiaoShiQian, under 1 gives v_GangGang, and anything else prints the count, e.g.
			// 12 gives "12" plus v_FenZhongQian.
			if(gm.V_OffLineYear>0)
				result+=string.Empty+(gm.V_OffLineYear)+GuildText.v_NianQian;
			else if(gm.V_OffLineMonth>0)
				result+=string.Empty+(gm.V_OffLineMonth)+GuildText.v_YueQian;
			else if(gm.V_OffLineWeek>0)
				result+=string.Empty+(gm.V_OffLineWeek)+GuildText.v_ZhouQian;
			else if(gm.V_OffLineDay>0)
				result+=string.Empty+(gm.V_OffLineDay)+GuildText.v_TianQian;
			else if(gm.V_OffLineHour>0)
				result+=string.Empty+(gm.V_OffLineHour)+GuildText.v_XiaoShiQian;
			else if(gm.V_OffLineMinute>=30 && gm.V_OffLineMinute<=60)
				result+=GuildText.v_BanXiaoShiQian;
			else if(gm.V_OffLineMinute<1)
				result+=GuildText.v_GangGang;
			else 
				result+=string.Empty+gm.V_OffLineMinute+GuildText.v_FenZhongQian;
			return result;
		}

		/// <summary>
		/// Fills the "[#s1]" placeholder with the level number; the boss and research variants
		/// below follow the same pattern.
		/// </summary>
		public static string F_GetGuildShopOpen(int iLevel)
		{
			return GuildText.v_ZhanMengShangDianDengJi.Replace("[#s1]",""+iLevel);
		}

		public static string F_GetGuildBossOpen(int iLevel)
		{
			return GuildText.v_ZhanMengBossKaiQi.Replace("[#s1]",""+iLevel);
		}

		public static string F_GetGuildStudyOpen(int iLevel)
		{
			return GuildText.v_ZhanMengYanJiuSuoKaiQi.Replace("[#s1]",""+iLevel);
		}

		/// <summary>
		/// Joins the tech name, its level and v_Ji; a null Tec gives an empty string.
		/// </summary>
		public static string F_GetGuildStudySkillName(GuildStudyType StudyType,CBannerTec Tec)
		{
			if(Tec!=null)
			{
				return Tec.q_name+ Tec.q_level + GuildText.v_Ji;
			}
			return string.Empty;
		}

		public static string F_GetGuildStudyLastAdd(GuildStudyType StudyType,CBannerTec Tec,bool bStudy,bool bNext = false)
		{
			if(Tec!=null)
			{
				float bonusPercent=0;
				// When bStudy is false the text stays "0", so the line reads "+0%".
				string bonusText="0";
				if(bStudy)
				{
					// q_attr is divided by 100 and only as many decimals as needed are kept: 125
					// gives "1.25", 120 gives "1.2" and 300 gives "3".
					bonusPercent=Tec.q_attr/100f;
					if(Tec.q_attr%10>0)
						bonusText=string.Format("{0:#0.00}",bonusPercent);
					else if(Tec.q_attr%100>0)
						bonusText=string.Format("{0:#0.0}",bonusPercent);
					else
						bonusText=""+bonusPercent;
				}
				// The next-level form puts the v_XiaYiji prefix in one colour and the stat label
				// in a second; any study type not listed falls through to an empty string.
				if(bNext)
				{
					switch(StudyType)
					{
					case GuildStudyType.StudyBlood:
						return "[e2be6e]" + GuildText.v_XiaYiji +  "[-][fffffe]" + GuildText.v_JiChuShengMingYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyDefense:
						return "[e2be6e]" + GuildText.v_XiaYiji +  "[-][fffffe]" + GuildText.v_JiChuFangYuYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyAttack:
						return "[e2be6e]" + GuildText.v_XiaYiji +  "[-][fffffe]" + GuildText.v_JiChuGongJiYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyDodge:
						return "[e2be6e]" + GuildText.v_XiaYiji +  "[-][fffffe]" + GuildText.v_JiChuShanBiYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyHit:
						return "[e2be6e]" + GuildText.v_XiaYiji +  "[-][fffffe]" + GuildText.v_JiChuMingZhongYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyElemAttack:
						return "[e2be6e]" + GuildText.v_XiaYiji +  "[-][fffffe]" + GuildText.v_JiChuYuansuGongJiYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyElemDefense:
						return "[e2be6e]" + GuildText.v_XiaYiji +  "[-][fffffe]" + GuildText.v_JiChuYuanSuFangYuYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					default:
						break;
					}
				}
				else
				{
					switch(StudyType)
					{
					case GuildStudyType.StudyBlood:
						return "[e2be6e]" + GuildText.v_JiChuShengMingYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyDefense:
						return "[e2be6e]"+ GuildText.v_JiChuFangYuYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyAttack:
						return "[e2be6e]"+ GuildText.v_JiChuGongJiYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyDodge:
						return "[e2be6e]"+ GuildText.v_JiChuShanBiYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyHit:
						return "[e2be6e]"+ GuildText.v_JiChuMingZhongYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyElemAttack:
						return "[e2be6e]"+ GuildText.v_JiChuYuansuGongJiYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					case GuildStudyType.StudyElemDefense:
						return "[e2be6e]"+ GuildText.v_JiChuYuanSuFangYuYongJiuJiaCheng + "[-][1eff00]+"+bonusText+"%[-]";
					default:
						break;
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Only StudyAttack uses attributeMax, shown as a "min-max" range; every other type shows
		/// attributeMin alone.
		/// </summary>
		public static string F_GetGuildStudyBaseInfo(GuildStudyType StudyType,int attributeMin,int attributeMax)
		{
			switch(StudyType)
			{
			case GuildStudyType.StudyBlood:
				return "[e2be6e]" + GuildText.v_DangQianJiChuShengMingZhi + "[-][fffffe]"+attributeMin+"[-]";
			case GuildStudyType.StudyDefense:
				return "[e2be6e]"+ GuildText.v_DangQianJiChuFangYuZhi + "[-][fffffe]"+attributeMin+"[-]";
			case GuildStudyType.StudyAttack:
				return "[e2be6e]"+ GuildText.v_DangQianJiChuGongJiZhi + "[-][fffffe]"+attributeMin+"-"+attributeMax+"[-]";
			case GuildStudyType.StudyDodge:
				return "[e2be6e]"+ GuildText.v_DangQianJiChuShanBi + "[-][fffffe]"+attributeMin+"[-]";
			case GuildStudyType.StudyHit:
				return "[e2be6e]"+ GuildText.v_DangQianJiChuMingZhong + "[-][fffffe]"+attributeMin+"[-]";
			case GuildStudyType.StudyElemAttack:
				return "[e2be6e]"+ GuildText.v_DangQianJiChuYuanSuGongJiZhi + "[-][fffffe]"+attributeMin+"[-]";
			case GuildStudyType.StudyElemDefense:
				return "[e2be6e]"+ GuildText.v_DangQianJiChuYuanSuFangYuZhi + "[-][fffffe]"+attributeMin+"[-]";
			default:
				break;
			}
			return string.Empty;
		}

		/// <summary>
		/// A null Tec counts as costing 0.
		/// </summary>
		public static int F_GetGuildStudyContNeedNum(CBannerTec Tec)
		{
			if(Tec!=null)
			{
				return Tec.q_consume;
			}
			return 0;
		}

		public static string F_GetGuildStudyContNum(int iCont)
		{
			return string.Empty+iCont;
		}

		public static string F_GetGuildBossLevel(int iLevel)
		{
			return GuildText.v_Di+ iLevel + GuildText.v_JieDuan;
		}

		/// <summary>
		/// Pads each field to two digits and clamps negatives to zero, so (-3, 5, 42) gives
		/// "00:05:42"; values of 100 or more are not cut, so 125 hours prints "125".
		/// </summary>
		public static string F_GetGuildBossTime(int iOffsetHour,int iOffsetMinute,int iOffsetSec)
		{
			string strHour = string.Empty;
			if(iOffsetHour<10)
			{
				strHour+="0";
				if(iOffsetHour<0)
				{
					iOffsetHour=0;
				}
			}
			strHour=strHour+string.Empty+iOffsetHour;

			string strMinute = string.Empty;
			if(iOffsetMinute<10)
			{
				strMinute+="0";
				if(iOffsetMinute<0)
				{
					iOffsetMinute=0;
				}
			}
			strMinute=strMinute+string.Empty+iOffsetMinute;

			string strSec = string.Empty;
			if(iOffsetSec<10)
			{
				strSec+="0";
				if(iOffsetSec<0)
				{
					iOffsetSec=0;
				}
			}
			strSec=strSec+string.Empty+iOffsetSec;

			return strHour+":"+strMinute+":"+strSec;
		}

		/// <summary>
		/// Values under 10000, including negatives, print as plain integers; larger ones are
		/// divided by 10000 and shown with two decimals, so 123456 becomes "12.35" plus v_Wan.
		/// </summary>
		public static string F_GetHurtText(int iHurt)
		{
			if(iHurt<10000)
			{
				return string.Empty+iHurt;
			}
			else
			{
				float tenThousands=iHurt/10000f;
				return string.Empty+string.Format("{0:F2}",tenThousands)+GuildText.v_Wan;
			}
			
		}
		
		/// <summary>
		/// Entries are separated by ';', and an empty last entry left by a trailing ';' is dropped.
		/// In each '_' entry, a '!' in the first field marks the item bound and is stripped. Field
		/// 0 is the model id and field 1 the count, so "!1001_2;" yields one bound item with model
		/// 1001 and count 2. Null or empty input returns null, and a malformed number makes Parse
		/// throw.
		/// </summary>
		public static ItemInfo[] F_GetItemList(string str)
		{
			if(!string.IsNullOrEmpty(str))
			{
				string[] arrTemp = str.Split(';');
				int len =arrTemp.Length;
				if(len>0 && string.IsNullOrEmpty(arrTemp[len-1]))
				{
					len--;
				}
				ItemInfo[] arrItem=null;
				if(len>0)
				{
					arrItem=new ItemInfo[len];
					for(int i=0;i<len;i++)
					{
						string[] _temp =arrTemp[i].Split('_');
						if(_temp.Length<5)
						{
							arrItem[i]=new ItemInfo();
							arrItem[i].itemId=0;
							if(_temp[0].IndexOf('!')>=0)
							{
								_temp[0]=_temp[0].Replace("!",string.Empty);
								arrItem[i].isBind=1;
							}
							else
							{
								arrItem[i].isBind=0;
							}
							arrItem[i].itemModelId=int.Parse(_temp[0]);
							arrItem[i].num=int.Parse(_temp[1]);
						}
						else if(_temp.Length>=5)
						{
							arrItem[i]=new ItemInfo();
							arrItem[i].itemId=0;
							if(_temp[0].IndexOf('!')>=0)
							{
								_temp[0]=_temp[0].Replace("!",string.Empty);
								arrItem[i].isBind=1;
							}
							else
							{
								arrItem[i].isBind=0;
							}
							arrItem[i].itemModelId=int.Parse(_temp[0]);
							arrItem[i].num=int.Parse(_temp[1]);
							arrItem[i].intensify=byte.Parse(_temp[2]);
							
							arrItem[i].addAttributLevel=byte.Parse(_temp[3]);
							
						}
					}
				}
				return arrItem;
			}
			return null;
		}

		/// <summary>
		/// Turns literal backslash-n sequences into real newlines, then rejoins the lines with
		/// blank ones removed, so "a\\n\\nb" becomes "a" and "b" on two lines.
		/// </summary>
		public static string F_CorrectWrap(string str)
		{
			Regex regex=new Regex("\n");
			str=str.Replace("\\n","\n");
			string[] arr=regex.Split(str);
			if(arr!=null && arr.Length>0)
			{
				string fin=string.Empty;
				for(int i=0;i<arr.Length;i++)
				{
					if(!string.IsNullOrEmpty(arr[i]))
					{
						fin+=arr[i];
						if(i<arr.Length-1)
						{
							fin +="\n";
						}
					}
				}
				return fin;
			}
			return string.Empty;
		}

		/// <summary>
		/// Index 0 maps to v_ZhouRi and 1 to 6 to the other labels; anything else gives an empty
		/// string.
		/// </summary>
		public static string F_GetWeekName(int WeekIndex)
		{
			switch(WeekIndex)
			{
			case 1:
				return GuildText.v_ZhouYi;
			case 2:
				return GuildText.v_ZhouEr;
			case 3:
				return GuildText.v_ZhouSan;
			case 4:
				return GuildText.v_ZhouSi;
			case 5:
				return GuildText.v_ZhouWu;
			case 6:
				return GuildText.v_ZhouLiu;
			case 0:
				return GuildText.v_ZhouRi;
			default:
				break;
			}
			return string.Empty;
		}

		/// <summary>
		/// iTime is divided by 60, and whole results print without decimals: 120 gives "2" and 90
		/// gives "1.5". The contribution amount fills "[#s1]" and that figure fills "[#s2]".
		/// </summary>
		public static string F_GetGuildPay(int icontribute,int iTime)
		{
			string str=Localization.Get("design_Guildbuild_pay");
			string time=string.Empty;
			float min=iTime/60.0f;
			if(min-UnityEngine.Mathf.FloorToInt(min)>0)
			{
				time=string.Empty+min;
			}
			else
			{
				time=string.Empty+UnityEngine.Mathf.FloorToInt(min);
			} 
			str=str.Replace("[#s1]",string.Empty+icontribute);
			str=str.Replace("[#s2]",time);
			return str;
		}
	}
}
