using System.Collections.Generic;

namespace MU.Data.Net
{
	/// <summary>
	/// Returns soul state: a list of int soul ids, an int soul total and a list of int attributes.
	/// Each list is sent as a short count followed by its ints, and the soul total sits between the
	/// two lists on the wire.
	/// </summary>
	public class ResSoulInfoMessage : Message
	{
		private int _soul;
		private List<int> _soulIds = new List<int>();
		private List<int> _attrbutes = new List<int>();
		
		public ResSoulInfoMessage()
		{
		}
		
		public List<int> soulIds{
			get{
				return _soulIds;
			}
			set{ 
				_soulIds = value;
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
			// Wire order is soulIds, then soul, then attrbutes, which differs from the order the
			// properties are declared in; reading follows this wire order.
			this.writeShort(this.soulIds.Count);
			for(int _i444=0;_i444<this.soulIds.Count;_i444++){
				this.writeInt(this.soulIds[_i444]);
			}

			this.writeInt(this.soul);
			this.writeShort(this.attrbutes.Count);
			for(int _i446=0;_i446<this.attrbutes.Count;_i446++){
				this.writeInt(this.attrbutes[_i446]);
			}

			
			return true;
		}
		public override int getId()
		{
			return 720404;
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
			// For soul ids [1, 2] and total 50, the stream starts with 2, 1, 2 and then 50, before
			// the attribute count and its values.
			int _e444 = readShort();
			for (int _i444 = 0; _i444 < _e444; ++_i444){
				this.soulIds.Add(readInt());
			}

			this.soul=readInt();
			// The attribute count is read only after the soul total, and each value is appended to
			// the current list.
			int _e446 = readShort();
			for (int _i446 = 0; _i446 < _e446; ++_i446){
				this.attrbutes.Add(readInt());
			}

			return true;
		}
	}
}
