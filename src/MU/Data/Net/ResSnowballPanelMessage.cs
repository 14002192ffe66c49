/*
 * Describes a snowball panel: activity id, current and maximum hot values, two int lists named
 * triggerHot and triggerId, an itemsShow string, a 64-bit end timestamp and a diamond value.
 * writing and reading follow exactly that order. Here diamond is a full int on the wire, unlike
 * the short-width diamond in ResLotteryPanelMessage.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResSnowballPanelMessage : Message {
		
		
		
		private int _activityId;
		public int activityId {
			get {
				return _activityId;
			}
			set {
				_activityId = value;
			}
		}
		
		private int _currentHot;
		public int currentHot {
			get {
				return _currentHot;
			}
			set {
				_currentHot = value;
			}
		}
		
		private int _maxHot;
		public int maxHot {
			get {
				return _maxHot;
			}
			set {
				_maxHot = value;
			}
		}
		
		private List<int> _triggerHot = new List<int>();
		public List<int> triggerHot {
			get {
				return _triggerHot;
			}
			set {
				_triggerHot = value;
			}
		}
		
		private List<int> _triggerId = new List<int>();
		public List<int> triggerId {
			get {
				return _triggerId;
			}
			set {
				_triggerId = value;
			}
		}
		
		private string _itemsShow;
		public string itemsShow {
			get {
				return _itemsShow;
			}
			set {
				_itemsShow = value;
			}
		}
		
		private long _endTimeStamp;
		public long endTimeStamp {
			get {
				return _endTimeStamp;
			}
			set {
				_endTimeStamp = value;
			}
		}
		
		private int _diamond;
		public int diamond {
			get {
				return _diamond;
			}
			set {
				_diamond = value;
			}
		}
		
		protected override bool writing(){
			writeInt(activityId);
			writeInt(currentHot);
			writeInt(maxHot);
			// triggerHot and triggerId each carry their own count and are not checked against each
			// other. With triggerHot [10, 20] and triggerId [5] the stream holds count 2, 10, 20,
			// count 1, 5.
			writeShort(triggerHot.Count);
			for (int i = 0; i < triggerHot.Count; i++) {
				writeInt (triggerHot[i]);
			}
			writeShort(triggerId.Count);
			for (int i = 0; i < triggerId.Count; i++) {
				writeInt (triggerId[i]);
			}
			writeString(itemsShow);
			writeLong(endTimeStamp);
			writeInt(diamond);
			return true;
		}
		
		public override int getId() {
			return 700124;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			activityId = readInt();
			currentHot = readInt();
			maxHot = readInt();
			int triggerHot_n = readShort();
			for (int i = 0; i < triggerHot_n; i++) {
				triggerHot.Add (readInt());
			}
			int triggerId_n = readShort();
			for (int i = 0; i < triggerId_n; i++) {
				triggerId.Add (readInt());
			}
			// The string and the two values after it are read only once both lists have been
			// consumed.
			itemsShow = readString();
			endTimeStamp = readLong();
			diamond = readInt();
			return true;
		}
		
	}
}
