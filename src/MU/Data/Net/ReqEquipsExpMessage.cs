/*
 * Carries a list of equipment ids as 64-bit values, preceded on the wire by the number of
 * elements.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ReqEquipsExpMessage : Message {
		
		
		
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
			// The count goes first so that reading knows how many longs follow; an empty list
			// sends only a count of zero.
			writeShort(equipIds.Count);
			for (int i = 0; i < equipIds.Count; i++) {
				writeLong (equipIds[i]);
			}
			return true;
		}
		
		public override int getId() {
			return 511013;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			int equipIds_n = readShort();
			for (int i = 0; i < equipIds_n; i++) {
				// Ids are appended to the existing list, which starts empty on a new instance.
				equipIds.Add (readLong());
			}
			return true;
		}
		
	}
}
