/*
 * Message carrying four byte settings: openMapLocation, showrelation, showicon and
 * autoArgeeAddGuild. The first three match ReqRelationConfigToServerMessage field for field and in
 * the same order, with autoArgeeAddGuild added at the end; getId returns 119250.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResRelationConfigToClientMessage:Message
	{
		private byte _openMapLocation;
		private byte _showrelation;
		private byte _showicon;
		private byte _autoArgeeAddGuild;
		public ResRelationConfigToClientMessage()
		{
		}
		
		public byte openMapLocation
		{
			get
			{
				return this._openMapLocation;
			}
			set
			{
				this._openMapLocation = value;
			}
		}
		
		public byte showrelation
		{
			get
			{
				return this._showrelation;
			}
			set
			{
				this._showrelation = value;
			}
		}
		
		public byte showicon
		{
			get
			{
				return this._showicon;
			}
			set
			{
				this._showicon = value;
			}
		}
		
		public byte autoArgeeAddGuild
		{
			get
			{
				return this._autoArgeeAddGuild;
			}
			set
			{
				this._autoArgeeAddGuild = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeByte(this.openMapLocation);
			base.writeByte(this.showrelation);
			base.writeByte(this.showicon);
			// autoArgeeAddGuild is the fourth byte, present here but absent from the config
			// request, so the two payloads differ by this one byte field.
			base.writeByte(this.autoArgeeAddGuild);
			return true;
		}
		
		public override int getId()
		{
			return 119250;
		}
		
		public string getQueue()
		{
			return null;
		}
		
		public string getServer()
		{
			return null;
		}
		
		/// <summary>
		/// Each of the four reads mirrors one byte write in writing, in the same order.
		/// </summary>
		protected override bool reading()
		{
			this.openMapLocation = base.readByte();
			this.showrelation = base.readByte();
			this.showicon = base.readByte();
			this.autoArgeeAddGuild = base.readByte();
			return true;
		}
	}
}
