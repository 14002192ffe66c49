/*
 * Sends a list of WorshipStatueInfo beans and no other fields: a count, then each bean in list
 * order.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResRefreshStatue : Message {
		
		
		
		private List<WorshipStatueInfo> _statues = new List<WorshipStatueInfo>();
		public List<WorshipStatueInfo> statues {
			get {
				return _statues;
			}
			set {
				_statues = value;
			}
		}
		
		protected override bool writing(){
			writeShort(statues.Count);
			for (int i = 0; i < statues.Count; i++) {
				writeBean (statues[i]);
			}
			return true;
		}
		
		public override int getId() {
			return 139552;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			int statues_n = readShort();
			for (int i = 0; i < statues_n; i++) {
				// Beans are appended in stream order, so their positions in the list match the
				// sender's.
				statues.Add (readBean<WorshipStatueInfo>());
			}
			return true;
		}
		
	}
}
