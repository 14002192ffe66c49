/*
 * Maps one row of the q_innate_skill table onto a CfgBean subclass. When reading runs, it pulls
 * eighteen columns in a fixed order. It stores integer columns directly and keeps only an index
 * for each string column. String properties look their text up through GetString on every get
 * until a setter assigns a value, so a row keeps little text of its own and can be overridden in
 * memory.
 */
namespace MU.Data.Config {
	public class CInnateSkill : CfgBean {
		public static string TableName = "q_innate_skill";
		/// <summary>
		/// Index returned by ReadStringIdx for the q_id column; the text itself is fetched through
		/// GetString only when the property is read.
		/// </summary>
		private int idx_q_id;
		private string _q_id;
		/// <summary>
		/// The getter returns the value held in _q_id once a setter has filled it. Otherwise it
		/// calls GetString(idx_q_id) on each access without caching the result, and assigning null
		/// goes back to the table value. Unlike the other two tables here, q_id is a string column.
		/// </summary>
		public string q_id {get{ return null == _q_id ? GetString( idx_q_id ) : _q_id;}set{_q_id=value;}}//skill id号
		private int _q_skill_id;
		public int q_skill_id {get{ return _q_skill_id;}set{_q_skill_id=value;}}//技能ID号
		private int _q_level;
		public int q_level {get{ return _q_level;}set{_q_level=value;}}//等级
		private int _q_max_level;
		public int q_max_level {get{ return _q_max_level;}set{_q_max_level=value;}}//技能最高等级
		private int idx_q_name;
		private string _q_name;
		public string q_name {get{ return null == _q_name ? GetString( idx_q_name ) : _q_name;}set{_q_name=value;}}//对应技能名称
		private int _q_innateId;
		public int q_innateId {get{ return _q_innateId;}set{_q_innateId=value;}}//与技能表对应，该技能的打书位置默认为当前ID
		private int idx_q_configuration;
		private string _q_configuration;
		public string q_configuration {get{ return null == _q_configuration ? GetString( idx_q_configuration ) : _q_configuration;}set{_q_configuration=value;}}//该位置技能打书需要的技能ID,优先激活打书此打段技能
		private int _q_changeconfiguration;
		public int q_changeconfiguration {get{ return _q_changeconfiguration;}set{_q_changeconfiguration=value;}}//最终覆盖的技能ID
		private int idx_q_describe;
		private string _q_describe;
		public string q_describe {get{ return null == _q_describe ? GetString( idx_q_describe ) : _q_describe;}set{_q_describe=value;}}//当前强化等级对应的技能描述
		private int idx_q_changedescribe;
		private string _q_changedescribe;
		public string q_changedescribe {get{ return null == _q_changedescribe ? GetString( idx_q_changedescribe ) : _q_changedescribe;}set{_q_changedescribe=value;}}//变化部分的技能强化描述
		private int _q_ring_id;
		public int q_ring_id {get{ return _q_ring_id;}set{_q_ring_id=value;}}//研习时消耗的研习戒指，值是道具icl表中的id
		private int idx_q_study_limit;
		private string _q_study_limit;
		public string q_study_limit {get{ return null == _q_study_limit ? GetString( idx_q_study_limit ) : _q_study_limit;}set{_q_study_limit=value;}}//研习之后是否需要进行技能洗点
		private int _q_study_level;
		public int q_study_level {get{ return _q_study_level;}set{_q_study_level=value;}}//研究消耗等级
		private int _q_consume;
		public int q_consume {get{ return _q_consume;}set{_q_consume=value;}}//研究消耗银两
		private int _q_rate;
		public int q_rate {get{ return _q_rate;}set{_q_rate=value;}}//成功概率
		private int idx_q_rate_help;
		private string _q_rate_help;
		public string q_rate_help {get{ return null == _q_rate_help ? GetString( idx_q_rate_help ) : _q_rate_help;}set{_q_rate_help=value;}}//影响完成率公式的描述
		private int _q_must_book;
		public int q_must_book {get{ return _q_must_book;}set{_q_must_book=value;}}//研究必成功时返回的打书道具相同
		private int idx_q_rate_can;
		private string _q_rate_can;
		public string q_rate_can {get{ return null == _q_rate_can ? GetString( idx_q_rate_can ) : _q_rate_can;}set{_q_rate_can=value;}}//可选择的道书id
		public CInnateSkill(){}
		/// <summary>
		/// Calls must follow the serialized column order exactly, because each readInt or
		/// ReadStringIdx takes the next value. Inserting, removing or swapping a call shifts every
		/// later field; for example, reading _q_level before _q_skill_id would swap their values.
		/// </summary>
		protected override bool reading() {
			idx_q_id = ReadStringIdx();
			_q_skill_id = readInt();
			_q_level = readInt();
			_q_max_level = readInt();
			idx_q_name = ReadStringIdx();
			_q_innateId = readInt();
			idx_q_configuration = ReadStringIdx();
			_q_changeconfiguration = readInt();
			idx_q_describe = ReadStringIdx();
			idx_q_changedescribe = ReadStringIdx();
			_q_ring_id = readInt();
			idx_q_study_limit = ReadStringIdx();
			_q_study_level = readInt();
			_q_consume = readInt();
			_q_rate = readInt();
			idx_q_rate_help = ReadStringIdx();
			_q_must_book = readInt();
			idx_q_rate_can = ReadStringIdx();
			// Returns true unconditionally; no column is validated here.
			return true;
		}
	}
}
