/*
 * Static, stateless helpers that build ring UI label text; colours use NGUI-style tags, with
 * [ff0000] for red and [-] to close.
 */
using System;
using System.Text.RegularExpressions;
using MU.Base.Ring;
using MU.Common;

namespace MU.UI.Ring
{
	public class RingStrParser
	{
        public static string F_GetRingOpenCondition(MU.Base.Ring.RingData Data)
        {
            // A null Data or a missing config gives an empty string instead of throwing.
            if (!(Data != null && Data.v_RingConfig != null))
            {
                return string.Empty;
            }
            return Data.v_RingConfig.q_open_describe;
        }
		public static string F_GetRingConditionTitle(RingData Data)
		{
			if (Data.v_bGet)
			{
				return RingText.v_HuoDeTiaoJian;
			}
			return RingText.v_HuoDeTiaoJian;
		}

		public static string F_GetRingConditionItemNum(long iNum, long iNeedNum)
		{
			string ownedText = Util.F_CostToString(iNum);
			string neededText = Util.F_CostToString(iNeedNum);
			// Owning 3 of 5 shows the owned part in red, while 5 of 5 or more is plain.
			if (iNum >= iNeedNum)
			{
				return ownedText + "/" + neededText;
			}
			return string.Concat(new string[]
			{
				"[ff0000]",
				ownedText,
				"[-]/",
				neededText
			});
		}

		public static string F_CorrectWrap(string str)
		{
			Regex regex = new Regex("\n");
			// Literal backslash-n pairs become real newlines before splitting.
			str = str.Replace("\\n", "\n");
			string[] lines = regex.Split(str);
			if (lines != null && lines.Length > 0)
			{
				string result = string.Empty;
				for (int i = 0; i < lines.Length; i++)
				{
					// Blank segments are dropped, and each kept segment that is not last gets a
					// newline, so "a\n\nb\n" becomes "a\nb\n".
					if (!string.IsNullOrEmpty(lines[i]))
					{
						result += lines[i];
						if (i < lines.Length - 1)
						{
							result += "\n";
						}
					}
				}
				return result;
			}
			return string.Empty;
		}
	}
}
