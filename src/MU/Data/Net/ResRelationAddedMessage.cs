/*
 * Delivers one RelationInfo bean under number 739106; the body is just that bean's serialized
 * fields.
 */
namespace MU.Data.Net
{
	public class ResRelationAddedMessage : Message
	{
		// constants
		// variables
		private RelationInfo _info;
		
		// methods
		public ResRelationAddedMessage()
		{
		}
		
		// properties
		/// <summary>关系玩家属性</summary>
		public RelationInfo info{ get { return _info; } set { _info = value; } }
		
		protected override bool writing()
		{
			writeBean(info);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 739106;
		}
		
		public string getQueue()
		{
			return null;
		}
		public string getServer()
		{
			return null;
		}
		
		protected override bool reading()
		{
			// Replaces info with the bean readBean returns, so nothing of a previous value
			// survives.
			info = readBean<RelationInfo>();
			return true;
		}
	}
}
