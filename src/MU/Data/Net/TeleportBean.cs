/*
 * Bean pairing an int id with a counted list of int values in conditionCompleted.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{	
	public class TeleportBean : Bean
	{
		private int _id; 
		private List<int> _conditionCompleted = new List<int>(); 
		public TeleportBean()
		{
		}
		 		 
			public int id
			{
				get{ return _id; }
				set{ _id = value; }
			}
		 		 
			public List<int> conditionCompleted
			{
				get{ return _conditionCompleted; }
				set{ _conditionCompleted = value; }
			}
		
		protected override bool writing()
		{
			writeInt(id);
			writeShort(conditionCompleted.Count);
			for (int i=0; i<conditionCompleted.Count; i++)
			{
				writeInt(conditionCompleted[i]);
			}
			
			return true;
		}
		
		protected override bool reading()
		{
			id = readInt();
			// Example: id 4 with conditions [1, 2] is read as 4, then count 2, then 1 and 2, each
			// appended to the list.
			int conditionCompletedSize = readShort();
			for (int i=0; i<conditionCompletedSize; i++)
			{
				conditionCompleted.Add(readInt());
			}
			return true;
		}
	}

}
