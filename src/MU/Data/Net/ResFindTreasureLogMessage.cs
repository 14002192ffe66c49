/*
 * A reply whose only payload is a list of FindTreasureLog records: a short count, then that many
 * beans.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResFindTreasureLogMessage : Message
	{

		private List<FindTreasureLog> _logs = new List<FindTreasureLog>();

		public ResFindTreasureLogMessage()
		{
		}
		public List<FindTreasureLog> logs
		{
			get
			{
				return _logs;
			}
			set
			{
				_logs = value;
			}
		}

		protected override bool writing()
		{
			writeShort((short)logs.Count);
			for (int i=0; i<logs.Count; i++)
			{
				writeBean(logs[i]);
			}
			return true;
		}

		public override int getId() { return 528215; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			// An empty list arrives as a zero count, so the loop doesn't run and logs stays empty.
			// Otherwise exactly that many beans are read and appended.
			int __logsLen = readShort();
			for (int i=0; i<__logsLen; ++i)
			{
				logs.Add(readBean<FindTreasureLog>());
			}
			return true;
		}
	}
}
