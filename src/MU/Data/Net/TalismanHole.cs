
/*
 * Bean nesting a Talisman, followed by level, exp, an available flag and type.
 */
namespace MU.Data.Net
{	
	public class TalismanHole : Bean
	{
		private Talisman _talisman; 
		private int _level; 
		private long _exp; 
		private bool _available; 
		private int _type; 
		public TalismanHole()
		{
		}
		 		 
			public Talisman talisman
			{
				get{ return _talisman; }
				set{ _talisman = value; }
			}
		 		 
			public int level
			{
				get{ return _level; }
				set{ _level = value; }
			}
		 		 
			public long exp
			{
				get{ return _exp; }
				set{ _exp = value; }
			}
		 		 
			public bool available
			{
				get{ return _available; }
				set{ _available = value; }
			}
		 		 
			public int type
			{
				get{ return _type; }
				set{ _type = value; }
			}
		
		protected override bool writing()
		{
			// The nested Talisman is written first, before level, and reading() matches this by
			// calling readBean<Talisman>() before any other read.
			writeBean(talisman);
			writeInt(level);
			writeLong(exp);
			writeBool(available);
			writeInt(type);
			return true;
		}
		
		protected override bool reading()
		{
			// Each read assigns talisman the bean that readBean returns, replacing the previous
			// reference.
			talisman = readBean<Talisman>();
			level = readInt();
			exp = readLong();
			available = readBool();
			type = readInt();
			return true;
		}
	}

}
