/*
 * Bean pairing a byte position with a list of GemInfo beans, written as the position, then a short
 * count, then each entry in list order.
 */
using System.Collections.Generic;
using MU.Data.Net;
namespace MU.Data.Net
{
	public class PosGemInfo:Bean
	{
		private byte _pos;
		/// <summary>
		/// Starts empty so reading can append without a null check; if the setter assigns null,
		/// writing fails when it reads Count.
		/// </summary>
		private List<GemInfo> _geminfo = new List<GemInfo>();
		public PosGemInfo()
		{
		}
		
		public byte pos
		{
			get
			{
				return this._pos;
			}
			set
			{
				this._pos = value;
			}
		}
		
		public List<GemInfo> geminfo
		{
			get
			{
				return this._geminfo;
			}
			set
			{
				this._geminfo = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeByte(this.pos);
			base.writeShort(this.geminfo.Count);
			for (int i = 0; i < this.geminfo.Count; i++)
			{
				base.writeBean(this.geminfo[i]);
			}
			return true;
		}
		
		protected override bool reading()
		{
			this.pos = base.readByte();
			// Reading appends to the current list, so entries decoded into a reused instance
			// follow any entries already present.
			int geminfoCount = base.readShort();
			for (int i = 0; i < geminfoCount; i++)
			{
				this.geminfo.Add(this.readBean<GemInfo>(0f));
			}
			return true;
		}
	}
}
