/*
 * Describes an NPC on the wire: an id, a model id, three strings for name, resource and icon, a
 * direction and a position. writing and reading handle the same fields in the same order, and both
 * return true once every field is done.
 */
using UnityEngine;

namespace MU.Data.Net
{ 	public class NpcInfo: Bean
	{  
		private long _npcId;
		private int _npcModelId;
		private string _npcName;
		private string _npcRes;
		private string _npcIcon;
		private int _dir;
		private int _x;
		private int _y;

		public long npcId { get { return _npcId;} set { _npcId = value; } } 
		public int npcModelId { get { return _npcModelId;} set { _npcModelId = value; } } 
		public string npcName { get { return _npcName;} set { _npcName = value; } } 
		public string npcRes { get { return _npcRes;} set { _npcRes = value; } } 
		public string npcIcon { get { return _npcIcon;} set { _npcIcon = value; } } 
		public int dir { get { return _dir;} set { _dir = value; } } 
		public int x { get { return _x;} set { _x = value; } } 
		public int y { get { return _y;} set { _y = value; } } 
		protected override bool writing()
		{
			writeLong(npcId);
			writeInt(npcModelId);
			// The three strings sit back to back in a fixed order, so reordering them in one
			// method would shift every later field in the other.
			writeString(npcName);
			writeString(npcRes);
			writeString(npcIcon);
			writeInt(dir);
			// Position goes out as shorts while dir stays an int.
			writeShort(x);
			writeShort(y);
			return true;
		}

		protected override bool reading()
		{
			npcId = readLong();
			npcModelId = readInt();
			npcName = readString();
			npcRes = readString();
			npcIcon = readString();
			dir = readInt();
			x = readShort();
			y = readShort();

			return true;
		}
	}
}
