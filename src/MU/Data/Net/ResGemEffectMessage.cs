/*
 * Message pairing a long playerId with one nested GemEffect bean, which carries a byte position
 * and an int level. writing emits the id and then the bean, reading mirrors that order, and getId
 * returns 700020.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResGemEffectMessage:Message
	{
		private long _playerId;
		private GemEffect _effect;
		public ResGemEffectMessage()
		{
		}
		
		public long playerId
		{
			get
			{
				return this._playerId;
			}
			set
			{
				this._playerId = value;
			}
		}
		
		public GemEffect effect
		{
			get
			{
				return this._effect;
			}
			set
			{
				this._effect = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeLong(this.playerId);
			base.writeBean(this.effect);
			return true;
		}
		
		public override int getId()
		{
			return 700020;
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
			this.playerId = base.readLong();
			this.effect = this.readBean<GemEffect>(0f);
			return true;
		}
	}
}
