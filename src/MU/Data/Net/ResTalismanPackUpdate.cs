/*
 * Carries two counted lists: ids to remove as longs, then Talisman beans to add.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{	
	public class ResTalismanPackUpdate : Message
	{
		private List<long> _removeIds = new List<long>(); 
		private List<Talisman> _addTalismans = new List<Talisman>(); 
		public ResTalismanPackUpdate()
		{
		}
		 		 
			public List<long> removeIds
			{
				get{ return _removeIds; }
				set{ _removeIds = value; }
			}
		 		 
			public List<Talisman> addTalismans
			{
				get{ return _addTalismans; }
				set{ _addTalismans = value; }
			}
		
		protected override bool writing()
		{
			// removeIds is written first, and reading() consumes its count and longs before the
			// addTalismans count, so the two lists must keep this order.
			writeShort(removeIds.Count);
			for (int i=0; i<removeIds.Count; i++)
			{
				writeLong(removeIds[i]);
			}
			
			writeShort(addTalismans.Count);
			for (int i=0; i<addTalismans.Count; i++)
			{
				writeBean(addTalismans[i]);
			}
			
			return true;
		}
		
		public override int getId()
		{
			return 139576;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			int removeIdsSize = readShort();
			for (int i=0; i<removeIdsSize; i++)
			{
				removeIds.Add(readLong());
			}
			// Either list may be empty; a zero count writes only the count, skips its loop, and
			// reading moves straight on.
			int addTalismansSize = readShort();
			for (int i=0; i<addTalismansSize; i++)
			{
				addTalismans.Add(readBean<Talisman>());
			}
			return true;
		}
	}

}
