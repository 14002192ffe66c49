/*
 * Carries a list of long ids and a bool isSwallowRemove. On the wire the list, as a count plus
 * ids, comes before the bool, even though the bool's field is declared first.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{	
	public class ResSoulAttributeRemovedMessage : Message
	{
		private bool _isSwallowRemove; 
		private List<long> _soulAtrributeIds = new List<long>(); 
		public ResSoulAttributeRemovedMessage()
		{
		}
		 		 
			public List<long> soulAtrributeIds
			{
				get{ return _soulAtrributeIds; }
				set{ _soulAtrributeIds = value; }
			}
		 		 
			public bool isSwallowRemove
			{
				get{ return _isSwallowRemove; }
				set{ _isSwallowRemove = value; }
			}
		
		protected override bool writing()
		{
			writeShort(soulAtrributeIds.Count);
			for (int i=0; i<soulAtrributeIds.Count; i++)
			{
				writeLong(soulAtrributeIds[i]);
			}
			
			writeBool(isSwallowRemove);
			return true;
		}
		
		public override int getId()
		{
			return 731443;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			// Example: ids [7, 8] with isSwallowRemove true are read as count 2, then 7 and 8,
			// then true; the bool is read only after the loop ends.
			int soulAtrributeIdsSize = readShort();
			for (int i=0; i<soulAtrributeIdsSize; i++)
			{
				soulAtrributeIds.Add(readLong());
			}
			isSwallowRemove = readBool();
			return true;
		}
	}

}
