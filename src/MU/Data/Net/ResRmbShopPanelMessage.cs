/*
 * Describes a shop panel: a duration, two int lists named limitIds and limitLefts, and a list of
 * RmbShopItemInfo beans. Each list has its own count in front and is read in the order written, so
 * the three lists follow one another on the wire.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResRmbShopPanelMessage : Message {
		
		
		
		private int _duration;
		public int duration {
			get {
				return _duration;
			}
			set {
				_duration = value;
			}
		}
		
		private List<int> _limitIds = new List<int>();
		public List<int> limitIds {
			get {
				return _limitIds;
			}
			set {
				_limitIds = value;
			}
		}
		
		private List<int> _limitLefts = new List<int>();
		public List<int> limitLefts {
			get {
				return _limitLefts;
			}
			set {
				_limitLefts = value;
			}
		}
		
		private List<RmbShopItemInfo> _items = new List<RmbShopItemInfo>();
		public List<RmbShopItemInfo> items {
			get {
				return _items;
			}
			set {
				_items = value;
			}
		}
		
		protected override bool writing(){
			writeInt(duration);
			// limitIds and limitLefts are sent as separate lists, and the code does not check that
			// their lengths agree. Pairing their entries by index is left to the code that reads
			// them.
			writeShort(limitIds.Count);
			for (int i = 0; i < limitIds.Count; i++) {
				writeInt (limitIds[i]);
			}
			writeShort(limitLefts.Count);
			for (int i = 0; i < limitLefts.Count; i++) {
				writeInt (limitLefts[i]);
			}
			writeShort(items.Count);
			for (int i = 0; i < items.Count; i++) {
				writeBean (items[i]);
			}
			return true;
		}
		
		public override int getId() {
			return 700092;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			duration = readInt();
			int limitIds_n = readShort();
			for (int i = 0; i < limitIds_n; i++) {
				limitIds.Add (readInt());
			}
			int limitLefts_n = readShort();
			for (int i = 0; i < limitLefts_n; i++) {
				limitLefts.Add (readInt());
			}
			// items comes last, so both int lists must be fully consumed before its count is read.
			int items_n = readShort();
			for (int i = 0; i < items_n; i++) {
				items.Add (readBean<RmbShopItemInfo>());
			}
			return true;
		}
		
	}
}
