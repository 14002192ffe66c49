/*
 * Response with a log limit and a list of GSLog beans; the limit goes first, then a short count
 * and the beans.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	//日志列表
	public class ResGSLogListMessage : Message {
		//日志限制个数
		private int _maxLogSize;
		//日志列表
		private List<GSLog> _logList = new List<GSLog>();

		public ResGSLogListMessage(){}


		public int maxLogSize{
			set{ _maxLogSize = value;}
			get{return _maxLogSize;}
		}
		public List<GSLog> logList{
			set{ _logList = value;}
			get{ return _logList;}
		}
		
		protected override bool writing()
		{
			// maxLogSize is an int field but travels through writeShort and readShort, so only a
			// short-sized value crosses the wire. For a limit of 50 with three logs, the body is
			// short 50, short 3, then three beans.
			writeShort(maxLogSize);
			writeShort(logList.Count);
			for(int i_logList=0;i_logList<logList.Count;i_logList++){
				writeBean(logList[i_logList]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 730364;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			maxLogSize = readShort();
			int size_logList = readShort();
			for(int i_logList=0;i_logList<size_logList;i_logList++){
				logList.Add(this.readBean<GSLog>());
			}
			return true;
		}
	}
}
