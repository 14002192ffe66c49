/*
 * A reply with two ints, score and capacity, followed by a count-prefixed list of FindTreasureLog
 * records. Each record is encoded by that bean's own writing() through writeBean. reading()
 * rebuilds the list with readBean in the same order.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResFindTreasureInfoMessage : Message
	{
		private int _score;
		private int _capacity;
		/// <summary>
		/// Starts empty, so writing() sends a zero count when no logs were added. reading()
		/// appends, so decode into a fresh instance.
		/// </summary>
		private List<FindTreasureLog> _logs = new List<FindTreasureLog>();

		public ResFindTreasureInfoMessage()
		{
		}
		public int score
		{
			get
			{
				return _score;
			}
			set
			{
				_score = value;
			}
		}

		public int capacity
		{
			get
			{
				return _capacity;
			}
			set
			{
				_capacity = value;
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
			writeInt(score);
			writeInt(capacity);
			writeShort((short)logs.Count);
			for (int i=0; i<logs.Count; i++)
			{
				writeBean(logs[i]);
			}
			return true;
		}

		public override int getId() { return 528209; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			score = readInt();
			capacity = readInt();
			int __logsLen = readShort();
			for (int i=0; i<__logsLen; ++i)
			{
				logs.Add(readBean<FindTreasureLog>());
			}
			return true;
		}
	}
}
