/*
 * Bean holding the sign-in state. It contains a list of per-entry bytes, an int fill-sign count, a
 * special-round byte, an int count of completed rounds and a signed-today byte. The byte list goes
 * first on the wire as a short count and its bytes, followed by the four scalars in fixed order;
 * reading mirrors this.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class SignInfo : Bean
	{
		private int _fillSignNum;
		private byte _specialRound;
		private int _completeRounds;
		private byte _signedToday;
		private List<byte> _signData = new List<byte>();
		
		public SignInfo()
		{
		}
		
		public List<byte> signData{
			get{
				return _signData;
			}
			set{ 
				_signData = value;
			}
		}
		
		public int fillSignNum{
			get{
				return _fillSignNum;
			}
			set{ 
				_fillSignNum = value;
			}
		}
		
		public byte specialRound{
			get{
				return _specialRound;
			}
			set{ 
				_specialRound = value;
			}
		}
		
		public int completeRounds{
			get{
				return _completeRounds;
			}
			set{ 
				_completeRounds = value;
			}
		}
		
		public byte signedToday{
			get{
				return _signedToday;
			}
			set{ 
				_signedToday = value;
			}
		}


		protected override bool writing()
		{
			// signData is serialized first even though it is the last field declared, so the wire
			// order follows this method, not the declarations.
			this.writeShort(this.signData.Count);
			for(int _i456=0;_i456<this.signData.Count;_i456++){
				this.writeByte(this.signData[_i456]);
			}

			this.writeInt(this.fillSignNum);
			// specialRound and signedToday are single bytes, so each holds only values from 0 to
			// 255.
			this.writeByte(this.specialRound);
			this.writeInt(this.completeRounds);
			this.writeByte(this.signedToday);
			
			return true;
		}

		protected override bool reading()
		{
			// With signData [1, 0, 1] the stream starts 3, 1, 0, 1 before fillSignNum; entries are
			// appended to the existing list.
			int _e456 = readShort();
			for (int _i456 = 0; _i456 < _e456; ++_i456){
				this.signData.Add(readByte());
			}

			this.fillSignNum=readInt();
			this.specialRound=readByte();
			this.completeRounds=readInt();
			this.signedToday=readByte();

			return true;
		}
	}
}
