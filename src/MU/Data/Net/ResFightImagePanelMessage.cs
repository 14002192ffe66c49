/*
 * Panel response holding a list of FightImageRank beans, a rank and a score, five byte counters
 * and two bools. Everything is serialized in that exact order under id 700007.
 */
using MU.Data.Net;

using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResFightImagePanelMessage : Message {
		/// <summary>
		/// Starts empty, so a panel with no entries writes a zero count; the code here does not
		/// limit the list to five entries.
		/// </summary>
		private List<FightImageRank> _topFive = new List<FightImageRank>();
		/// <summary>
		/// rank is held as an int but written with writeShort and read with readShort, unlike
		/// score, which uses the int calls.
		/// </summary>
		private int _rank;
		private int _score;
		private byte _victory;
		private byte _total;
		private byte _firstBlood;
		private byte _fiveFight;
		private byte _leftTimes;
		private bool _openToday;
		private bool _open;
		 public ResFightImagePanelMessage() 
		{
		}
		 

		public List<FightImageRank> topFive 
		{
			get { return _topFive;}
			set { _topFive = value; }
		}
	
		public int rank 
		{
			get { return _rank;}
			set { _rank = value; }
		}
	
		public int score 
		{
			get { return _score;}
			set { _score = value; }
		}
	
		public byte victory 
		{
			get { return _victory;}
			set { _victory = value; }
		}
	
		public byte total 
		{
			get { return _total;}
			set { _total = value; }
		}
	
		public byte firstBlood 
		{
			get { return _firstBlood;}
			set { _firstBlood = value; }
		}
	
		public byte fiveFight 
		{
			get { return _fiveFight;}
			set { _fiveFight = value; }
		}
	
		public byte leftTimes 
		{
			get { return _leftTimes;}
			set { _leftTimes = value; }
		}
	
		public bool openToday 
		{
			get { return _openToday;}
			set { _openToday = value; }
		}
	
		public bool open 
		{
			get { return _open;}
			set { _open = value; }
		}
	

		protected override bool writing()
		{
			writeShort(topFive.Count);
			for (int i=0;i<topFive.Count;i++ ) 
			{
				writeBean(topFive[i]);
			}
			writeShort(this.rank);
			writeInt(this.score);
			// Five single-byte counters follow the score, and the byte type limits each one to 0
			// through 255.
			writeByte(this.victory);
			writeByte(this.total);
			writeByte(this.firstBlood);
			writeByte(this.fiveFight);
			writeByte(this.leftTimes);
			writeBool(this.openToday);
			writeBool(this.open);
			return true;
		}

		public override int getId() {
				return 700007;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			// Reading takes the rank list first and then mirrors the write order field by field;
			// with a two-entry list, it parses two FightImageRank beans before reading rank.
			int topFive_Length = readShort();
			for (int i=0;i<topFive_Length;i++ ) 
			{
					topFive.Add(readBean<FightImageRank>());
			}
			this.rank = readShort();
			this.score = readInt();
			this.victory = readByte();
			this.total = readByte();
			this.firstBlood = readByte();
			this.fiveFight = readByte();
			this.leftTimes = readByte();
			this.openToday = readBool();
			this.open = readBool();
			return true;
		}

		
	}
}
