/*
 * Sends a pitfall entity as its own id, a belonging id, a skill model id and a nested Position
 * bean. The nested bean is written with writeBean and rebuilt with readBean<Position>, so its
 * format sits inside this one.
 */
using UnityEngine;

namespace MU.Data.Net
{ 	public class PitfallInfo: Bean
	{  
		private long _entityId;
		private long _belongId;
		private int _skillModelId;
		private Position _goods;

		public long entityId { get { return _entityId;} set { _entityId = value; } } 
		public long belongId { get { return _belongId;} set { _belongId = value; } } 
		public int skillModelId { get { return _skillModelId;} set { _skillModelId = value; } } 
		public Position goods { get { return _goods;} set { _goods = value; } } 
		protected override bool writing()
		{
			writeLong(entityId);
			writeLong(belongId);
			writeInt(skillModelId);
			writeBean(goods);
			return true;
		}

		protected override bool reading()
		{
			entityId = readLong();
			belongId = readLong();
			skillModelId = readInt();
			goods = readBean<Position>();

			return true;
		}
	}
}
