/*
 * Holds only a list of OperateActivityInfo beans, sent as a count followed by each bean in list
 * order. reading rebuilds the list in that same order.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResOperateActivityMessage : Message {
		
		
		
		private List<OperateActivityInfo> _list = new List<OperateActivityInfo>();
		public List<OperateActivityInfo> list {
			get {
				return _list;
			}
			set {
				_list = value;
			}
		}
		
		protected override bool writing(){
			// An empty list sends only a count of zero, and reading then adds nothing.
			writeShort(list.Count);
			for (int i = 0; i < list.Count; i++) {
				writeBean (list[i]);
			}
			return true;
		}
		
		public override int getId() {
			return 700115;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			int list_n = readShort();
			for (int i = 0; i < list_n; i++) {
				list.Add (readBean<OperateActivityInfo>());
			}
			return true;
		}
		
	}
}
