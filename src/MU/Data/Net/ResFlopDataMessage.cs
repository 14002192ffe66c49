/*
 * Response message holding a time string, two ints and two lists, one of AwardsInfo entries and
 * one of CardInfo entries. writing emits the string and the ints, then each list as a short count
 * followed by its beans; reading consumes the same sequence and appends into the lists. Both lists
 * use the same count-then-items pattern, so the second count can only be found after every entry
 * of the first list has been read.
 */
using System.Collections.Generic;
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResFlopDataMessage:Message
	{
		private string _activeTimeString;
		private int _count;
		private int _cost;
		/// <summary>
		/// Both lists start empty, and reading appends to them instead of replacing them.
		/// </summary>
		private List<AwardsInfo> _fu_awardsInfo = new List<AwardsInfo>();
		private List<CardInfo> _flopInfos = new List<CardInfo>();
		public ResFlopDataMessage()
		{
		}
		
		public string activeTimeString
		{
			get
			{
				return this._activeTimeString;
			}
			set
			{
				this._activeTimeString = value;
			}
		}
		
		public int count
		{
			get
			{
				return this._count;
			}
			set
			{
				this._count = value;
			}
		}
		
		public int cost
		{
			get
			{
				return this._cost;
			}
			set
			{
				this._cost = value;
			}
		}
		
		public List<AwardsInfo> fu_awardsInfo
		{
			get
			{
				return this._fu_awardsInfo;
			}
			set
			{
				this._fu_awardsInfo = value;
			}
		}
		
		public List<CardInfo> flopInfos
		{
			get
			{
				return this._flopInfos;
			}
			set
			{
				this._flopInfos = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeString(this.activeTimeString);
			base.writeInt(this.count);
			base.writeInt(this.cost);
			base.writeShort(this.fu_awardsInfo.Count);
			for (int i = 0; i < this.fu_awardsInfo.Count; i++)
			{
				base.writeBean(this.fu_awardsInfo[i]);
			}
			base.writeShort(this.flopInfos.Count);
			for (int j = 0; j < this.flopInfos.Count; j++)
			{
				base.writeBean(this.flopInfos[j]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 129201;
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
			this.activeTimeString = base.readString();
			this.count = base.readInt();
			this.cost = base.readInt();
			int awardCount = base.readShort();
			for (int i = 0; i < awardCount; i++)
			{
				this.fu_awardsInfo.Add(this.readBean<AwardsInfo>(0f));
			}
			// Example: a payload with 2 awards and 3 cards reads count 2, then two AwardsInfo
			// beans, then count 3 and three CardInfo beans.
			int flopInfoCount = base.readShort();
			for (int j = 0; j < flopInfoCount; j++)
			{
				this.flopInfos.Add(this.readBean<CardInfo>(0f));
			}
			return true;
		}
	}
}
