/*
 * Carries the talisman pack as a counted list of Talisman beans, a long dust value, and the
 * storage as a counted list of TalismanHole beans.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{	
	public class ResTalismanInfo : Message
	{
		private long _dust; 
		private List<Talisman> _talismanPack = new List<Talisman>(); 
		private List<TalismanHole> _talismanStorage = new List<TalismanHole>(); 
		public ResTalismanInfo()
		{
		}
		 		 
			public List<Talisman> talismanPack
			{
				get{ return _talismanPack; }
				set{ _talismanPack = value; }
			}
		 		 
			public long dust
			{
				get{ return _dust; }
				set{ _dust = value; }
			}
		 		 
			public List<TalismanHole> talismanStorage
			{
				get{ return _talismanStorage; }
				set{ _talismanStorage = value; }
			}
		
		protected override bool writing()
		{
			writeShort(talismanPack.Count);
			for (int i=0; i<talismanPack.Count; i++)
			{
				writeBean(talismanPack[i]);
			}
			
			// dust is written between the two lists, although its field is declared first;
			// reading() depends on this position to find the storage count.
			writeLong(dust);
			writeShort(talismanStorage.Count);
			for (int i=0; i<talismanStorage.Count; i++)
			{
				writeBean(talismanStorage[i]);
			}
			
			return true;
		}
		
		public override int getId()
		{
			return 139577;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			// Example: one pack talisman and three holes are read as 1, one Talisman, dust, 3,
			// then three TalismanHole beans, each of which also reads its own nested Talisman.
			int talismanPackSize = readShort();
			for (int i=0; i<talismanPackSize; i++)
			{
				talismanPack.Add(readBean<Talisman>());
			}
			dust = readLong();
			int talismanStorageSize = readShort();
			for (int i=0; i<talismanStorageSize; i++)
			{
				talismanStorage.Add(readBean<TalismanHole>());
			}
			return true;
		}
	}

}
