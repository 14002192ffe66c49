/*
 * Holds the result of a finished dungeon and converts it to and from a byte stream. The result is
 * a dungeon id, rank, time, experience, two int lists, two currency amounts and three long values.
 * writing() and reading() handle the fields in the same fixed order, so any field added or moved
 * must change in both methods together.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Net
{
	//副本成功结算
	public class ResDungeonSuccessMessage : Message
	{
		public ResDungeonSuccessMessage()
		{
		}

		private int _dungeonId;

		private byte _rank;

		private int _time;
	
		public int dungeonId
		{
			get { return _dungeonId; }
			set { _dungeonId = value; }
		}
	
		public byte rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		
		private long _exp;
		
		public long exp
		{
			get { return _exp; }
			set { _exp = value; }
		}

		/// <summary>
		/// Both lists start empty, so writing() on a fresh instance writes a zero count for each.
		/// </summary>
		private List<int> _itemsModelId = new List<int>();
		
		public List<int> itemsModelId
		{
			get { return _itemsModelId; }
			set { _itemsModelId = value; }
		}
		
		private List<int> _itemsNum = new List<int>();
		
		public List<int> itemsNum
		{
			get { return _itemsNum; }
			set { _itemsNum = value; }
		}

		private int _money;
		
		public int money
		{
			get { return _money; }
			set { _money = value; }
		}

		private int _bindDiamond;

		public int bindDiamond
		{
			get { return _bindDiamond; }
			set { _bindDiamond = value; }
		}

		//奇门屯甲经验
		private long _sp;
		public long sp
		{
			get { return _sp; }
			set { _sp = value; }
		}

		private long _skipLayer;
		public long skipLayer
		{
			get { return _skipLayer; }
			set { _skipLayer = value; }
		}

		private long _zhuling;
		public long zhuling
		{
			get { return _zhuling; }
			set { _zhuling = value; }
		}
		
		protected override bool writing()
		{
			writeInt(dungeonId);
			writeByte(rank);
			writeInt(time);
			writeLong(exp);

			// Each list is written as a short count followed by that many ints; a list of three
			// ids becomes a short 3 and then three ints.
			writeShort(itemsModelId.Count);
			for (int i=0; i<itemsModelId.Count; i++)
			{
				writeInt(itemsModelId[i]);	
			}
			writeShort(itemsNum.Count);
			for (int i=0; i<itemsNum.Count; i++)
			{
				writeInt(itemsNum[i]);	
			}

			writeInt(money);
			writeInt(bindDiamond);
			writeLong(sp);
			writeLong(skipLayer);
			writeLong(zhuling);
			return true;
		}

		public override int getId()
		{
			return 700063;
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
			dungeonId = readInt();
			rank = readByte();
			time = readInt();
			exp = readLong();
			
			// The read items are appended to the current lists rather than replacing them, so any
			// items already held stay in front.
			int itemsModelIdSize = readShort();
			for (int i = 0; i < itemsModelIdSize; i++)
			{
				itemsModelId.Add(readInt());
			}

			int itemsNumSize = readShort();
			for (int i = 0; i < itemsNumSize; i++)
			{
				itemsNum.Add(readInt());
			}

			// The fields after the lists are read in the same order writing() emits them.
			money = readInt();
			bindDiamond = readInt();
			sp = readLong();
			skipLayer = readLong();
			zhuling = readLong();
			return true;
		}

	}
}
