/*
 * Response filling the siege panel with a list of FortressBidInfo beans, three status bytes, three
 * long times and two bool flags. writing sends the list first, as a short count plus beans, and
 * then the scalar fields; reading consumes them in exactly that order.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	//攻城战面版
	public class ResFortressPanelMessage : Message {
		//竞标列表
		private List<FortressBidInfo> _bidList = new List<FortressBidInfo>();
		//竞标状态,标志首页进去请求时对应的提示，
		private byte _bidStatus;
		//捞金状态，
		private byte _fortressStatus;
		//对战状态,
		private byte _enermyStatus;
		//竞标截至时间
		private long _bidEndTime;
		//捞金开始时间
		private long _fortressStartTime;
		//捞金截至时间
		private long _fortressEndTime;
		//参加攻城战时间是否超过一天
		private bool _joinOverOneDay;
		//攻城战是否获得过胜利,
		private bool _fortOver;

		public ResFortressPanelMessage(){}


		public List<FortressBidInfo> bidList{
			set{ _bidList = value;}
			get{ return _bidList;}
		}
		public byte bidStatus{
			set{ _bidStatus = value;}
			get{return _bidStatus;}
		}
		public byte fortressStatus{
			set{ _fortressStatus = value;}
			get{return _fortressStatus;}
		}
		public byte enermyStatus{
			set{ _enermyStatus = value;}
			get{return _enermyStatus;}
		}
		/// <summary>
		/// The three times are plain longs, and this class does no conversion on them; they stay in
		/// whatever unit the sender used.
		/// </summary>
		public long bidEndTime{
			set{ _bidEndTime = value;}
			get{return _bidEndTime;}
		}
		public long fortressStartTime{
			set{ _fortressStartTime = value;}
			get{return _fortressStartTime;}
		}
		public long fortressEndTime{
			set{ _fortressEndTime = value;}
			get{return _fortressEndTime;}
		}
		public bool joinOverOneDay{
			set{ _joinOverOneDay = value;}
			get{return _joinOverOneDay;}
		}
		public bool fortOver{
			set{ _fortOver = value;}
			get{return _fortOver;}
		}
		
		/// <summary>
		/// With three bids, the body opens with the short 3 and three beans. bidStatus is read only
		/// after all the beans, so a change to the bean layout shifts every later field.
		/// </summary>
		protected override bool writing()
		{
			writeShort(bidList.Count);
			for(int i_bidList=0;i_bidList<bidList.Count;i_bidList++){
				writeBean(bidList[i_bidList]);
			}
			writeByte(bidStatus);
			writeByte(fortressStatus);
			writeByte(enermyStatus);
			writeLong(bidEndTime);
			writeLong(fortressStartTime);
			writeLong(fortressEndTime);
			writeBool(joinOverOneDay);
			writeBool(fortOver);
			return true;
		}
		
		public override int getId()
		{
			return 730326;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		/// <summary>
		/// Read bids are appended to the list this instance already holds rather than replacing it.
		/// A reused instance would therefore end with its earlier bids plus the new ones.
		/// </summary>
		protected override bool reading()
		{
			int size_bidList = readShort();
			for(int i_bidList=0;i_bidList<size_bidList;i_bidList++){
				bidList.Add(this.readBean<FortressBidInfo>());
			}
			bidStatus = readByte();
			fortressStatus = readByte();
			enermyStatus = readByte();
			bidEndTime = readLong();
			fortressStartTime = readLong();
			fortressEndTime = readLong();
			joinOverOneDay = readBool();
			fortOver = readBool();
			return true;
		}
	}
}
