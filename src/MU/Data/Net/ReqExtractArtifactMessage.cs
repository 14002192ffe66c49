/*
 * Pairs a gold byte with a list of equipment ids. The layout is that of ReqEquipsExpMessage with
 * one byte in front.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ReqExtractArtifactMessage : Message {
		
		
		
		private byte _gold;
		public byte gold {
			get {
				return _gold;
			}
			set {
				_gold = value;
			}
		}
		
		private List<long> _equipIds = new List<long>();
		public List<long> equipIds {
			get {
				return _equipIds;
			}
			set {
				_equipIds = value;
			}
		}
		
		protected override bool writing(){
			// gold must come before the count, because reading takes the first byte as gold;
			// swapping the order on one side would misread both gold and the count.
			writeByte(gold);
			writeShort(equipIds.Count);
			for (int i = 0; i < equipIds.Count; i++) {
				writeLong (equipIds[i]);
			}
			return true;
		}
		
		public override int getId() {
			return 511213;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			gold = readByte();
			int equipIds_n = readShort();
			for (int i = 0; i < equipIds_n; i++) {
				equipIds.Add (readLong());
			}
			return true;
		}
		
	}
}
