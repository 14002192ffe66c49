/*
 * Sends a list of RelationInfo beans and a long update time under number 739104, in the same
 * count-then-beans form ResRelationDataMessage uses for each of its lists.
 */
using System;
namespace MU.Data.Net
{
	public class ResRelationInfoUpdateMessage : Message
	{
		// constants
		// variables
		private System.Collections.Generic.List<RelationInfo> _list = new System.Collections.Generic.List<RelationInfo>();
		private long _updateTime;

		// methods
		public ResRelationInfoUpdateMessage()
		{
		}
		
		// properties
		/// <summary>玩家列表</summary>
		public System.Collections.Generic.List<RelationInfo> list{ get { return _list; } set { _list = value; } }
		/// <summary>更新时间</summary>
		public long updateTime{ get { return _updateTime; } set { _updateTime = value; } }
		
		protected override bool writing()
		{
			writeShort(list.Count);
			for (int i = 0; i < list.Count; ++i)
			{
				writeBean(list[i]);
			}
			// The long follows the last bean, so the reader reaches it only after consuming every
			// counted entry.
			writeLong(updateTime);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 739104;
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
			// Appends beans to list; a zero count adds none.
			for (int i = readShort(); 0 < i; i--)
			{
				list.Add(readBean<RelationInfo>());
			}
			updateTime = readLong();
			return true;
		}
	}
}
