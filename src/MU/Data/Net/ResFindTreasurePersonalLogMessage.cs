/*
 * A reply with a type byte followed by a count-prefixed list of FindTreasureLog records. The byte
 * comes first on both the writing and reading side.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResFindTreasurePersonalLogMessage : Message
	{
		private byte _type;
		private List<FindTreasureLog> _logs = new List<FindTreasureLog>();

		public ResFindTreasurePersonalLogMessage()
		{
		}
		public byte type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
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
			writeByte(type);
			writeShort((short)logs.Count);
			for (int i=0; i<logs.Count; i++)
			{
				writeBean(logs[i]);
			}
			return true;
		}

		public override int getId() { return 528217; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		/// <summary>
		/// As in the other log replies, entries are appended to the existing list, so reusing an
		/// instance would mix the results of two decodes.
		/// </summary>
		protected override bool reading()
		{
			type = readByte();
			int __logsLen = readShort();
			for (int i=0; i<__logsLen; ++i)
			{
				logs.Add(readBean<FindTreasureLog>());
			}
			return true;
		}
	}
}
