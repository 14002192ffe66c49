/*
 * Carries a list of character records plus a level, zone and uid. The writing and reading methods
 * handle the fields in the same order: a short count, one bean per character, then the int and two
 * strings.
 */
using System;

using System.Collections.Generic;

namespace MU.Data.Net
{
	// !!!! 自动生成，不要手动修改 !!!!
	
	public class ResCharacterInfosMessage: Message
	{
		
		private List<CharacterInfo> _characters = new List<CharacterInfo>();
		private int _level;
		private String _zone;
		private String _uid;
		
		public List<CharacterInfo> characters 
		{
			get { return _characters; }
			set { _characters = value; }
		}
	
		public int level 
		{
			get { return _level; }
			set { _level = value; }
		}
	
		public String zone 
		{
			get { return _zone; }
			set { _zone = value; }
		}
	
		public String uid 
		{
			get { return _uid; }
			set { _uid = value; }
		}

		protected override bool writing()
		{
			// The count is written as a short, and reading uses it to know how many beans follow.
			writeShort(characters.Count);
			for(int i=0;i<characters.Count;i++)
			{
				writeBean(characters[i]);
			}
			writeInt(level);
			writeString(zone);
			writeString(uid);
			return true;
		}

		public override int getId()
		{
			return 100101;
		}

		public String getQueue()
		{
			return null;
		}

		public String getServer()
		{
			return null;
		}


		protected override bool reading()
		{
			int charactersSize = readShort();
			for(int i=0;i<charactersSize;i++)
			{
				// Appends to the list the object already holds, starting from the empty one
				// created with it.
				characters.Add(readBean<CharacterInfo>());
			}
			level = readInt();
			zone = readString();
			uid = readString();
			return true;
		}

	}
}
