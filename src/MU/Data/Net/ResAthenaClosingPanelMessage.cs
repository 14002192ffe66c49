/*
 * Message 700194 with eight scalar fields of int, bool and long types, written and read in one
 * fixed sequence; each property is a plain get and set over its backing field.
 */
namespace MU.Data.Net
{
	public class ResAthenaClosingPanelMessage : Message
	{
		private int _dungeonPrototype;
		private bool _success;
		private int _rank;
		private int _deadMonsterCount;
		private long _exp;
		private long _exp2;
		private long _exp3;
		private int _base;
		
		
		public ResAthenaClosingPanelMessage()
		{
		}

		public int dungeonPrototype
		{
			set
			{
				_dungeonPrototype = value;
			}
			get
			{
				return _dungeonPrototype;
			}
		}

		public bool success
		{
			set
			{
				_success = value;
			}
			get
			{
				return _success;
			}
		}

		public int rank
		{
			set
			{
				_rank = value;
			}
			get
			{
				return _rank;
			}
		}

		public int deadMonsterCount
		{
			set
			{
				_deadMonsterCount = value;
			}
			get
			{
				return _deadMonsterCount;
			}
		}

		public long exp
		{
			set
			{
				_exp = value;
			}
			get
			{
				return _exp;
			}
		}

		public long exp2
		{
			set
			{
				_exp2 = value;
			}
			get
			{
				return _exp2;
			}
		}

		public long exp3
		{
			set
			{
				_exp3 = value;
			}
			get
			{
				return _exp3;
			}
		}

		/// <summary>
		/// A lowercase base would collide with the C# keyword, so the property is capitalized while
		/// its field stays _base.
		/// </summary>
		public int Base
		{
			set
			{
				_base = value;
			}
			get
			{
				return _base;
			}
		}

		protected override bool writing()
		{
			// Wire layout: int, bool, int, int, long, long, long, int; reading() must keep exactly
			// this sequence, since inserting a field anywhere shifts every later value.
			writeInt(dungeonPrototype);
			writeBool(success);
			writeInt(rank);
			writeInt(deadMonsterCount);
			// The three exp values are all longs sent back to back, so only their order tells them
			// apart.
			writeLong(exp);
			writeLong(exp2);
			writeLong(exp3);
			writeInt(Base);
			return true;
		}

		
		public override int getId()
		{
			return 700194;
		}

		public string getQueue()
		{
			return null;
		}

		public string getServer()
		{
			return null;
		}
		
		protected override bool reading()
		{
			dungeonPrototype = readInt();
			success = readBool();
			rank = readInt();
			deadMonsterCount = readInt();
			exp = readLong();
			exp2 = readLong();
			exp3 = readLong();
			Base = readInt();
			
			return true;
		}
	}
}
