/*
 * Holds one q_banner_tec row: id, level, name, type, attribute, consume value, icon, maximum and
 * required player level. reading() consumes seven ints and two string indexes in declaration
 * order. q_name and q_icon resolve their indexes through GetString on each access until a value is
 * set.
 */
using MU.Data.Config;

namespace MU.Data.Config
{
	///
	/// 表名: q_banner_tec
	/// 
	public class CBannerTec : CfgBean
	{
		public CBannerTec()
		{
		}

		public static string TableName = "q_banner_tec";

		private int _q_id;

		private int _q_level;

		private int idx_q_name;
		private string _q_name;

		private int _q_type;

		private int _q_attr;

		private int _q_consume;

		private int idx_q_icon;
		private string _q_icon;

		private int _q_max;

		private int _q_playerlevel;


		public int q_id {
			get{ return _q_id; }
			set{ _q_id = value; }
		}

		public int q_level {
			get{ return _q_level; }
			set{ _q_level = value; }
		}

		public string q_name {
			get{ return _q_name == null ? GetString(idx_q_name) : _q_name; }
			set{ _q_name = value; }
		}

		public int q_type {
			get{ return _q_type; }
			set{ _q_type = value; }
		}

		public int q_attr {
			get{ return _q_attr; }
			set{ _q_attr = value; }
		}

		public int q_consume {
			get{ return _q_consume; }
			set{ _q_consume = value; }
		}

		public string q_icon {
			get{ return _q_icon == null ? GetString(idx_q_icon) : _q_icon; }
			set{ _q_icon = value; }
		}

		public int q_max {
			get{ return _q_max; }
			set{ _q_max = value; }
		}

		public int q_playerlevel {
			get{ return _q_playerlevel; }
			set{ _q_playerlevel = value; }
		}


		/// <summary>
		/// The two string indexes sit third and seventh, between ints, so the stored layout mixes
		/// types. Dropping or reordering any one call would shift every value read after it.
		/// </summary>
		protected override bool reading()
		{
			_q_id = readInt();
			_q_level = readInt();
			idx_q_name = ReadStringIdx();
			_q_type = readInt();
			_q_attr = readInt();
			_q_consume = readInt();
			idx_q_icon = ReadStringIdx();
			_q_max = readInt();
			_q_playerlevel = readInt();

			return true;
		}
	}
}
