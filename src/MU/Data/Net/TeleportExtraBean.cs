/*
 * Bean with two ints, monsterCount and activityId, followed by a counted list of ints in
 * mapPrototype.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{	
	public class TeleportExtraBean : Bean
	{
		private int _monsterCount; 
		private int _activityId; 
		private List<int> _mapPrototype = new List<int>(); 
		public TeleportExtraBean()
		{
		}
		 		 
			public int monsterCount
			{
				get{ return _monsterCount; }
				set{ _monsterCount = value; }
			}
		 		 
			public int activityId
			{
				get{ return _activityId; }
				set{ _activityId = value; }
			}
		 		 
			public List<int> mapPrototype
			{
				get{ return _mapPrototype; }
				set{ _mapPrototype = value; }
			}
		
		protected override bool writing()
		{
			writeInt(monsterCount);
			writeInt(activityId);
			// The count must come after both ints, since reading() takes two ints before it reads
			// the count.
			writeShort(mapPrototype.Count);
			for (int i=0; i<mapPrototype.Count; i++)
			{
				writeInt(mapPrototype[i]);
			}
			
			return true;
		}
		
		protected override bool reading()
		{
			monsterCount = readInt();
			activityId = readInt();
			// A zero count leaves mapPrototype as it was; otherwise each readInt result is
			// appended in wire order.
			int mapPrototypeSize = readShort();
			for (int i=0; i<mapPrototypeSize; i++)
			{
				mapPrototype.Add(readInt());
			}
			return true;
		}
	}

}
