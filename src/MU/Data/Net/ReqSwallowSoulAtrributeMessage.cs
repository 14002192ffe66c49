/*
 * Sends a list of soul attribute ids to swallow. The list is encoded as a short count followed by
 * one long per id, and reading rebuilds it in the same order.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ReqSwallowSoulAtrributeMessage : Message
	{
		private List<long> _soulAttributeIds = new List<long>();
		
		public ReqSwallowSoulAtrributeMessage()
		{
		}
		
		public List<long> soulAttributeIds{
			get{
				return _soulAttributeIds;
			}
			set{ 
				_soulAttributeIds = value;
			}
		}


		protected override bool writing()
		{
			// The count must come before the ids: reading uses it as the loop bound. Two ids [7,
			// 8] go out as 2, 7, 8.
			this.writeShort(this.soulAttributeIds.Count);
			for(int _i464=0;_i464<this.soulAttributeIds.Count;_i464++){
				this.writeLong(this.soulAttributeIds[_i464]);
			}

			
			return true;
		}
		public override int getId()
		{
			return 731203;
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
			int _e464 = readShort();
			for (int _i464 = 0; _i464 < _e464; ++_i464){
				this.soulAttributeIds.Add(readLong());
			}

			return true;
		}
	}
}
