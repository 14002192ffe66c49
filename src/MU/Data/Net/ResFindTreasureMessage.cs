/*
 * A reply carrying a score and three separately counted lists, in fixed order: storage items, then
 * mail items (both ItemInfo), then grids (FindTreasureGrid). Each list is written as a short count
 * followed by its beans. reading() walks the same sequence, using each count as its loop bound,
 * and appends into the lists initialised here. Every list is written even when empty, so the
 * reader always meets three counts after the score.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResFindTreasureMessage : Message
	{
		private int _score;
		private List<ItemInfo> _storageItems = new List<ItemInfo>();

		private List<ItemInfo> _mailItems = new List<ItemInfo>();

		private List<FindTreasureGrid> _grids = new List<FindTreasureGrid>();

		public ResFindTreasureMessage()
		{
		}
		public int score
		{
			get
			{
				return _score;
			}
			set
			{
				_score = value;
			}
		}

		public List<ItemInfo> storageItems
		{
			get
			{
				return _storageItems;
			}
			set
			{
				_storageItems = value;
			}
		}

		public List<ItemInfo> mailItems
		{
			get
			{
				return _mailItems;
			}
			set
			{
				_mailItems = value;
			}
		}

		public List<FindTreasureGrid> grids
		{
			get
			{
				return _grids;
			}
			set
			{
				_grids = value;
			}
		}

		/// <summary>
		/// Example: 3 storage items, 0 mail items and 2 grids give int score, short 3, three
		/// ItemInfo beans, short 0, short 2, two grid beans.
		/// </summary>
		protected override bool writing()
		{
			writeInt(score);
			writeShort((short)storageItems.Count);
			for (int i=0; i<storageItems.Count; i++)
			{
				writeBean(storageItems[i]);
			}
			writeShort((short)mailItems.Count);
			for (int i=0; i<mailItems.Count; i++)
			{
				writeBean(mailItems[i]);
			}
			writeShort((short)grids.Count);
			for (int i=0; i<grids.Count; i++)
			{
				writeBean(grids[i]);
			}
			return true;
		}

		public override int getId() { return 528210; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			score = readInt();
			int __storageItemsLen = readShort();
			for (int i=0; i<__storageItemsLen; ++i)
			{
				storageItems.Add(readBean<ItemInfo>());
			}
			int __mailItemsLen = readShort();
			for (int i=0; i<__mailItemsLen; ++i)
			{
				mailItems.Add(readBean<ItemInfo>());
			}
			int __gridsLen = readShort();
			for (int i=0; i<__gridsLen; ++i)
			{
				grids.Add(readBean<FindTreasureGrid>());
			}
			return true;
		}
	}
}
