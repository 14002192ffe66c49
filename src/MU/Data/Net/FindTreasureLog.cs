/*
 * Holds one record: a long id, an int time, a list of player entries and a list of goods entries.
 * writing() and reading() handle these in the same fixed order: id, time, a short count followed
 * by each player bean, then a short count followed by each goods bean. The treasure reply messages
 * carry lists of these records through writeBean and readBean.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class FindTreasureLog : Bean
	{
		private long _id;    //  奖励ID
		private int _time;    //  时间
		/// <summary>
		/// Both lists start empty, so a fresh record writes zero counts instead of touching null.
		/// reading() appends to the lists without clearing them, so it expects a new instance.
		/// </summary>
		private List<PlayerInfoParam> _players = new List<PlayerInfoParam>();

		private List<GoodsInfoRes> _items = new List<GoodsInfoRes>();
		public FindTreasureLog()
		{
		}
		public long id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		public int time
		{
			get
			{
				return _time;
			}
			set
			{
				_time = value;
			}
		}

		public List<PlayerInfoParam> players
		{
			get
			{
				return _players;
			}
			set
			{
				_players = value;
			}
		}

		public List<GoodsInfoRes> items
		{
			get
			{
				return _items;
			}
			set
			{
				_items = value;
			}
		}


		/// <summary>
		/// For example, two players and one item are written as: long, int, short 2, two player
		/// beans, short 1, one goods bean.
		/// </summary>
		protected override bool writing()
		{
			writeLong(id);
			writeInt(time);
			writeShort((short)players.Count);
			for (int i=0; i<players.Count; i++)
			{
				writeBean(players[i]);
			}
			writeShort((short)items.Count);
			for (int i=0; i<items.Count; i++)
			{
				writeBean(items[i]);
			}
			return true;
		}

		/// <summary>
		/// Each loop bound is the count read just before it, so the reads must follow writing()'s
		/// order exactly.
		/// </summary>
		protected override bool reading()
		{
			id = readLong();
			time = readInt();
			int __playersLen = readShort();
			for (int i=0; i<__playersLen; ++i)
			{
				players.Add(readBean<PlayerInfoParam>());
			}
			int __itemsLen = readShort();
			for (int i=0; i<__itemsLen; ++i)
			{
				items.Add(readBean<GoodsInfoRes>());
			}
			return true;
		}
	}
}
