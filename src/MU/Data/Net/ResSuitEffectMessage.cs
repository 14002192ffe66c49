/*
 * Carries a player id as a long followed by a counted list of int effect ids.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{	
	public class ResSuitEffectMessage : Message
	{
		private long _playerId; 
		private List<int> _suitEffectIds = new List<int>(); 
		public ResSuitEffectMessage()
		{
		}
		 		 
			public long playerId
			{
				get{ return _playerId; }
				set{ _playerId = value; }
			}
		 		 
			public List<int> suitEffectIds
			{
				get{ return _suitEffectIds; }
				set{ _suitEffectIds = value; }
			}
		
		protected override bool writing()
		{
			writeLong(playerId);
			// The count goes after playerId and before the ints; for ids [11, 12] the layout is
			// playerId, 2, 11, 12.
			writeShort(suitEffectIds.Count);
			for (int i=0; i<suitEffectIds.Count; i++)
			{
				writeInt(suitEffectIds[i]);
			}
			
			return true;
		}
		
		public override int getId()
		{
			return 130110;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			playerId = readLong();
			int suitEffectIdsSize = readShort();
			for (int i=0; i<suitEffectIdsSize; i++)
			{
				// Items are appended to the existing list, which a new instance starts empty.
				suitEffectIds.Add(readInt());
			}
			return true;
		}
	}

}
