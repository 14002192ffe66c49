/*
 * Transfers four RelationInfo lists, recent, friend, enermy and blacklist, plus a long update
 * time, under number 739101. Each list is a short count followed by that many beans. The lists go
 * out in a fixed order that reading must repeat, and the update time comes last, after all four
 * lists.
 */
using System;
namespace MU.Data.Net
{
	public class ResRelationDataMessage : Message
	{
		// constants
		// variables
		private System.Collections.Generic.List<RelationInfo> _recent = new System.Collections.Generic.List<RelationInfo>();
		private System.Collections.Generic.List<RelationInfo> _friend = new System.Collections.Generic.List<RelationInfo>();
		private System.Collections.Generic.List<RelationInfo> _enermy = new System.Collections.Generic.List<RelationInfo>();
		private System.Collections.Generic.List<RelationInfo> _blacklist = new System.Collections.Generic.List<RelationInfo>();
		private long _updateTime;

		// methods
		public ResRelationDataMessage()
		{
		}
		
		// properties
		/// <summary>最近联系的玩家列表</summary>
		public System.Collections.Generic.List<RelationInfo> recent{ get { return _recent; } set { _recent = value; } }
		/// <summary>好友列表</summary>
		public System.Collections.Generic.List<RelationInfo> friend{ get { return _friend; } set { _friend = value; } }
		/// <summary>仇人列表</summary>
		public System.Collections.Generic.List<RelationInfo> enermy{ get { return _enermy; } set { _enermy = value; } }
		/// <summary>黑名单</summary>
		public System.Collections.Generic.List<RelationInfo> blacklist{ get { return _blacklist; } set { _blacklist = value; } }
		/// <summary>最近更新时间</summary>
		public long updateTime{ get { return _updateTime; } set { _updateTime = value; } }
		
		protected override bool writing()
		{
			// Example: 2 recent, 0 friends, 1 enermy, 0 blacklisted gives short 2, two beans,
			// short 0, short 1, one bean, short 0, then the long; an empty list still costs its
			// count.
			writeShort(recent.Count);
			for (int i = 0; i < recent.Count; ++i)
			{
				writeBean(recent[i]);
			}
			writeShort(friend.Count);
			for (int i = 0; i < friend.Count; ++i)
			{
				writeBean(friend[i]);
			}
			writeShort(enermy.Count);
			for (int i = 0; i < enermy.Count; ++i)
			{
				writeBean(enermy[i]);
			}
			writeShort(blacklist.Count);
			for (int i = 0; i < blacklist.Count; ++i)
			{
				writeBean(blacklist[i]);
			}
			writeLong(updateTime);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 739101;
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
			// Each loop reads its own count right before its beans, so the lists must be read in
			// write order; reading friend first would take the recent count and beans as friends.
			for (int i = readShort(); 0 < i; i--)
			{
				recent.Add(readBean<RelationInfo>());
			}
			for (int i = readShort(); 0 < i; i--)
			{
				friend.Add(readBean<RelationInfo>());
			}
			for (int i = readShort(); 0 < i; i--)
			{
				enermy.Add(readBean<RelationInfo>());
			}
			for (int i = readShort(); 0 < i; i--)
			{
				blacklist.Add(readBean<RelationInfo>());
			}
			// Read only after all four lists are consumed.
			updateTime = readLong();
			return true;
		}
	}
}
