/*
 * Describes a login award panel: activity id, start and end timestamps as ints, then a list of
 * award bytes. writing and reading mirror each other field by field.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResMergenceLoginAwardPanelMessage : Message {
		
		
		
		private int _activityId;
		public int activityId {
			get {
				return _activityId;
			}
			set {
				_activityId = value;
			}
		}
		
		private int _startTimestamp;
		public int startTimestamp {
			get {
				return _startTimestamp;
			}
			set {
				_startTimestamp = value;
			}
		}
		
		private int _endTimestamp;
		public int endTimestamp {
			get {
				return _endTimestamp;
			}
			set {
				_endTimestamp = value;
			}
		}
		
		private List<byte> _awards = new List<byte>();
		public List<byte> awards {
			get {
				return _awards;
			}
			set {
				_awards = value;
			}
		}
		
		protected override bool writing(){
			writeInt(activityId);
			writeInt(startTimestamp);
			writeInt(endTimestamp);
			// The award list is sent as its count followed by one byte per entry. For awards [1,
			// 0, 1] the stream holds count 3 and then three single bytes.
			writeShort(awards.Count);
			for (int i = 0; i < awards.Count; i++) {
				writeByte (awards[i]);
			}
			return true;
		}
		
		public override int getId() {
			return 700096;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			activityId = readInt();
			startTimestamp = readInt();
			endTimestamp = readInt();
			int awards_n = readShort();
			for (int i = 0; i < awards_n; i++) {
				// Bytes are appended to the list, which starts empty on a new instance.
				awards.Add (readByte());
			}
			return true;
		}
		
	}
}
