/*
 * A message carrying two lists: awards of ItemInfo and memberInfoList of ShortMemberInfo. Each
 * list is sent as a short count followed by that many beans via writeBean, and rebuilt with
 * readBean. getId returns 117205, and getQueue and getServer return null.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResCrossGuildAwardsDeliveringPanelMessage : Message
	{

		private List<ItemInfo> _awards = new List<ItemInfo>();
	    private List<ShortMemberInfo> _memberInfoList = new List<ShortMemberInfo>();

	    public ResCrossGuildAwardsDeliveringPanelMessage(){
		}

		public List<ItemInfo> awards {
			set{
				this._awards = value;
			}get{
				return this._awards;
			}
		}

	    public List<ShortMemberInfo> memberInfoList {
			set{
				this._memberInfoList = value;
			}get{
				return this._memberInfoList;
			}
		}

		protected override bool writing(){
			// The count precedes the items so reading knows where the awards end and the member
			// list begins.
			writeShort(awards.Count);
			for(int i = 0;i < awards.Count;i++){
				writeBean(awards[i]);
			}
			writeShort(memberInfoList.Count);
			for(int i = 0;i < memberInfoList.Count;i++){
				writeBean(memberInfoList[i]);
			}
			return true;
		}

		public override int getId(){
			return 117205;
		}

		public string getQueue(){
			return null;
		}

		public string getServer(){
			return null;
		}

		protected override bool reading(){
			int len_awards = readShort();
			for(int i = 0;i < len_awards;i++){
				// Appends to the existing list rather than replacing it.
				awards.Add(readBean<ItemInfo>());
			}
			int len_memberInfoList = readShort();
			for(int i = 0;i < len_memberInfoList;i++){
				memberInfoList.Add(readBean<ShortMemberInfo>());
			}
			return true;
		}
		
	}
}
