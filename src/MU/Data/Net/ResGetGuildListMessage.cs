/*
 * Response returning one page of guilds: the current page and total pages as bytes, then a short
 * count and a GuildShortInfo bean per guild.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	//请求公会列表
	public class ResGetGuildListMessage : Message {
		//当前页
		private byte _page;
		//总页数
		private byte _totalPage;
		//帮派列表
		private List<GuildShortInfo> _guildList = new List<GuildShortInfo>();

		public ResGetGuildListMessage(){}


		public byte page{
			set{ _page = value;}
			get{return _page;}
		}
		public byte totalPage{
			set{ _totalPage = value;}
			get{return _totalPage;}
		}
		public List<GuildShortInfo> guildList{
			set{ _guildList = value;}
			get{ return _guildList;}
		}
		
		protected override bool writing()
		{
			// Both page numbers are bytes, so each is limited to 0 to 255. For page 2 of 5 with
			// ten guilds, the body is byte 2, byte 5, short 10, then ten beans.
			writeByte(page);
			writeByte(totalPage);
			writeShort(guildList.Count);
			for(int i_guildList=0;i_guildList<guildList.Count;i_guildList++){
				writeBean(guildList[i_guildList]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 730301;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		/// <summary>
		/// Read guilds are appended to the list already held rather than replacing it.
		/// </summary>
		protected override bool reading()
		{
			page = readByte();
			totalPage = readByte();
			int size_guildList = readShort();
			for(int i_guildList=0;i_guildList<size_guildList;i_guildList++){
				guildList.Add(this.readBean<GuildShortInfo>());
			}
			return true;
		}
	}
}
