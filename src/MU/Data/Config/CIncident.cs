/*
 * Loads one q_incident record: reading takes the ints directly but keeps only an index for each of
 * the four strings, and their getters resolve that index through GetString until a setter supplies
 * a value.
 */
using MU.Data;

namespace MU.Data.Config
{
	public class CIncident : CfgBean
	{
		public CIncident() {}
		public static string TableName = "q_incident";

		public int q_id { get { return _q_id; } set { _q_id = value; } }
		public int q_type { get { return _q_type; } set { _q_type = value; } }
		/// <summary>
		/// Returns the set value if it is non-null, otherwise calls GetString(idx_q_value) on every
		/// read without caching the result; assigning null restores the index lookup.
		/// </summary>
		public string q_value { get { return _q_value == null ? GetString(idx_q_value) : _q_value; } set { _q_value = value; } }
		public string q_icon { get { return _q_icon == null ? GetString(idx_q_icon) : _q_icon; } set { _q_icon = value; } }
		public string q_tips { get { return _q_tips == null ? GetString(idx_q_tips) : _q_tips; } set { _q_tips = value; } }
		public string q_desc { get { return _q_desc == null ? GetString(idx_q_desc) : _q_desc; } set { _q_desc = value; } }
		public int q_notice { get { return _q_notice; } set { _q_notice = value; } }

		/// <summary>
		/// Always returns true; it never clears the string fields, so a value set earlier keeps
		/// shadowing the newly read index.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			_q_type = readInt();
			idx_q_value = ReadStringIdx();
			idx_q_icon = ReadStringIdx();
			idx_q_tips = ReadStringIdx();
			idx_q_desc = ReadStringIdx();
			_q_notice = readInt();
			return true;
		}

		private int _q_id;
		private int _q_type;
		private int idx_q_value;
		private string _q_value;
		private int idx_q_icon;
		private string _q_icon;
		private int idx_q_tips;
		private string _q_tips;
		private int idx_q_desc;
		private string _q_desc;
		private int _q_notice;
	}
}
