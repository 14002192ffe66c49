/*
 * Carries enabledHoles plus the four scalars that ResAllSoulAttributeInfoMessage also sends,
 * without the embedInfos and packInfos lists, and in the same relative order. The list is sent as
 * a writeShort count followed by one int per entry. After it come soulStone, soulExp, a bool for
 * autoSwallow, and promoteStone.
 */
using System;
using System.Collections.Generic;


namespace MU.Data.Net
{
	public class ResSoulAttributeMiscChangedMessage : Message
	{
		private List<int> _enabledHoles = new List<int> ();
		private int _soulStone = 0;
		private int _soulExp = 0;
		private bool _autoSwallow = false;
		private int _promoteStone = 0;

		public ResSoulAttributeMiscChangedMessage()
		{
		}

		public List<int> enabledHoles
		{ 
			set {this._enabledHoles = value;}
			get { return this._enabledHoles;}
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
		
				for(var index = 0; index < enabledHoles.Count; index++){
			
					writeInt(enabledHoles[index]);
				}
				writeInt(soulStone);
				writeInt(soulExp);
				writeBool(autoSwallow);
				writeInt(promoteStone);
				return true;
		
		}

		public override int getId()
		{
			return 731444;
		}

		public string getQueue()
		{
		
				return null;
		}

		public string getServer()
		{
		
				return null;
		}

		protected override bool reading()
		{

		// A count of zero leaves enabledHoles unchanged. Otherwise entries are appended, so a
		// fresh instance is expected.
		int enabledHolesLen = readShort();

		for (var enabledHolesIndex = 0; enabledHolesIndex < enabledHolesLen; enabledHolesIndex++) {
		
			enabledHoles.Add(readInt());
		}

				soulStone = readInt();
				soulExp = readInt();
				autoSwallow = readBool();
				promoteStone = readInt();
				return true;
		}
	}
}
