/*
 * Sends a list of BHPanelBean entries as a short count followed by each bean. reading rebuilds the
 * list by decoding that many beans in order.
 */
using System.Collections.Generic;
namespace MU.Data.Net
{
	public class ResBossHomePanelMessage : Message
	{
		private List<BHPanelBean> _beans = new List<BHPanelBean>();
		public ResBossHomePanelMessage()
		{
		}
		public List<BHPanelBean> beans
		{
			set
			{
				this._beans = value;
			}
			get
			{
				return this._beans;
			}
		}
		protected override bool writing()
		{
			base.writeShort(this.beans.Count);
			for (int i = 0; i < this.beans.Count; i++)
			{
				base.writeBean(this.beans[i]);
			}
			return true;
		}
		public override int getId()
		{
			return 700085;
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
			// Entries are appended to the existing beans list, which starts empty, so a freshly
			// created message ends up with exactly the decoded count.
			for (int beanCount = base.readShort(), i = 0; i < beanCount; i++)
			{
				this.beans.Add(base.readBean<BHPanelBean>());
			}
			return true;
		}
	}
}
