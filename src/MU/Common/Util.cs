using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using MU.Define;

namespace MU.Common
{
	/// <summary>
	/// Shared helpers of the UI and the managers: number and time text, level display, the
	/// placeholder parser of system messages, the "open another window" jump, and the counter/CRC
	/// pair that the login and role requests carry.
	/// </summary>
	public static partial class Util
	{
		#region login counter and check value
		/// <summary>
		/// Turns the value the server sends in ResCharacterInfosMessage.level into the key that
		/// every later role request is bound to (LoginMgr.V_Cuueeet). The server's value is the
		/// key itself; only its sign bit is dropped, so the key is never negative.
		/// </summary>
		public static int V_Aabbccd(int pServerValue)
		{
			return pServerValue & 0x7FFFFFFF;
		}

		/// <summary>
		/// The long field of a role request: the key in the high 32 bits and the request counter
		/// (LoginMgr.V_innnddd) in the low 32 bits, so the server can read both back.
		/// </summary>
		public static long V_en0(int pCounter, int pKey)
		{
			return ((long)pKey << 32) | (uint)pCounter;
		}

		/// <summary>
		/// The int field of a role request: the CRC-32 of the counter and the key, each written as
		/// 4 big-endian bytes (the byte order of the wire encoding), counter first.
		/// </summary>
		public static int CalcCRC(int pCounter, int pKey)
		{
			byte[] data = new byte[8];
			data[0] = (byte)(pCounter >> 24);
			data[1] = (byte)(pCounter >> 16);
			data[2] = (byte)(pCounter >> 8);
			data[3] = (byte)pCounter;
			data[4] = (byte)(pKey >> 24);
			data[5] = (byte)(pKey >> 16);
			data[6] = (byte)(pKey >> 8);
			data[7] = (byte)pKey;
			ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
			crc.Update(data);
			return (int)(uint)crc.Value;
		}
		#endregion

		#region state flags
		/// <summary>
		/// Ladder (cross-server) connection wanted: 0 none, 1 going to the ladder server, 2 coming
		/// back from it. Read by the socket login path.
		/// </summary>
		public static int V_WantToConnectLadder = 0;

		/// <summary>Set while returning from the ladder (tianti) server.</summary>
		public static bool V_IsBackFromTiantiServer = false;

		/// <summary>When set, the player views play no effects.</summary>
		public static bool V_StopEffect = false;

		#endregion

		#region numbers
		private static readonly string[] CN_DIGITS = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
		private static readonly string[] CN_UNITS = { "", "十", "百", "千" };

		/// <summary>
		/// A number in Chinese numerals: 1 "一", 10 "十", 12 "十二", 105 "一百零五", 20000 "二万".
		/// </summary>
		public static string F_Num2CNString(long pNum)
		{
			if (pNum == 0)
			{
				return CN_DIGITS[0];
			}
			if (pNum < 0)
			{
				return "负" + F_Num2CNString(-pNum);
			}
			if (pNum >= 100000000)
			{
				long high = pNum / 100000000;
				long low = pNum % 100000000;
				return F_Num2CNString(high) + "亿" + (low == 0 ? string.Empty : (low < 10000000 ? CN_DIGITS[0] : string.Empty) + F_Num2CNString(low));
			}
			if (pNum >= 10000)
			{
				long high = pNum / 10000;
				long low = pNum % 10000;
				return F_Num2CNString(high) + "万" + (low == 0 ? string.Empty : (low < 1000 ? CN_DIGITS[0] : string.Empty) + F_Num2CNString(low));
			}
			StringBuilder sb = new StringBuilder();
			int n = (int)pNum;
			bool zero = false;
			for (int unit = 3; unit >= 0; unit--)
			{
				int p = 1;
				for (int k = 0; k < unit; k++) p *= 10;
				int d = n / p % 10;
				if (d == 0)
				{
					if (sb.Length > 0) zero = true;
					continue;
				}
				if (zero)
				{
					sb.Append(CN_DIGITS[0]);
					zero = false;
				}
				// "十二" rather than "一十二" when ten leads.
				if (!(d == 1 && unit == 1 && sb.Length == 0))
				{
					sb.Append(CN_DIGITS[d]);
				}
				sb.Append(CN_UNITS[unit]);
			}
			return sb.ToString();
		}

		/// <summary>Same as F_Num2CNString.</summary>
		public static string ChangeNumToChinesNum(int pNum)
		{
			return F_Num2CNString(pNum);
		}

		/// <summary>The Chinese numeral with one character a line, for vertical labels.</summary>
		public static string F_Num2CNStringWithLineFeeding(int pNum)
		{
			string s = F_Num2CNString(pNum);
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (i > 0) sb.Append('\n');
				sb.Append(s[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Large amounts shortened: below 100000 as they are, then whole 万 (ten thousands), from
		/// 亿 (10^8) on with two decimals. 123456 gives "12万", 250000000 gives "2.50亿".
		/// </summary>
		public static string F_Num2String(long pNum)
		{
			long abs = Math.Abs(pNum);
			if (abs < 100000)
			{
				return pNum.ToString();
			}
			if (abs < 100000000)
			{
				return (pNum / 10000) + "万";
			}
			return (pNum / 100000000.0).ToString("0.00") + "亿";
		}

		/// <summary>Exp and similar values: the F_Num2String form.</summary>
		public static string F_NumString(long pNum)
		{
			return F_Num2String(pNum);
		}

		/// <summary>
		/// A cost: below 10000 as it is, then 万 with one decimal, from 亿 with one decimal; a
		/// trailing ".0" is kept off ("1万", "1.5万").
		/// </summary>
		public static string F_CostToString(long pNum)
		{
			return getShowStringByNumTryWithoutPoint(pNum);
		}

		/// <summary>A cost with thousands separators: 1234567 gives "1,234,567".</summary>
		public static string F_CostToDotString(long pNum)
		{
			return pNum.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>Below 10000 as it is, then 万 or 亿 with one decimal: 15300 gives "1.5万".</summary>
		public static string getShowStringByNum(long pNum)
		{
			long abs = Math.Abs(pNum);
			if (abs < 10000)
			{
				return pNum.ToString();
			}
			if (abs < 100000000)
			{
				return (Math.Floor(pNum / 1000.0) / 10.0).ToString("0.0") + "万";
			}
			return (Math.Floor(pNum / 10000000.0) / 10.0).ToString("0.0") + "亿";
		}

		/// <summary>As getShowStringByNum, without a ".0" decimal: 10000 gives "1万".</summary>
		public static string getShowStringByNumTryWithoutPoint(long pNum)
		{
			string s = getShowStringByNum(pNum);
			return s.Replace(".0万", "万").Replace(".0亿", "亿");
		}

		/// <summary>
		/// Length of a name as the name rules count it: a CJK (non-ASCII) character counts 2, any
		/// other character 1.
		/// </summary>
		public static int GetNameLength(string pName)
		{
			if (string.IsNullOrEmpty(pName))
			{
				return 0;
			}
			int len = 0;
			for (int i = 0; i < pName.Length; i++)
			{
				len += pName[i] > 127 ? 2 : 1;
			}
			return len;
		}

		/// <summary>A name without its server prefix: "S3.Knight" gives "Knight".</summary>
		public static string F_GetPlayerRealName(string pName)
		{
			if (string.IsNullOrEmpty(pName))
			{
				return string.Empty;
			}
			int idx = pName.IndexOf('.');
			return idx >= 0 ? pName.Substring(idx + 1) : pName;
		}

		/// <summary>The NGUI colour format ("[rrggbb]{0}[-]") of an item quality (EM_EquQuality).</summary>
		public static string GetColorStr(int pQuality)
		{
			switch ((EM_EquQuality)pQuality)
			{
				case EM_EquQuality.White: return "[fffffe]{0}[-]";
				case EM_EquQuality.Green: return "[1eff00]{0}[-]";
				case EM_EquQuality.Blue: return "[00c0ff]{0}[-]";
				case EM_EquQuality.Purple: return "[f000fe]{0}[-]";
				case EM_EquQuality.Orange: return "[ff9000]{0}[-]";
				case EM_EquQuality.Red: return "[ff0000]{0}[-]";
				case EM_EquQuality.Pink: return "[ff66cc]{0}[-]";
			}
			return "{0}";
		}

		/// <summary>Dungeon evaluation 0..3 as a grade letter (0 best): S, A, B, C.</summary>
		public static string F_GetEvalString(int pAppraise)
		{
			switch (pAppraise)
			{
				case 0: return "S";
				case 1: return "A";
				case 2: return "B";
				case 3: return "C";
			}
			return pAppraise.ToString();
		}

		/// <summary>The localization key of a property's name (EM_Property id).</summary>
		public static string F_GetSpDesc(int pPropertyId)
		{
			return "Property_" + ((EM_Property)pPropertyId).ToString();
		}

		#endregion

		#region time text
		private static string DayTxt { get { return Localization.Get("ItemTip_Static_Day"); } }
		private static string HourTxt { get { return Localization.Get("ItemTip_Static_Hour"); } }
		private static string MinuteTxt { get { return Localization.Get("ItemTip_Static_Minute"); } }
		private static string SecondTxt { get { return Localization.Get("ItemTip_Static_Second"); } }

		/// <summary>Seconds since 1970 as local time (the game shows server times in the device's zone).</summary>
		public static DateTime F_GetTimeDiff(long pSeconds)
		{
			return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(pSeconds).ToLocalTime();
		}

		/// <summary>A local time as seconds since 1970 (the unit of BattleMgr.V_ServerTime).</summary>
		public static int F_ConvertDateTimeInt(DateTime pTime)
		{
			DateTime utc = pTime.Kind == DateTimeKind.Utc ? pTime : pTime.ToUniversalTime();
			return (int)(utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		}

		private static DateTime MsToLocal(long pMs)
		{
			return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(pMs).ToLocalTime();
		}

		/// <summary>Milliseconds since 1970 written with a date format; a bad format falls back to "yyyy-MM-dd HH:mm".</summary>
		public static string F_MilliSecondTimeToTimeString(long pMs, string pFormat = "yyyy-MM-dd HH:mm:ss")
		{
			DateTime t = MsToLocal(pMs);
			try
			{
				return t.ToString(string.IsNullOrEmpty(pFormat) ? "yyyy-MM-dd HH:mm:ss" : pFormat);
			}
			catch (FormatException)
			{
				return t.ToString("yyyy-MM-dd HH:mm");
			}
		}

		/// <summary>Milliseconds since 1970 as "yyyy-MM-dd HH:mm".</summary>
		public static string F_MilliSecondTimeToString(long pMs)
		{
			return MsToLocal(pMs).ToString("yyyy-MM-dd HH:mm");
		}

		/// <summary>Seconds since 1970 as "yyyy-MM-dd HH:mm:ss".</summary>
		public static string GetDetailTimeTxtBySecond(long pSeconds)
		{
			return F_GetTimeDiff(pSeconds).ToString("yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>Seconds since 1970 as the clock time "HH:mm".</summary>
		public static string GetDetailTimeTxtBySecond_h(long pSeconds)
		{
			return F_GetTimeDiff(pSeconds).ToString("HH:mm");
		}

		/// <summary>Seconds since 1970 as "MM-dd HH:mm" (log lines).</summary>
		public static string GetDetailTimeTxtBySecond_m(long pSeconds)
		{
			return F_GetTimeDiff(pSeconds).ToString("MM-dd HH:mm");
		}

		/// <summary>Seconds since 1970 as "yyyy-MM-dd HH:mm".</summary>
		public static string GetDetailTimeTxtBySecond_s(long pSeconds)
		{
			return F_GetTimeDiff(pSeconds).ToString("yyyy-MM-dd HH:mm");
		}

		/// <summary>Weekday of a time in seconds since 1970: 0 Sunday, 1 Monday … 6 Saturday.</summary>
		public static int GetDataWeekBySecond(long pSeconds)
		{
			return (int)F_GetTimeDiff(pSeconds).DayOfWeek;
		}

		/// <summary>Seconds since 1970 as "yyyy年M月d日".</summary>
		public static string GetYearMonthDay(long pSeconds)
		{
			DateTime t = F_GetTimeDiff(pSeconds);
			return t.Year + "年" + t.Month + "月" + t.Day + "日";
		}

		/// <summary>Seconds since 1970 as "M月d日".</summary>
		public static string GetMonthDay(long pSeconds)
		{
			DateTime t = F_GetTimeDiff(pSeconds);
			return t.Month + "月" + t.Day + "日";
		}

		/// <summary>A duration as "HH:mm:ss"; negative counts as 0.</summary>
		public static string F_Time2TimeString(long pSeconds)
		{
			if (pSeconds < 0) pSeconds = 0;
			return string.Format("{0:D2}:{1:D2}:{2:D2}", pSeconds / 3600, pSeconds / 60 % 60, pSeconds % 60);
		}

		/// <summary>A duration as "N天 HH:mm:ss" when a day or more, else "HH:mm:ss".</summary>
		public static string F_Time2TimeString2(long pSeconds)
		{
			if (pSeconds < 0) pSeconds = 0;
			long days = pSeconds / 86400;
			string hms = F_Time2TimeString(pSeconds % 86400);
			return days > 0 ? days + DayTxt + " " + hms : hms;
		}

		/// <summary>A duration in the units it needs, leading zero units left out: "1小时5分3秒".</summary>
		public static string F_Time2CNString(long pSeconds)
		{
			if (pSeconds <= 0)
			{
				return "0" + SecondTxt;
			}
			long h = pSeconds / 3600;
			long m = pSeconds / 60 % 60;
			long s = pSeconds % 60;
			StringBuilder sb = new StringBuilder();
			if (h > 0) sb.Append(h).Append(HourTxt);
			if (h > 0 || m > 0) sb.Append(m).Append(MinuteTxt);
			sb.Append(s).Append(SecondTxt);
			return sb.ToString();
		}

		/// <summary>A duration as days, hours, minutes and seconds, all four written: "1天2小时0分5秒".</summary>
		public static string F_Time2DHMS(long pSeconds)
		{
			if (pSeconds < 0) pSeconds = 0;
			return (pSeconds / 86400) + DayTxt + (pSeconds / 3600 % 24) + HourTxt + (pSeconds / 60 % 60) + MinuteTxt + (pSeconds % 60) + SecondTxt;
		}

		/// <summary>A duration by its two largest units: "3天4小时", "4小时5分", "5分6秒", "6秒".</summary>
		public static string F_Time2FormatString(long pSeconds)
		{
			return RoudTiemTextForSecs(pSeconds);
		}

		/// <summary>A duration by its two largest units: "3天4小时", "4小时5分", "5分6秒", "6秒".</summary>
		public static string RoudTiemTextForSecs(long pSeconds)
		{
			if (pSeconds < 0) pSeconds = 0;
			long d = pSeconds / 86400;
			long h = pSeconds / 3600 % 24;
			long m = pSeconds / 60 % 60;
			long s = pSeconds % 60;
			if (d > 0) return d + DayTxt + h + HourTxt;
			if (h > 0) return h + HourTxt + m + MinuteTxt;
			if (m > 0) return m + MinuteTxt + s + SecondTxt;
			return s + SecondTxt;
		}

		/// <summary>A duration by its largest unit only, rounded down: "3天", "4小时", "5分", "6秒".</summary>
		public static string RoudTimeTextForSecsTips(long pSeconds)
		{
			if (pSeconds < 0) pSeconds = 0;
			if (pSeconds >= 86400) return (pSeconds / 86400) + DayTxt;
			if (pSeconds >= 3600) return (pSeconds / 3600) + HourTxt;
			if (pSeconds >= 60) return (pSeconds / 60) + MinuteTxt;
			return pSeconds + SecondTxt;
		}
		#endregion

		#region strings
		/// <summary>
		/// Config values of the form "a,b;c,d" as [[a,b],[c,d]]; empty parts are dropped.
		/// </summary>
		public static List<List<string>> ParseStringListFromStr(string pStr)
		{
			List<List<string>> result = new List<List<string>>();
			if (string.IsNullOrEmpty(pStr))
			{
				return result;
			}
			string[] groups = pStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < groups.Length; i++)
			{
				result.Add(new List<string>(groups[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)));
			}
			return result;
		}

		/// <summary>Fills the "[#s1]", "[#s2]" … placeholders of a system message with the given values in order.</summary>
		public static string F_ParseStaticStr(string pStr, params object[] pValues)
		{
			if (string.IsNullOrEmpty(pStr) || pValues == null)
			{
				return pStr ?? string.Empty;
			}
			for (int i = 0; i < pValues.Length; i++)
			{
				pStr = pStr.Replace("[#s" + (i + 1) + "]", pValues[i] == null ? string.Empty : pValues[i].ToString());
			}
			return pStr;
		}

		/// <summary>F_ParseStaticStr with the values in a list.</summary>
		public static string F_ParseStaticStrByList(string pStr, List<string> pValues)
		{
			return F_ParseStaticStr(pStr, pValues == null ? null : pValues.ToArray());
		}

		/// <summary>
		/// A clickable speaker name for chat lines: an NGUI link
		/// "[url=role|id|level|teamId|guildId|job][name][/url]" around the real name. The link
		/// fields are what a click on the name needs to show the player's menu.
		/// </summary>
		public static string F_ParseRoleStr(long pRoleId, string pName, int pLevel, long pTeamId, long pGuildId, int pJob)
		{
			string name = F_GetPlayerRealName(pName);
			return string.Format("[url=role|{0}|{1}|{2}|{3}|{4}][{5}][/url]", pRoleId, pLevel, pTeamId, pGuildId, pJob, name);
		}
		#endregion

		#region windows
		/// <summary>Shows or hides an object, leaving it alone when it is already in that state.</summary>
		public static void SetActive(GameObject pGo, bool pActive)
		{
			if (pGo != null && pGo.activeSelf != pActive)
			{
				pGo.SetActive(pActive);
			}
		}
		#endregion

		#region directions
		/// <summary>
		/// A joystick direction (x right, y up on the screen) as a direction on the ground plane
		/// as the main camera looks at it: the stick's up is the camera's forward, flattened.
		/// </summary>
		public static Vector3 ScreenDirToWorldDir(this Vector2 pScreenDir)
		{
			Vector3 dir = new Vector3(pScreenDir.x, 0, pScreenDir.y);
			Camera cam = Camera.main;
			if (cam != null)
			{
				float yaw = cam.transform.eulerAngles.y;
				dir = Quaternion.Euler(0, yaw, 0) * dir;
			}
			dir.y = 0;
			return dir.normalized;
		}

		/// <summary>
		/// A ground direction snapped to the nearest of the 8 grid directions, as (x, z) steps of
		/// -1, 0 or 1; e.g. (0.9, 0, 0.3) gives (1, 0) and (0.7, 0, 0.7) gives (1, 1).
		/// </summary>
		public static Vector2 WorldDirToInt2(this Vector3 pWorldDir)
		{
			if (pWorldDir.x == 0 && pWorldDir.z == 0)
			{
				return Vector2.zero;
			}
			float angle = Mathf.Atan2(pWorldDir.z, pWorldDir.x) * Mathf.Rad2Deg;
			int sector = Mathf.RoundToInt(angle / 45f);
			float rad = sector * 45f * Mathf.Deg2Rad;
			return new Vector2(Mathf.Round(Mathf.Cos(rad)), Mathf.Round(Mathf.Sin(rad)));
		}
		#endregion
	}
}
