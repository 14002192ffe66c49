/*
 * Holds one row of the q_title configuration table as a CfgBean. reading() stores each integer
 * column directly, but for each text column it stores only an index from ReadStringIdx. The string
 * getters turn that index into text through GetString until a setter stores a value of its own.
 * writing() emits the same columns in the same order through the property getters, so it writes
 * whatever text the getters currently return, whether looked up or assigned.
 */
namespace MU.Data.Config
{
	public class CTitle : CfgBean 
	{
		/// <summary>
		/// Table name for this row type; it is a mutable static field, shared by every CTitle
		/// instance.
		/// </summary>
		public static string TableName = "q_title";
		// 称号编号
		private int _q_titleid;
		public int q_titleid
		{
			get{return _q_titleid;}
			set{_q_titleid=value;}
		}
		/// <summary>
		/// Index returned by ReadStringIdx for the icon text; it stays 0 until reading() assigns
		/// it, and every idx_ field below follows the same rule.
		/// </summary>
		private int idx_q_icon;
		private string _q_icon=null;
		// 称号图标
		public string q_icon
		{
			// Lazy lookup: while the backing field is null, each get calls GetString with the
			// stored index again; assigning null later makes the property fall back to the table
			// text.
			get{ if(_q_icon==null){ return GetString(idx_q_icon); } return _q_icon; }
			set{_q_icon=value;}
		}
		private int idx_q_attribute_show;
		private string _q_attribute_show=null;
		// 属性加成
		public string q_attribute_show
		{
			get{ if(_q_attribute_show==null){ return GetString(idx_q_attribute_show); } return _q_attribute_show; }
			set{_q_attribute_show=value;}
		}
		private int idx_q_light_show;
		private string _q_light_show=null;
		// 持有时显示
		public string q_light_show
		{
			get{ if(_q_light_show==null){ return GetString(idx_q_light_show); } return _q_light_show; }
			set{_q_light_show=value;}
		}
		private int idx_q_effective_time;
		private string _q_effective_time=null;
		// 有效时限
		public string q_effective_time
		{
			get{ if(_q_effective_time==null){ return GetString(idx_q_effective_time); } return _q_effective_time; }
			set{_q_effective_time=value;}
		}
		// 称号类型
		private int _q_type;
		public int q_type
		{
			get{return _q_type;}
			set{_q_type=value;}
		}
		// 称号类型对应 q_function  q_functiontype类型
		private int _q_type_index;
		public int q_type_index
		{
			get{return _q_type_index;}
			set{_q_type_index=value;}
		}
		// 获得途径类型  0:任务    1：活动       2:玩法         3：成就 4：变身卡 5：其他
		private int _q_get_type;
		public int q_get_type
		{
			get{return _q_get_type;}
			set{_q_get_type=value;}
		}
		// 任务id／活动id／玩法id／成就id        5：其他  0  只能手动设置
		private int _q_get_value;
		public int q_get_value
		{
			get{return _q_get_value;}
			set{_q_get_value=value;}
		}
		// 获得职业限制
		private int _q_get_job;
		public int q_get_job
		{
			get{return _q_get_job;}
			set{_q_get_job=value;}
		}
		private int idx_q_show_job;
		private string _q_show_job=null;
		// 显示职业
		public string q_show_job
		{
			get{ if(_q_show_job==null){ return GetString(idx_q_show_job); } return _q_show_job; }
			set{_q_show_job=value;}
		}
		private int idx_q_describe;
		private string _q_describe=null;
		// 称号描述
		public string q_describe
		{
			get{ if(_q_describe==null){ return GetString(idx_q_describe); } return _q_describe; }
			set{_q_describe=value;}
		}
		private int idx_q_get_describe;
		private string _q_get_describe=null;
		// 获得描述
		public string q_get_describe
		{
			get{ if(_q_get_describe==null){ return GetString(idx_q_get_describe); } return _q_get_describe; }
			set{_q_get_describe=value;}
		}
		private int idx_q_titlename;
		private string _q_titlename=null;
		// 称号名称
		public string q_titlename
		{
			get{ if(_q_titlename==null){ return GetString(idx_q_titlename); } return _q_titlename; }
			set{_q_titlename=value;}
		}
		// 沙巴克记录     1：有  0：无   获得称号时是否有世界广播
		private int _q_broadcast;
		public int q_broadcast
		{
			get{return _q_broadcast;}
			set{_q_broadcast=value;}
		}
		// 文字类型        1：白字
		private int _q_wordtype;
		public int q_wordtype
		{
			get{return _q_wordtype;}
			set{_q_wordtype=value;}
		}
		private int idx_q_upchange;
		private string _q_upchange=null;
		// 自动晋升  0：不自动晋升  1:技能等级  %1|%3地图id_怪id_个数
		public string q_upchange
		{
			get{ if(_q_upchange==null){ return GetString(idx_q_upchange); } return _q_upchange; }
			set{_q_upchange=value;}
		}
		private int idx_q_dowmchange;
		private string _q_dowmchange=null;
		// 自动降级   0：不自动降级   1：个数  %1|%3保持时间
		public string q_dowmchange
		{
			get{ if(_q_dowmchange==null){ return GetString(idx_q_dowmchange); } return _q_dowmchange; }
			set{_q_dowmchange=value;}
		}
		private int idx_q_upword;
		private string _q_upword=null;
		// 晋升提示浮动文字内容
		public string q_upword
		{
			get{ if(_q_upword==null){ return GetString(idx_q_upword); } return _q_upword; }
			set{_q_upword=value;}
		}
		private int idx_q_dowbword;
		private string _q_dowbword=null;
		// 降级提示浮动文字内容
		public string q_dowbword
		{
			get{ if(_q_dowbword==null){ return GetString(idx_q_dowbword); } return _q_dowbword; }
			set{_q_dowbword=value;}
		}
		
		/// <summary>
		/// Writes 8 ints and 12 strings in column order. A string that was never set in code is
		/// written as the GetString result for its stored index.
		/// </summary>
		protected override bool writing()
		{
			// The order here matches reading() field for field, so adding, removing or moving a
			// column means changing both methods together.
			writeInt(q_titleid);
			writeString(q_icon);
			writeString(q_attribute_show);
			writeString(q_light_show);
			writeString(q_effective_time);
			writeInt(q_type);
			writeInt(q_type_index);
			writeInt(q_get_type);
			writeInt(q_get_value);
			writeInt(q_get_job);
			writeString(q_show_job);
			writeString(q_describe);
			writeString(q_get_describe);
			writeString(q_titlename);
			writeInt(q_broadcast);
			writeInt(q_wordtype);
			writeString(q_upchange);
			writeString(q_dowmchange);
			writeString(q_upword);
			writeString(q_dowbword);
			return true;
		}
		/// <summary>
		/// Reads the same 20 columns in the same order as writing(). Ints go straight into backing
		/// fields, while strings only record their index, so no text is looked up until a getter
		/// asks for it.
		/// </summary>
		protected override bool reading()
		{
			_q_titleid = readInt();
			idx_q_icon = ReadStringIdx();
			idx_q_attribute_show = ReadStringIdx();
			idx_q_light_show = ReadStringIdx();
			idx_q_effective_time = ReadStringIdx();
			_q_type = readInt();
			_q_type_index = readInt();
			_q_get_type = readInt();
			_q_get_value = readInt();
			_q_get_job = readInt();
			idx_q_show_job = ReadStringIdx();
			idx_q_describe = ReadStringIdx();
			idx_q_get_describe = ReadStringIdx();
			idx_q_titlename = ReadStringIdx();
			// These two ints go through the property setters rather than the backing fields; the
			// setters only assign _q_broadcast and _q_wordtype, so the result is the same.
			q_broadcast = readInt();
			q_wordtype = readInt();
			idx_q_upchange = ReadStringIdx();
			idx_q_dowmchange = ReadStringIdx();
			idx_q_upword = ReadStringIdx();
			idx_q_dowbword = ReadStringIdx();
			return true;
		}
	}
}
