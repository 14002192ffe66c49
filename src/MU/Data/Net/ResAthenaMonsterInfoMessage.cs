/*
 * Message 700195 combining an int dungeonModelId with a list of AthenaMonsterInfoBean entries; the
 * int goes first, then a short count and the beans.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResAthenaMonsterInfoMessage : Message
	{
		private int _dungeonModelId;
		private List<AthenaMonsterInfoBean> _monsters = new List<AthenaMonsterInfoBean>();
		
		
		public ResAthenaMonsterInfoMessage()
		{
		}

		public int dungeonModelId
		{
			set
			{
				_dungeonModelId = value;
			}
			get
			{
				return _dungeonModelId;
			}
		}

		public List<AthenaMonsterInfoBean> monsters
		{
			set
			{
				_monsters = value;
			}
			get
			{
				return _monsters;
			}
		}

		protected override bool writing()
		{
			// The int precedes the list, so reading() must take dungeonModelId before the count;
			// model 4 with one monster writes int 4, short 1, then one bean.
			writeInt(dungeonModelId);
			writeShort(monsters.Count);
			for (int i = 0; i < monsters.Count; ++i)
			{
				 writeBean(monsters[i]); 
			}
			return true;
		}

		
		public override int getId()
		{
			return 700195;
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
			dungeonModelId = readInt();
			int _monsters_length = readShort();
			for (int _monsters_i = 0; _monsters_i < _monsters_length; ++_monsters_i)
			{
				// Parsed monsters are appended to the list currently held, in wire order.
				monsters.Add(readBean<AthenaMonsterInfoBean>());
			}
			
			return true;
		}
	}
}
