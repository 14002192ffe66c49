/*
 * Response giving one guild's members: the guild id as a long, then a short count and a MemberInfo
 * bean for each member.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	//获取结盟公会帮众列表
	public class ResGetAllianceMemberListMessage : Message {
		//公会id
		private long _guildId;
		//帮众列表
		private List<MemberInfo> _memberList = new List<MemberInfo>();

		public ResGetAllianceMemberListMessage(){}


		public long guildId{
			set{ _guildId = value;}
			get{return _guildId;}
		}
		public List<MemberInfo> memberList{
			set{ _memberList = value;}
			get{ return _memberList;}
		}
		
		/// <summary>
		/// The id comes before the count, so reading must take the long before the short. For guild
		/// id 7 with two members, the body is long 7, short 2, then two beans.
		/// </summary>
		protected override bool writing()
		{
			writeLong(guildId);
			writeShort(memberList.Count);
			for(int i_memberList=0;i_memberList<memberList.Count;i_memberList++){
				writeBean(memberList[i_memberList]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 730384;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			guildId = readLong();
			int size_memberList = readShort();
			for(int i_memberList=0;i_memberList<size_memberList;i_memberList++){
				memberList.Add(this.readBean<MemberInfo>());
			}
			return true;
		}
	}
}
