using System;
using System.Collections.Generic;
using System.IO;
using MU.Tool;
using UnityEngine;

/// <summary>
/// Holds the static config tables of the game, read from the one config file the resource step
/// downloads (WebXmlConfig.V_Config.V_Path, saved under the res path).
///
/// File layout, all in the Bean encoding (big-endian; string = short byte length + UTF-8):
///   int    stringCount
///   string × stringCount         the string table; the first is index 1 (index 0 is always "")
///   int    tableCount
///   table  × tableCount:
///     string name                 e.g. "q_item" (the row class's TableName)
///     string columns              "q_id:int,q_name:str,…" the column names and types in row order;
///                                 types: int, long, short, byte, bool, str (string-table index,
///                                 read by CfgBean.ReadStringIdx: a byte flag, then an int if the
///                                 flag is non-zero), text (an inline Bean string)
///     int    rowCount
///     row    × rowCount:  int byteLength, then the row's bytes (read by the row class's reading())
///
/// The rows are parsed lazily: the row class is only known when a caller asks for the table, so
/// each table keeps its raw row bytes until then. The key of a row is its first column (an int, or
/// for a str column the text it points at). A table missing from the file reads as empty.
/// </summary>
public class CfgManager
{
	private static CfgManager _instance;

	public static CfgManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = new CfgManager();
		}
		return _instance;
	}

	private class CfgTable
	{
		public string m_Name;
		public string[] m_ColTypes;
		public List<byte[]> m_Rows = new List<byte[]>();
		// Rows parsed per row class, kept once a caller asked for them.
		public Dictionary<Type, List<Bean>> m_Parsed = new Dictionary<Type, List<Bean>>();
		public Dictionary<Type, Dictionary<int, Bean>> m_IntIndex = new Dictionary<Type, Dictionary<int, Bean>>();
		public Dictionary<Type, Dictionary<string, Bean>> m_StrIndex = new Dictionary<Type, Dictionary<string, Bean>>();
	}

	/// <summary>Reads the whole file through Bean's own readers.</summary>
	private class CfgFileReader : Bean
	{
		public string[] m_Strings;
		public Dictionary<string, CfgTable> m_Tables = new Dictionary<string, CfgTable>();

		protected override bool reading()
		{
			int stringCount = readInt();
			m_Strings = new string[stringCount + 1];
			m_Strings[0] = string.Empty;
			for (int i = 1; i <= stringCount; i++)
			{
				m_Strings[i] = readString();
			}
			int tableCount = readInt();
			for (int t = 0; t < tableCount; t++)
			{
				CfgTable table = new CfgTable();
				table.m_Name = readString();
				string cols = readString();
				table.m_ColTypes = cols.Length == 0 ? new string[0] : cols.Split(',');
				for (int c = 0; c < table.m_ColTypes.Length; c++)
				{
					int sep = table.m_ColTypes[c].LastIndexOf(':');
					table.m_ColTypes[c] = sep < 0 ? "int" : table.m_ColTypes[c].Substring(sep + 1);
				}
				int rowCount = readInt();
				for (int r = 0; r < rowCount; r++)
				{
					int len = readInt();
					table.m_Rows.Add(ReadBytes(len));
				}
				m_Tables[table.m_Name] = table;
			}
			return true;
		}

		private byte[] ReadBytes(int len)
		{
			byte[] b = new byte[len];
			for (int i = 0; i < len; i++)
			{
				b[i] = readByte();
			}
			return b;
		}
	}

	/// <summary>Reads the key (first column) of a raw row.</summary>
	private class CfgKeyReader : Bean
	{
		public string m_Type;
		public int m_IntKey;
		public int m_StrIdx;
		public string m_Text;

		protected override bool reading()
		{
			if (m_Type == "text")
			{
				m_Text = readString();
			}
			else if (m_Type == "str")
			{
				byte hasStrIdx = readByte();
				m_StrIdx = hasStrIdx != 0 ? readInt() : 0;
			}
			else
			{
				m_IntKey = readInt();
			}
			return true;
		}
	}

	private string[] m_Strings = new string[] { string.Empty };
	private Dictionary<string, CfgTable> m_Tables = new Dictionary<string, CfgTable>();
	private HashSet<string> m_ReportedMissing = new HashSet<string>();
	private readonly object m_Lock = new object();

	/// <summary>
	/// Reads the config file at relPath (relative to the res path, or a full path) and calls cb once
	/// its tables are in place. On a missing or broken file the tables already loaded stay and cb is
	/// not called.
	/// </summary>
	public void loadCfg(string relPath, VoidDelegate cb)
	{
		string path = Path.IsPathRooted(relPath) ? relPath : PathHelper.GetInstance().F_PathCombineRes(relPath);
		if (!File.Exists(path))
		{
			Debug.LogError("CfgManager: config file not found: " + path);
			return;
		}
		CfgFileReader reader = new CfgFileReader();
		try
		{
			using (FileStream fs = File.OpenRead(path))
			{
				reader.read(new BufferedStream(fs));
			}
		}
		catch (Exception e)
		{
			Debug.LogError("CfgManager: config file " + path + " can not be read: " + e.Message);
			return;
		}
		lock (m_Lock)
		{
			m_Strings = reader.m_Strings;
			m_Tables = reader.m_Tables;
			m_ReportedMissing.Clear();
		}
		if (cb != null)
		{
			cb();
		}
	}

	/// <summary>Text of the string table at index i; 0 is "".</summary>
	public string GetString(int i)
	{
		string[] strings = m_Strings;
		if (i <= 0)
			return string.Empty;
		if (i >= strings.Length)
		{
			Debug.LogError("CfgManager: string index " + i + " out of range (" + (strings.Length - 1) + ")");
			return string.Empty;
		}
		return strings[i];
	}

	/// <summary>All rows of a table keyed by the first column (int, or the text of a string column).</summary>
	public Dictionary<N, T> getAllCfgItems<N, T>(string table) where T : Bean, new()
	{
		Dictionary<N, T> result = new Dictionary<N, T>();
		CfgTable t = GetTable(table);
		if (t == null)
			return result;
		List<Bean> rows = GetRows<T>(t);
		for (int i = 0; i < rows.Count; i++)
		{
			N key = (N)ReadKey(t, i, typeof(N));
			result[key] = (T)rows[i];
		}
		return result;
	}

	/// <summary>All rows of a table in file order.</summary>
	public List<T> getAllCfgItems<T>(string table) where T : Bean, new()
	{
		List<T> result = new List<T>();
		CfgTable t = GetTable(table);
		if (t == null)
			return result;
		foreach (Bean row in GetRows<T>(t))
		{
			result.Add((T)row);
		}
		return result;
	}

	/// <summary>The row whose first column is key, or null.</summary>
	public T getCfgItemByKey<T>(string table, int key) where T : Bean, new()
	{
		CfgTable t = GetTable(table);
		if (t == null)
			return null;
		Dictionary<int, Bean> index;
		lock (m_Lock)
		{
			if (!t.m_IntIndex.TryGetValue(typeof(T), out index))
			{
				index = new Dictionary<int, Bean>();
				List<Bean> rows = GetRows<T>(t);
				for (int i = 0; i < rows.Count; i++)
				{
					index[(int)ReadKey(t, i, typeof(int))] = rows[i];
				}
				t.m_IntIndex[typeof(T)] = index;
			}
		}
		Bean row;
		return index.TryGetValue(key, out row) ? (T)row : null;
	}

	/// <summary>The row whose first column reads as key, or null.</summary>
	public T getCfgItemByKey<T>(string table, string key) where T : Bean, new()
	{
		CfgTable t = GetTable(table);
		if (t == null || key == null)
			return null;
		Dictionary<string, Bean> index;
		lock (m_Lock)
		{
			if (!t.m_StrIndex.TryGetValue(typeof(T), out index))
			{
				index = new Dictionary<string, Bean>();
				List<Bean> rows = GetRows<T>(t);
				for (int i = 0; i < rows.Count; i++)
				{
					index[(string)ReadKey(t, i, typeof(string))] = rows[i];
				}
				t.m_StrIndex[typeof(T)] = index;
			}
		}
		Bean row;
		return index.TryGetValue(key, out row) ? (T)row : null;
	}

	/// <summary>Number of rows of a table (0 when the file has no such table).</summary>
	public int getCfgCount(string table)
	{
		CfgTable t = GetTable(table);
		return t == null ? 0 : t.m_Rows.Count;
	}

	/// <summary>Calls func for each row in file order until it returns true.</summary>
	public void Foreach<T>(string table, Func<Bean, bool> func) where T : Bean, new()
	{
		CfgTable t = GetTable(table);
		if (t == null || func == null)
			return;
		List<Bean> rows = GetRows<T>(t);
		for (int i = 0; i < rows.Count; i++)
		{
			if (func(rows[i]))
				break;
		}
	}

	private CfgTable GetTable(string table)
	{
		lock (m_Lock)
		{
			CfgTable t;
			if (table != null && m_Tables.TryGetValue(table, out t))
				return t;
			if (m_ReportedMissing.Add(table ?? string.Empty))
			{
				Debug.LogWarning("CfgManager: no table " + table + " in the config file");
			}
			return null;
		}
	}

	private List<Bean> GetRows<T>(CfgTable t) where T : Bean, new()
	{
		lock (m_Lock)
		{
			List<Bean> rows;
			if (t.m_Parsed.TryGetValue(typeof(T), out rows))
				return rows;
			rows = new List<Bean>(t.m_Rows.Count);
			for (int i = 0; i < t.m_Rows.Count; i++)
			{
				T row = new T();
				try
				{
					row.read(t.m_Rows[i]);
				}
				catch (EndOfStreamException e)
				{
					throw new InvalidDataException("config table " + t.m_Name + " row " + (i + 1) + " is shorter than " + typeof(T).Name + " reads: " + e.Message, e);
				}
				rows.Add(row);
			}
			t.m_Parsed[typeof(T)] = rows;
			return rows;
		}
	}

	private object ReadKey(CfgTable t, int row, Type keyType)
	{
		CfgKeyReader reader = new CfgKeyReader();
		reader.m_Type = t.m_ColTypes.Length > 0 ? t.m_ColTypes[0] : "int";
		reader.read(t.m_Rows[row]);
		object key;
		if (reader.m_Type == "text")
			key = reader.m_Text;
		else if (reader.m_Type == "str")
			key = GetString(reader.m_StrIdx);
		else
			key = reader.m_IntKey;
		return Convert.ChangeType(key, keyType);
	}
}
