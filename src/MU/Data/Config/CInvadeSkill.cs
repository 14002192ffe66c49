/*
 * Maps one row of q_invade_skill onto CfgBean. reading consumes thirteen columns in order, storing
 * integers such as the level requirement and cooldown directly. String columns are recorded as
 * indexes that the properties resolve through GetString on each access, unless a setter has
 * supplied a value.
 */
namespace MU.Data.Config {
	public class CInvadeSkill : CfgBean {
		public static string TableName = "q_invade_skill";
		private int _q_id;
		public int q_id {get{ return _q_id;}set{_q_id=value;}}//q_id
		private int idx_q_name;
		private string _q_name;
		public string q_name {get{ return null == _q_name ? GetString( idx_q_name ) : _q_name;}set{_q_name=value;}}//技能名称
		private int _q_need_level;
		public int q_need_level {get{ return _q_need_level;}set{_q_need_level=value;}}//需求等级
		private int _q_skill_id;
		public int q_skill_id {get{ return _q_skill_id;}set{_q_skill_id=value;}}//技能id
		private int _q_type;
		public int q_type {get{ return _q_type;}set{_q_type=value;}}//攻城类型
		private int _q_camp_type;
		public int q_camp_type {get{ return _q_camp_type;}set{_q_camp_type=value;}}//阵营类型
		private int _q_job;
		public int q_job {get{ return _q_job;}set{_q_job=value;}}//出战人员职位
		private int _q_induce_type;
		public int q_induce_type {get{ return _q_induce_type;}set{_q_induce_type=value;}}//诱魔阵营
		private int idx_q_desc;
		private string _q_desc;
		public string q_desc {get{ return null == _q_desc ? GetString( idx_q_desc ) : _q_desc;}set{_q_desc=value;}}//技能描述
		private int idx_q_attribute_percent;
		private string _q_attribute_percent;
		/// <summary>
		/// Returned as raw table text; no percentage parsing is done in this class.
		/// </summary>
		public string q_attribute_percent {get{ return null == _q_attribute_percent ? GetString( idx_q_attribute_percent ) : _q_attribute_percent;}set{_q_attribute_percent=value;}}//属性调幅（战场内生效并且做了诱魔阵营的玩家不会生效）
		private int idx_q_effect;
		private string _q_effect;
		public string q_effect {get{ return null == _q_effect ? GetString( idx_q_effect ) : _q_effect;}set{_q_effect=value;}}//技能影響區域（战场内生效并且做了诱魔阵营的玩家不会生效）
		private int _q_cd;
		/// <summary>
		/// Stored exactly as read, with no unit conversion done here.
		/// </summary>
		public int q_cd {get{ return _q_cd;}set{_q_cd=value;}}//技能cd（单位：秒）
		private int idx_q_icon;
		private string _q_icon;
		public string q_icon {get{ return null == _q_icon ? GetString( idx_q_icon ) : _q_icon;}set{_q_icon=value;}}//技能icon
		public CInvadeSkill(){}
		/// <summary>
		/// _q_cd is an integer read between the q_effect and q_icon string indexes. Regrouping it
		/// with the other integer reads would break the row layout and shift both neighbours.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			_q_need_level = readInt();
			_q_skill_id = readInt();
			_q_type = readInt();
			_q_camp_type = readInt();
			_q_job = readInt();
			_q_induce_type = readInt();
			idx_q_desc = ReadStringIdx();
			idx_q_attribute_percent = ReadStringIdx();
			idx_q_effect = ReadStringIdx();
			_q_cd = readInt();
			idx_q_icon = ReadStringIdx();
			// Always reports success; a short or malformed row is not checked here.
			return true;
		}
	}
}
