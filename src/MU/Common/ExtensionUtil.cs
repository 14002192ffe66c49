using System;

namespace MU.Common
{
	/// <summary>
	/// Version strings ("1.2.10", "3.30"): compared part by part as numbers, a missing part
	/// counting as 0, so "1.2" equals "1.2.0" and "1.10" is newer than "1.9".
	/// </summary>
	public static class ExtensionUtil
	{
		/// <summary>Negative when pVer is older than pOther, 0 when equal, positive when newer.</summary>
		public static int CompareVer(this string pVer, string pOther)
		{
			string[] a = (pVer ?? string.Empty).Trim().Split('.');
			string[] b = (pOther ?? string.Empty).Trim().Split('.');
			int n = Math.Max(a.Length, b.Length);
			for (int i = 0; i < n; i++)
			{
				long x = i < a.Length ? ParsePart(a[i]) : 0;
				long y = i < b.Length ? ParsePart(b[i]) : 0;
				if (x != y)
				{
					return x < y ? -1 : 1;
				}
			}
			return 0;
		}

		public static bool IsEqualsVer(this string pVer, string pOther)
		{
			return CompareVer(pVer, pOther) == 0;
		}

		/// <summary>The leading digits of a part ("3b" reads 3); a part without digits reads 0.</summary>
		private static long ParsePart(string pPart)
		{
			long v = 0;
			string s = pPart.Trim();
			for (int i = 0; i < s.Length && char.IsDigit(s[i]); i++)
			{
				v = v * 10 + (s[i] - '0');
			}
			return v;
		}
	}
}
