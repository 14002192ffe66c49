
/*
 * Bean holding an int type and a byte value, written and read in that order; ResSystemSetMessage
 * embeds it in its two counted lists.
 */
namespace MU.Data.Net
{	
	public class Setting : Bean
	{
		private int _type; 
		private byte _value; 
		public Setting()
		{
		}
		 		 
			public int type
			{
				get{ return _type; }
				set{ _type = value; }
			}
		 		 
			public byte value
			{
				get{ return _value; }
				set{ _value = value; }
			}
		
		protected override bool writing()
		{
			writeInt(type);
			writeByte(value);
			return true;
		}
		
		protected override bool reading()
		{
			type = readInt();
			value = readByte();
			return true;
		}
	}

}
