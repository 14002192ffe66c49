/*
 * Carries a single int layer, written and read as the only field of this message.
 */
using System;


namespace MU.Data.Net
{
	// !!!! 自动生成，不要手动修改 !!!!
	
	public class ResUnlockHorseMessage: Message
	{
		
		private int _layer;
		
		public int layer 
		{
			get { return _layer; }
			set { _layer = value; }
		}

		protected override bool writing()
		{
			writeInt(layer);
			return true;
		}

		public override int getId()
		{
			return 126208;
		}

		public String getQueue()
		{
			return null;
		}

		public String getServer()
		{
			return null;
		}


		protected override bool reading()
		{
			// Reading fills layer from the one int that writing emits.
			layer = readInt();
			return true;
		}

	}
}
