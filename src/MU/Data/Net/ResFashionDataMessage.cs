/*
 * Full fashion state response holding exp and wardrobe level, then two int lists of active fashion
 * ids and levels, each with its own count. These are followed by the show flag and the three
 * equipped slot ints, all serialized in that order under id 731601.
 */
using MU.Data.Net;

using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResFashionDataMessage : Message {
		private int _exp;
		private int _wardrobeLevel;
		/// <summary>
		/// The id and level lists are separate lists with independent counts, and nothing in this
		/// class checks that their lengths match.
		/// </summary>
		private List<int> _activeFashionIdList = new List<int>();
		private List<int> _activeFashionLevelList = new List<int>();
		private bool _show;
		private int _armorFashion;
		private int _weaponFashion;
		private int _weaponOtherFashion;
		 public ResFashionDataMessage() 
		{
		}
		 

		public int exp 
		{
			get { return _exp;}
			set { _exp = value; }
		}
	
		public int wardrobeLevel 
		{
			get { return _wardrobeLevel;}
			set { _wardrobeLevel = value; }
		}
	
		public List<int> activeFashionIdList 
		{
			get { return _activeFashionIdList;}
			set { _activeFashionIdList = value; }
		}
	
		public List<int> activeFashionLevelList 
		{
			get { return _activeFashionLevelList;}
			set { _activeFashionLevelList = value; }
		}
	
		public bool show 
		{
			get { return _show;}
			set { _show = value; }
		}
	
		public int armorFashion 
		{
			get { return _armorFashion;}
			set { _armorFashion = value; }
		}
	
		public int weaponFashion 
		{
			get { return _weaponFashion;}
			set { _weaponFashion = value; }
		}
	
		public int weaponOtherFashion 
		{
			get { return _weaponOtherFashion;}
			set { _weaponOtherFashion = value; }
		}
	

		protected override bool writing()
		{
			writeInt(this.exp);
			writeInt(this.wardrobeLevel);
			// Each list is written as a short count followed by its ints. For ids [5, 9] and
			// levels [1, 3], the stream holds 2, 5, 9 and then 2, 1, 3.
			writeShort(activeFashionIdList.Count);
			for (int i=0;i<activeFashionIdList.Count;i++ ) 
			{
				writeInt(activeFashionIdList[i]);
			}
			writeShort(activeFashionLevelList.Count);
			for (int i=0;i<activeFashionLevelList.Count;i++ ) 
			{
				writeInt(activeFashionLevelList[i]);
			}
			writeBool(this.show);
			writeInt(this.armorFashion);
			writeInt(this.weaponFashion);
			writeInt(this.weaponOtherFashion);
			return true;
		}

		public override int getId() {
				return 731601;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.exp = readInt();
			this.wardrobeLevel = readInt();
			// Reading consumes both lists completely before the trailing bool and ints. It appends
			// to the existing lists, so on a fresh instance they hold exactly what was read.
			int activeFashionIdList_Length = readShort();
			for (int i=0;i<activeFashionIdList_Length;i++ ) 
			{
				activeFashionIdList.Add(readInt());
			}
			int activeFashionLevelList_Length = readShort();
			for (int i=0;i<activeFashionLevelList_Length;i++ ) 
			{
				activeFashionLevelList.Add(readInt());
			}
			this.show = readBool();
			this.armorFashion = readInt();
			this.weaponFashion = readInt();
			this.weaponOtherFashion = readInt();
			return true;
		}

		
	}
}
