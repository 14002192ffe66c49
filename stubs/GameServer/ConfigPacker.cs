using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// Stand-in for the game's config build step: packs the plain-text tables of a folder
/// (Assets/Config/&lt;table&gt;.txt) into the one binary config file the client's CfgManager reads.
///
/// A table file: the first line is the header, one tab-separated "column:type" a column in the row
/// class's reading() order (types: int, long, short, byte, bool, str = text kept in the string table
/// and read by CfgBean.ReadStringIdx, text = an inline Bean string); then one row a line, cells
/// tab-separated. Empty lines and lines starting with '#' are skipped; an empty cell is 0 or "";
/// in a cell "\t", "\n" and "\\" stand for a tab, a line break and a backslash.
/// The output layout is the one documented at the top of CfgManager (src/CfgManager.cs).
/// </summary>
public static class ConfigPacker
{
	public static void Pack(string tableFolder, string outFile)
	{
		string dir = Path.GetDirectoryName(Path.GetFullPath(outFile));
		Directory.CreateDirectory(dir);
		File.WriteAllBytes(outFile, Pack(tableFolder));
	}

	public static byte[] Pack(string tableFolder)
	{
		List<string> strings = new List<string>();
		Dictionary<string, int> stringIndex = new Dictionary<string, int>(StringComparer.Ordinal);
		List<PackedTable> tables = new List<PackedTable>();
		string[] files = Directory.GetFiles(tableFolder, "*.txt");
		Array.Sort(files, StringComparer.Ordinal);
		foreach (string file in files)
		{
			tables.Add(ReadTable(file, strings, stringIndex));
		}
		FileWriter writer = new FileWriter();
		writer.m_Strings = strings;
		writer.m_Tables = tables;
		return writer.write();
	}

	private class PackedTable
	{
		public string m_Name;
		public string m_Columns;
		public List<byte[]> m_Rows = new List<byte[]>();
	}

	private static PackedTable ReadTable(string file, List<string> strings, Dictionary<string, int> stringIndex)
	{
		PackedTable table = new PackedTable();
		table.m_Name = Path.GetFileNameWithoutExtension(file);
		string[] lines = File.ReadAllLines(file, Encoding.UTF8);
		string[] names = null;
		string[] types = null;
		for (int ln = 0; ln < lines.Length; ln++)
		{
			string line = lines[ln].TrimEnd('\r');
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			string[] cells = line.Split('\t');
			if (names == null)
			{
				names = new string[cells.Length];
				types = new string[cells.Length];
				for (int c = 0; c < cells.Length; c++)
				{
					int sep = cells[c].LastIndexOf(':');
					if (sep < 0)
						throw new InvalidDataException(file + ": header column '" + cells[c] + "' has no ':type'");
					names[c] = cells[c].Substring(0, sep).Trim();
					types[c] = cells[c].Substring(sep + 1).Trim();
				}
				table.m_Columns = Join(names, types);
				continue;
			}
			if (cells.Length > names.Length)
				throw new InvalidDataException(file + " line " + (ln + 1) + ": " + cells.Length + " cells, header has " + names.Length);
			RowWriter row = new RowWriter();
			row.m_Cells = new object[names.Length];
			row.m_Types = types;
			for (int c = 0; c < names.Length; c++)
			{
				string cell = c < cells.Length ? Unescape(cells[c]) : string.Empty;
				try
				{
					row.m_Cells[c] = Convert(cell, types[c], strings, stringIndex);
				}
				catch (FormatException)
				{
					throw new InvalidDataException(file + " line " + (ln + 1) + ": '" + cell + "' is no " + types[c] + " for " + names[c]);
				}
			}
			table.m_Rows.Add(row.write());
		}
		if (names == null)
			throw new InvalidDataException(file + ": no header line");
		return table;
	}

	private static string Join(string[] names, string[] types)
	{
		StringBuilder sb = new StringBuilder();
		for (int c = 0; c < names.Length; c++)
		{
			if (c > 0)
				sb.Append(',');
			sb.Append(names[c]).Append(':').Append(types[c]);
		}
		return sb.ToString();
	}

	private static object Convert(string cell, string type, List<string> strings, Dictionary<string, int> stringIndex)
	{
		switch (type)
		{
			case "int":
				return cell.Length == 0 ? 0 : int.Parse(cell, CultureInfo.InvariantCulture);
			case "long":
				return cell.Length == 0 ? 0L : long.Parse(cell, CultureInfo.InvariantCulture);
			case "short":
				return cell.Length == 0 ? (short)0 : short.Parse(cell, CultureInfo.InvariantCulture);
			case "byte":
				return cell.Length == 0 ? (byte)0 : byte.Parse(cell, CultureInfo.InvariantCulture);
			case "bool":
				return cell == "1" || cell.Equals("true", StringComparison.OrdinalIgnoreCase);
			case "text":
				return cell;
			case "str":
				if (cell.Length == 0)
					return 0;
				int idx;
				if (!stringIndex.TryGetValue(cell, out idx))
				{
					strings.Add(cell);
					idx = strings.Count;
					stringIndex.Add(cell, idx);
				}
				return idx;
			default:
				throw new InvalidDataException("unknown column type '" + type + "'");
		}
	}

	private static string Unescape(string cell)
	{
		if (cell.IndexOf('\\') < 0)
			return cell;
		StringBuilder sb = new StringBuilder(cell.Length);
		for (int i = 0; i < cell.Length; i++)
		{
			char ch = cell[i];
			if (ch == '\\' && i + 1 < cell.Length)
			{
				char next = cell[++i];
				sb.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next);
			}
			else
			{
				sb.Append(ch);
			}
		}
		return sb.ToString();
	}

	/// <summary>Writes one row's cells with Bean's own writers.</summary>
	private class RowWriter : Bean
	{
		public object[] m_Cells;
		public string[] m_Types;

		protected override bool writing()
		{
			for (int c = 0; c < m_Cells.Length; c++)
			{
				switch (m_Types[c])
				{
					case "int": writeInt((int)m_Cells[c]); break;
					case "long": writeLong((long)m_Cells[c]); break;
					case "short": writeShort((short)m_Cells[c]); break;
					case "byte": writeByte((byte)m_Cells[c]); break;
					case "bool": writeBool((bool)m_Cells[c]); break;
					case "text": writeString((string)m_Cells[c]); break;
					case "str":
						int idx = (int)m_Cells[c];
						writeByte(idx == 0 ? 0 : 1);
						if (idx != 0)
							writeInt(idx);
						break;
				}
			}
			return true;
		}
	}

	/// <summary>Writes the string table, then the tables with their length-prefixed rows.</summary>
	private class FileWriter : Bean
	{
		public List<string> m_Strings;
		public List<PackedTable> m_Tables;

		protected override bool writing()
		{
			writeInt(m_Strings.Count);
			for (int i = 0; i < m_Strings.Count; i++)
			{
				writeString(m_Strings[i]);
			}
			writeInt(m_Tables.Count);
			foreach (PackedTable table in m_Tables)
			{
				writeString(table.m_Name);
				writeString(table.m_Columns);
				writeInt(table.m_Rows.Count);
				foreach (byte[] row in table.m_Rows)
				{
					writeInt(row.Length);
					for (int i = 0; i < row.Length; i++)
					{
						writeByte(row[i]);
					}
				}
			}
			return true;
		}
	}
}
