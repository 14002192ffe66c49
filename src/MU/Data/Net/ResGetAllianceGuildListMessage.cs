/*
 * Response listing allied guilds as GuildShortInfo beans, sent as a short count followed by each
 * bean.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	//获取结盟公会列表
	public class ResGetAllianceGuildListMessage : Message {
		//公会短信息
		private List<GuildShortInfo> _guildList = new List<GuildShortInfo>();

		public ResGetAllianceGuildListMessage(){}


		public List<GuildShortInfo> guildList{
			set{ _guildList = value;}
			get{ return _guildList;}
		}
		
		protected override bool writing()
		{
			writeShort(guildList.Count);
			for(int i_guildList=0;i_guildList<guildList.Count;i_guildList++){
				writeBean(guildList[i_guildList]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 730382;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		/// <summary>
		/// The count is read first and drives the loop. A count of 0 reads no beans and leaves the
		/// list as it was; otherwise received beans are appended to the list already held.
		/// </summary>
		protected override bool reading()
		{
			int size_guildList = readShort();
			for(int i_guildList=0;i_guildList<size_guildList;i_guildList++){
				guildList.Add(this.readBean<GuildShortInfo>());
			}
			return true;
		}
	}
}
