/*
 * Delivers several added soul attributes at once as a list of SoulAttributeInfo beans. A short
 * count is sent first, then each bean through writeBean; reading mirrors this with readBean.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResBatchSoulAttributeAddedMessage : Message
	{
		private List<SoulAttributeInfo> _infos = new List<SoulAttributeInfo>();
		
		public ResBatchSoulAttributeAddedMessage()
		{
		}
		
		public List<SoulAttributeInfo> infos{
			get{
				return _infos;
			}
			set{ 
				_infos = value;
			}
		}


		protected override bool writing()
		{
			this.writeShort(this.infos.Count);
			for(int _i460=0;_i460<this.infos.Count;_i460++){
				this.writeBean(this.infos[_i460]);
			}

			
			return true;
		}
		public override int getId()
		{
			return 731446;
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
			int _e460 = readShort();
			for (int _i460 = 0; _i460 < _e460; ++_i460){
				// Entries are appended to whatever the list already holds, so a fresh instance is
				// needed to get only this message's items.
				this.infos.Add(this.readBean<SoulAttributeInfo>());
			}

			return true;
		}
	}
}
