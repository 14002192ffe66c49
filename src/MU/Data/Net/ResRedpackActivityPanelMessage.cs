/*
 * Describes a red pack activity panel: activity id, a drop flag and a list of Redpack beans. The
 * flag goes through writeBool and readBool, and the list has its count in front like the other
 * lists here.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResRedpackActivityPanelMessage : Message {
		
		
		
		private int _activityId;
		public int activityId {
			get {
				return _activityId;
			}
			set {
				_activityId = value;
			}
		}
		
		private bool _drop;
		public bool drop {
			get {
				return _drop;
			}
			set {
				_drop = value;
			}
		}
		
		private List<Redpack> _redpacks = new List<Redpack>();
		public List<Redpack> redpacks {
			get {
				return _redpacks;
			}
			set {
				_redpacks = value;
			}
		}
		
		protected override bool writing(){
			writeInt(activityId);
			writeBool(drop);
			writeShort(redpacks.Count);
			for (int i = 0; i < redpacks.Count; i++) {
				writeBean (redpacks[i]);
			}
			return true;
		}
		
		public override int getId() {
			return 138202;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			activityId = readInt();
			drop = readBool();
			int redpacks_n = readShort();
			for (int i = 0; i < redpacks_n; i++) {
				// Each Redpack is read as a nested bean and appended. The list starts empty on a
				// new instance, so a count of zero leaves it empty.
				redpacks.Add (readBean<Redpack>());
			}
			return true;
		}
		
	}
}
