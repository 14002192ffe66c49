/*
 * Serializes a full snapshot of soul-attribute state: a list of ints, two lists of
 * SoulAttributeInfo beans and four scalar values. writing() and reading() walk the same fields in
 * the same order. Each list goes out as a count passed to writeShort, followed by its items. The
 * two methods must therefore be changed together, or the stream falls out of step. reading() fills
 * the lists in place and sets the scalars through their properties.
 */
using System;
using System.Collections.Generic;


namespace MU.Data.Net
{
	public class ResAllSoulAttributeInfoMessage : Message
	{
		/// <summary>
		/// Starts as an empty list so writing() can take Count and reading() can call Add without
		/// any setup. A null assigned through the setter would make both methods fail.
		/// </summary>
		private List<int> _enabledHoles = new List<int> ();
		private List<SoulAttributeInfo> _embedInfos = new List<SoulAttributeInfo> ();
		private List<SoulAttributeInfo> _packInfos = new List<SoulAttributeInfo> ();
		private int _soulStone = 0;
		private int _soulExp = 0;
		private bool _autoSwallow = false;
		private int _promoteStone = 0;

		public ResAllSoulAttributeInfoMessage()
		{
		}

		public List<int> enabledHoles
		{ 
			set {this._enabledHoles = value;}
			get { return this._enabledHoles;}
		}
		public List<SoulAttributeInfo> embedInfos
		{ 
			set {this._embedInfos = value;}
			get { return this._embedInfos;}
		}
		public List<SoulAttributeInfo> packInfos
		{ 
			set {this._packInfos = value;}
			get { return this._packInfos;}
		}
		public int soulStone
		{ 
			set {this._soulStone = value;}
			get { return this._soulStone;}
		}
		public int soulExp
		{ 
			set {this._soulExp = value;}
			get { return this._soulExp;}
		}
		public bool autoSwallow
		{ 
			set {this._autoSwallow = value;}
			get { return this._autoSwallow;}
		}
		public int promoteStone
		{ 
			set {this._promoteStone = value;}
			get { return this._promoteStone;}
		}

		protected override bool writing()
		{

				// enabledHoles
				writeShort(enabledHoles.Count);
		
				// With three holes the stream gets the count 3 and then three ints, one per entry.
				for(var index = 0; index < enabledHoles.Count; index++){
			
					writeInt(enabledHoles[index]);
				}

				// embedInfos
				writeShort(embedInfos.Count);
		
				for(var index = 0; index < embedInfos.Count; index++){
			
					writeBean(embedInfos[index]);
				}

				// packInfos
				writeShort(packInfos.Count);
		
				for(var index = 0; index < packInfos.Count; index++){
			
					writeBean(packInfos[index]);
				}
				writeInt(soulStone);
				writeInt(soulExp);
				writeBool(autoSwallow);
				writeInt(promoteStone);
				return true;
		
		}

		public override int getId()
		{
			return 731440;
		}

		public string getQueue()
		{
		
				return null;
		}

		public string getServer()
		{
		
				return null;
		}

		/// <summary>
		/// Reads fields back in the order writing() emitted them. The lists are appended to, not
		/// cleared, so an instance that already holds entries ends up with the old items plus the
		/// new ones.
		/// </summary>
		protected override bool reading()
		{

		int enabledHolesLen = readShort();

		for (var enabledHolesIndex = 0; enabledHolesIndex < enabledHolesLen; enabledHolesIndex++) {
		
			enabledHoles.Add(readInt());
		}

		int embedInfosLen = readShort();

		for (var embedInfosIndex = 0; embedInfosIndex < embedInfosLen; embedInfosIndex++) {
		
			embedInfos.Add(readBean<SoulAttributeInfo>());
		}

		int packInfosLen = readShort();

		for (var packInfosIndex = 0; packInfosIndex < packInfosLen; packInfosIndex++) {
		
			packInfos.Add(readBean<SoulAttributeInfo>());
		}

				soulStone = readInt();
				soulExp = readInt();
				autoSwallow = readBool();
				promoteStone = readInt();
				return true;
		}
	}
}
