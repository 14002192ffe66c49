/*
 * Response returning guild members as a MemberInfo list, sent as a short count followed by each
 * bean in list order.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	//返回帮众列表
	public class ResGetMemberListMessage : Message {
		//帮众列表
		private List<MemberInfo> _memberList = new List<MemberInfo>();

		public ResGetMemberListMessage(){}


		public List<MemberInfo> memberList{
			set{ _memberList = value;}
			get{ return _memberList;}
		}
		
		protected override bool writing()
		{
			writeShort(memberList.Count);
			for(int i_memberList=0;i_memberList<memberList.Count;i_memberList++){
				writeBean(memberList[i_memberList]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 730303;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		/// <summary>
		/// An empty list is sent as count 0 and reads back with no beans. Otherwise each bean is
		/// appended to the list this instance already holds.
		/// </summary>
		protected override bool reading()
		{
			int size_memberList = readShort();
			for(int i_memberList=0;i_memberList<size_memberList;i_memberList++){
				memberList.Add(this.readBean<MemberInfo>());
			}
			return true;
		}
	}
}
