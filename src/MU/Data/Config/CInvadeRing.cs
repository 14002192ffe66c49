/*
 * Maps one row of q_invade_ring onto CfgBean with the same scheme as the other config rows.
 * reading pulls nine columns in order, storing integers directly. String columns are kept as
 * indexes and resolved through GetString on demand unless a setter has overridden them.
 */
namespace MU.Data.Config {
	public class CInvadeRing : CfgBean {
		public static string TableName = "q_invade_ring";
		private int _q_id;
		public int q_id {get{ return _q_id;}set{_q_id=value;}}//q_id
		private int idx_q_name;
		private string _q_name;
		public string q_name {get{ return null == _q_name ? GetString( idx_q_name ) : _q_name;}set{_q_name=value;}}//戒指名称,调用在此处注释
		private int _q_ring_id;
		public int q_ring_id {get{ return _q_ring_id;}set{_q_ring_id=value;}}//戒指ID
		private int _q_type;
		public int q_type {get{ return _q_type;}set{_q_type=value;}}//攻城类型
		private int _q_level;
		public int q_level {get{ return _q_level;}set{_q_level=value;}}//当前技能品阶（1-5）
		private int idx_q_item;
		private string _q_item;
		public string q_item {get{ return null == _q_item ? GetString( idx_q_item ) : _q_item;}set{_q_item=value;}}//提升品阶需要的道具id ,每个品阶对应的品阶道具id
		private int idx_q_property;
		private string _q_property;
		/// <summary>
		/// Exposed only as the raw string; this class does not split the id/formula pairs, so
		/// callers receive the text unparsed.
		/// </summary>
		public string q_property {get{ return null == _q_property ? GetString( idx_q_property ) : _q_property;}set{_q_property=value;}}//属性加成（格式：属性id1，提升公式id1，属性id2，提升公式id2）
		private int idx_q_specialpro;
		private string _q_specialpro;
		public string q_specialpro {get{ return null == _q_specialpro ? GetString( idx_q_specialpro ) : _q_specialpro;}set{_q_specialpro=value;}}//特殊属性加成（包含伤害、暴击、吸收等特殊属性）格式：属性id1，提升公式id1，属性id2，提升公式id2
		private int idx_q_skill;
		private string _q_skill;
		public string q_skill {get{ return null == _q_skill ? GetString( idx_q_skill ) : _q_skill;}set{_q_skill=value;}}//技能ID
		public CInvadeRing(){}
		/// <summary>
		/// q_id is read first as an integer, and the four reads after q_level are all string
		/// indexes. A new column needs a call at its matching position, or every later field is
		/// misaligned.
		/// </summary>
		protected override bool reading() {
			_q_id = readInt();
			idx_q_name = ReadStringIdx();
			_q_ring_id = readInt();
			_q_type = readInt();
			_q_level = readInt();
			idx_q_item = ReadStringIdx();
			idx_q_property = ReadStringIdx();
			idx_q_specialpro = ReadStringIdx();
			idx_q_skill = ReadStringIdx();
			return true;
		}
	}
}
