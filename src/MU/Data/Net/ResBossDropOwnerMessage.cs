/*
 * Carries a list of long owner values. writing sends a short count and then each long, and reading
 * uses that count to append that many longs to owners.
 */
using System.Collections.Generic;
namespace MU.Data.Net
{
	public class ResBossDropOwnerMessage : Message
	{
		private List<long> _owners = new List<long>();
		public ResBossDropOwnerMessage()
		{
		}
		public List<long> owners
		{
			set
			{
				this._owners = value;
			}
			get
			{
				return this._owners;
			}
		}
		protected override bool writing()
		{
			base.writeShort(this.owners.Count);
			for (int i = 0; i < this.owners.Count; i++)
			{
				base.writeLong(this.owners[i]);
			}
			return true;
		}
		public override int getId()
		{
			return 101140;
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
			// The count is read once when the loop starts. Values are appended to the existing
			// list, which starts empty, so a zero count leaves owners empty.
			for (int ownerCount = base.readShort(), i = 0; i < ownerCount; i++)
			{
				this.owners.Add(base.readLong());
			}
			return true;
		}
	}
}
