// Stand-in for the NGUI plug-in: Localization, the text table behind Localization.Get.
// The table is read through loadFunction: first the file "Localization" as CSV ("KEY,lang1,lang2,..." header,
// then one row a key, the column of the current language taken), and if that gives nothing, the file named
// after the language as "key = value" lines.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	public delegate byte[] LoadFunction(string path);
	public delegate void OnLocalizeNotification();

	public static LoadFunction loadFunction;
	public static OnLocalizeNotification onLocalize;

	/// <summary>False until the table was loaded; setting it false makes the next lookup load the table again.</summary>
	public static bool localizationHasBeenSet = false;

	static string mLanguage;
	static string[] mLanguages = new string[0];
	static Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	public static Dictionary<string, string> dictionary
	{
		get { EnsureLoaded(); return mDictionary; }
		set { localizationHasBeenSet = value != null; mDictionary = value ?? new Dictionary<string, string>(); }
	}


	public static string language
	{
		get
		{
			if (string.IsNullOrEmpty(mLanguage)) mLanguage = "English";
			return mLanguage;
		}
		set
		{
			if (mLanguage == value && localizationHasBeenSet) return;
			mLanguage = value;
			localizationHasBeenSet = false;
			if (onLocalize != null) onLocalize();
			UIRoot.Broadcast("OnLocalize");
		}
	}

	static void EnsureLoaded()
	{
		if (localizationHasBeenSet) return;
		localizationHasBeenSet = true;
		mDictionary = new Dictionary<string, string>();
		if (!ReadCsv(Load("Localization"), language))
			ReadPairs(Load(language));
	}

	static byte[] Load(string path)
	{
		if (loadFunction != null) return loadFunction(path);
		TextAsset asset = Resources.Load(path) as TextAsset;
		return asset != null ? asset.bytes : null;
	}

	static string Decode(byte[] bytes)
	{
		string text = Encoding.UTF8.GetString(bytes);
		return text.Length > 0 && text[0] == '\uFEFF' ? text.Substring(1) : text;
	}

	/// <summary>Reads the CSV table; false when the bytes are missing or the header does not start with KEY.</summary>
	static bool ReadCsv(byte[] bytes, string lang)
	{
		if (bytes == null || bytes.Length == 0) return false;
		List<List<string>> rows = ParseCsv(Decode(bytes));
		if (rows.Count == 0 || rows[0].Count < 2 || !string.Equals(rows[0][0].Trim(), "KEY", StringComparison.OrdinalIgnoreCase)) return false;
		List<string> header = rows[0];
		mLanguages = new string[header.Count - 1];
		int column = 1;
		for (int i = 1; i < header.Count; i++)
		{
			mLanguages[i - 1] = header[i].Trim();
			if (mLanguages[i - 1] == lang) column = i;
		}
		for (int r = 1; r < rows.Count; r++)
		{
			List<string> row = rows[r];
			if (row.Count == 0) continue;
			string key = row[0].Trim();
			if (key.Length == 0) continue;
			string val = column < row.Count ? row[column] : (row.Count > 1 ? row[1] : "");
			mDictionary[key] = Unescape(val);
		}
		return true;
	}

	static void ReadPairs(byte[] bytes)
	{
		if (bytes == null || bytes.Length == 0) return;
		foreach (string raw in Decode(bytes).Split('\n'))
		{
			string line = raw.TrimEnd('\r');
			if (line.Length == 0 || line.StartsWith("//")) continue;
			int eq = line.IndexOf('=');
			if (eq <= 0) continue;
			mDictionary[line.Substring(0, eq).Trim()] = Unescape(line.Substring(eq + 1).Trim());
		}
	}

	static string Unescape(string s) { return s.Replace("\\n", "\n"); }

	/// <summary>Splits CSV text into rows of fields; quoted fields may hold commas, doubled quotes and line breaks.</summary>
	static List<List<string>> ParseCsv(string text)
	{
		var rows = new List<List<string>>();
		var row = new List<string>();
		var field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted)
			{
				if (c == '"')
				{
					if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
					else quoted = false;
				}
				else field.Append(c);
			}
			else if (c == '"' && field.Length == 0) quoted = true;
			else if (c == ',') { row.Add(field.ToString()); field.Length = 0; }
			else if (c == '\n' || c == '\r')
			{
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
				row.Add(field.ToString()); field.Length = 0;
				if (row.Count > 1 || row[0].Length > 0) rows.Add(row);
				row = new List<string>();
			}
			else field.Append(c);
		}
		if (field.Length > 0 || row.Count > 0) { row.Add(field.ToString()); rows.Add(row); }
		return rows;
	}

	/// <summary>The text of the key in the current language, or the key itself when the table has no such key.</summary>
	public static string Get(string key)
	{
		if (string.IsNullOrEmpty(key)) return key;
		EnsureLoaded();
		string val;
		return mDictionary.TryGetValue(key, out val) ? val : key;
	}

	public static string Format(string key, params object[] parameters)
	{
		return string.Format(Get(key), parameters);
	}

	public static bool Exists(string key)
	{
		if (string.IsNullOrEmpty(key)) return false;
		EnsureLoaded();
		return mDictionary.ContainsKey(key);
	}

	/// <summary>Sets one key of the current table (a value added at run time).</summary>
	public static void Set(string key, string value)
	{
		EnsureLoaded();
		mDictionary[key] = value;
	}
}
