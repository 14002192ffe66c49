/*
 * Request message carrying three byte settings, openMapLocation, showrelation and showicon,
 * written and read in that order. ResRelationConfigToClientMessage uses the same three bytes in
 * the same order and adds a fourth, autoArgeeAddGuild.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ReqRelationConfigToServerMessage:Message
	{
		private byte _openMapLocation;
		private byte _showrelation;
		private byte _showicon;
		public ReqRelationConfigToServerMessage()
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
		
		/// <summary>
		/// Each setting is a full byte, so any value from 0 to 255 is sent unchanged; this code
		/// does not restrict the values to flags.
		/// </summary>
		protected override bool writing()
		{
			base.writeByte(this.openMapLocation);
			base.writeByte(this.showrelation);
			base.writeByte(this.showicon);
			return true;
		}
		
		public override int getId()
		{
			return 119206;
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
			this.openMapLocation = base.readByte();
			this.showrelation = base.readByte();
			this.showicon = base.readByte();
			return true;
		}
	}
}
