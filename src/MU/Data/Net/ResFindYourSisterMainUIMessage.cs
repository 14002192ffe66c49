/*
 * A reply describing a whole panel. An int bank and two short-encoded counters come first, then
 * two count-prefixed int lists, then two short-encoded countdowns and two bytes. Several fields
 * are held as int but use writeShort/readShort, so the property type doesn't show the wire width.
 * reading() mirrors writing() call for call and appends into the two lists initialised here, so a
 * fresh instance is expected for each decode.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResFindYourSisterMainUIMessage : Message
	{
		private int _bank;	// Int 可提领的金币
		private int _currStage;		// Short 	当前关卡
		private int _total;		// Short 	通关次数
		/// <summary>
		/// condition and progress are independent lists, each with its own count on the wire.
		/// Nothing here keeps their lengths equal.
		/// </summary>
		private List<int> _condition = new List<int>();		// 物品类型
		private List<int> _progress = new List<int>(); // 物品数量
		private int _countDown;		// Short 	充值倒计时
		private int _endCountdown; // Short 活动倒计时
		/// <summary>
		/// finishedAward and finished use writeByte, not writeBool as in
		/// ResFindYourSisterPanelMessage, so callers compare them against numbers.
		/// </summary>
		private byte _finishedAward; // Boolean 奖励是否已经领取
		private byte _finished;    // 	Boolean	活动是否结束
		public ResFindYourSisterMainUIMessage()
		{
		}
		public int bank
		{
			get
			{
				return _bank;
			}
			set
			{
				_bank = value;
			}
		}

		public int currStage
		{
			get
			{
				return _currStage;
			}
			set
			{
				_currStage = value;
			}
		}

		public int total
		{
			get
			{
				return _total;
			}
			set
			{
				_total = value;
			}
		}

		public List<int> condition
		{
			get
			{
				return _condition;
			}
			set
			{
				_condition = value;
			}
		}

		public List<int> progress
		{
			get
			{
				return _progress;
			}
			set
			{
				_progress = value;
			}
		}

		public int countDown
		{
			get
			{
				return _countDown;
			}
			set
			{
				_countDown = value;
			}
		}

		public int endCountdown
		{
			get
			{
				return _endCountdown;
			}
			set
			{
				_endCountdown = value;
			}
		}

		public byte finishedAward
		{
			get
			{
				return _finishedAward;
			}
			set
			{
				_finishedAward = value;
			}
		}

		public byte finished
		{
			get
			{
				return _finished;
			}
			set
			{
				_finished = value;
			}
		}

		/// <summary>
		/// Example: with condition [a,b] and progress [x,y], the output is int bank, short stage,
		/// short total, short 2, a, b, short 2, x, y, two shorts, then two bytes.
		/// </summary>
		protected override bool writing()
		{
			writeInt(bank);
			writeShort(currStage);
			writeShort(total);
			writeShort((short)condition.Count);
			for (int i=0; i<condition.Count; i++)
			{
				writeInt(condition[i]);
			}
			writeShort((short)progress.Count);
			for (int i=0; i<progress.Count; i++)
			{
				writeInt(progress[i]);
			}
			writeShort(countDown);
			writeShort(endCountdown);
			writeByte(finishedAward);
			writeByte(finished);
			return true;
		}

		public override int getId() { return 736101; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			bank = readInt();
			currStage = readShort();
			total = readShort();
			int __conditionLen = readShort();
			for (int i=0; i<__conditionLen; ++i)
			{
				condition.Add(readInt());
			}
			int __progressLen = readShort();
			for (int i=0; i<__progressLen; ++i)
			{
				progress.Add(readInt());
			}
			countDown = readShort();
			endCountdown = readShort();
			finishedAward = readByte();
			finished = readByte();
			return true;
		}
	}
}
