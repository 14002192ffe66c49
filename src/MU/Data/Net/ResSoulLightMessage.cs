/*
 * Reports a soul being lit: the int soul id, the int soul total, and a list of int attributes. The
 * two ints come first, then a short count and that many ints, mirrored exactly by reading.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResSoulLightMessage : Message
	{
		private int _soulId;
		private int _soul;
		private List<int> _attrbutes = new List<int>();
		
		public ResSoulLightMessage()
		{
		}
		
		public int soulId{
			get{
				return _soulId;
			}
			set{ 
				_soulId = value;
			}
		}
		
		public int soul{
			get{
				return _soul;
			}
			set{ 
				_soul = value;
			}
		}
		
		public List<int> attrbutes{
			get{
				return _attrbutes;
			}
			set{ 
				_attrbutes = value;
			}
		}


		protected override bool writing()
		{
			this.writeInt(this.soulId);
			this.writeInt(this.soul);
			// The count tells reading how many ints to take, so three attributes go out as 3
			// followed by the three values.
			this.writeShort(this.attrbutes.Count);
			for(int _i448=0;_i448<this.attrbutes.Count;_i448++){
				this.writeInt(this.attrbutes[_i448]);
			}

			
			return true;
		}
		public override int getId()
		{
			return 720405;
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
			this.soulId=readInt();
			this.soul=readInt();
			int _e448 = readShort();
			for (int _i448 = 0; _i448 < _e448; ++_i448){
				// Values are appended to the list, so a reused instance would keep any attributes
				// left over from an earlier read.
				this.attrbutes.Add(readInt());
			}

			return true;
		}
	}
}
