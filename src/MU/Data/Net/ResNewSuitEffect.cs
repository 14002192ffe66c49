/*
 * Message carrying a player id and a list of int effect ids, sent as a long, then a short count,
 * then one int per entry.
 */
namespace MU.Data.Net
{
	using System;
	using System.Collections.Generic;
	public class ResNewSuitEffect : Message
	{
		public ResNewSuitEffect () {
		}
		
		public  override int getId() {
			return 600022;
		}
		
		private long _playerId;
		public  long playerId  {
			set {_playerId = value;}
			get { return _playerId; }
		}
		
		private List<int> _suitEffectIds = new List<int>();
		public  List<int> suitEffectIds  {
			set {_suitEffectIds = value;}
			get { return _suitEffectIds; }
		}
				
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}

		protected override bool writing() {
			writeLong(playerId);
			// An empty list writes only a zero count; a list of 7 and 9 writes 2, 7, 9 after the
			// player id.
			writeShort(suitEffectIds.Count);
			for (int i = 0; i < suitEffectIds.Count; i++) {
				writeInt(suitEffectIds[i]);
			}
			return true;
		}

		protected override bool reading() {
			this.playerId  = readLong();
			int _suitEffectIdsLen = readShort();
			for (int i=0; i<_suitEffectIdsLen;i++) {
				int _suitEffectIdsVal;
				_suitEffectIdsVal  = readInt();
				// Appends to whatever the list already holds rather than replacing it.
				this.suitEffectIds.Add(_suitEffectIdsVal);
			}
			return true;
		}


	}
}
