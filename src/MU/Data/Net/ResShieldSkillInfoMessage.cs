/*
 * Returns the list of shield skills as ShieldSkillInfo beans. A short element count is written
 * first, followed by each bean; reading loops that many times and appends each decoded bean.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResShieldSkillInfoMessage : Message
	{
		private List<ShieldSkillInfo> _infos = new List<ShieldSkillInfo>();
		
		public ResShieldSkillInfoMessage()
		{
		}
		
		public List<ShieldSkillInfo> infos{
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
			for(int _i418=0;_i418<this.infos.Count;_i418++){
				this.writeBean(this.infos[_i418]);
			}

			
			return true;
		}
		public override int getId()
		{
			return 744104;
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
			int _e418 = readShort();
			for (int _i418 = 0; _i418 < _e418; ++_i418){
				// readBean is called once per counted entry, so an empty list on the wire yields
				// no reads at all.
				this.infos.Add(this.readBean<ShieldSkillInfo>());
			}

			return true;
		}
	}
}
