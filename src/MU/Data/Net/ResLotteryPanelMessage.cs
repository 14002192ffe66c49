/*
 * Describes a lottery panel: activity id, an open value, an end timestamp, a list of spin board
 * strings, then diamond, item prototype, count, times and maxTiems. Fields go out and come back in
 * the same order. The mixed widths matter, because several int properties travel in short-sized
 * slots. Changing a width on only one side shifts every field that follows.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResLotteryPanelMessage : Message {
		
		
		
		private int _activityId;
		public int activityId {
			get {
				return _activityId;
			}
			set {
				_activityId = value;
			}
		}
		
		private int _open;
		public int open {
			get {
				return _open;
			}
			set {
				_open = value;
			}
		}
		
		private long _endTimestamp;
		public long endTimestamp {
			get {
				return _endTimestamp;
			}
			set {
				_endTimestamp = value;
			}
		}
		
		private List<string> _spinBoard = new List<string>();
		public List<string> spinBoard {
			get {
				return _spinBoard;
			}
			set {
				_spinBoard = value;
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
		
		private int _itemPrototype;
		public int itemPrototype {
			get {
				return _itemPrototype;
			}
			set {
				_itemPrototype = value;
			}
		}
		
		private int _count;
		public int count {
			get {
				return _count;
			}
			set {
				_count = value;
			}
		}
		
		private int _times;
		public int times {
			get {
				return _times;
			}
			set {
				_times = value;
			}
		}
		
		private int _maxTiems;
		public int maxTiems {
			get {
				return _maxTiems;
			}
			set {
				_maxTiems = value;
			}
		}
		
		protected override bool writing(){
			writeInt(activityId);
			writeInt(open);
			writeLong(endTimestamp);
			// spinBoard has its length in front, and each entry is then its own string. Three
			// entries, for example, give a count of 3 followed by three strings.
			writeShort(spinBoard.Count);
			for (int i = 0; i < spinBoard.Count; i++) {
				writeString (spinBoard[i]);
			}
			// diamond is an int property but is written with writeShort and read with readShort,
			// unlike itemPrototype and count below.
			writeShort(diamond);
			writeInt(itemPrototype);
			writeInt(count);
			// times and maxTiems also use the short width, so their properties hold only what a
			// short read returns.
			writeShort(times);
			writeShort(maxTiems);
			return true;
		}
		
		public override int getId() {
			return 814200;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			activityId = readInt();
			open = readInt();
			endTimestamp = readLong();
			int spinBoard_n = readShort();
			for (int i = 0; i < spinBoard_n; i++) {
				spinBoard.Add (readString());
			}
			diamond = readShort();
			itemPrototype = readInt();
			count = readInt();
			times = readShort();
			maxTiems = readShort();
			return true;
		}
		
	}
}
