/*
 * Message whose whole payload is a list of GeniusInfo beans, sent as a short count followed by
 * each bean; reading appends that many decoded beans to infos.
 */
using System.Collections.Generic;
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResGeniusMessage:Message
	{
		private List<GeniusInfo> _infos = new List<GeniusInfo>();
		public ResGeniusMessage()
		{
		}
		
		public List<GeniusInfo> infos
		{
			get
			{
				return this._infos;
			}
			set
			{
				this._infos = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeShort(this.infos.Count);
			for (int i = 0; i < this.infos.Count; i++)
			{
				base.writeBean(this.infos[i]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 102116;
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
			// A count of zero leaves infos unchanged, which is empty on a new instance.
			int infoCount = base.readShort();
			for (int i = 0; i < infoCount; i++)
			{
				this.infos.Add(this.readBean<GeniusInfo>(0f));
			}
			return true;
		}
	}
}
