/*
 * Message carrying a byte actionId, an int skillModelId and a list of GeniiAttackInfo beans. The
 * list is written as a short count followed by each bean in list order, and reading rebuilds it by
 * appending that many beans decoded with readBean.
 */
using System.Collections.Generic;
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResGeniiAttacksMessage:Message
	{
		private byte _actionId;
		private int _skillModelId;
		/// <summary>
		/// Starts as an empty list; writing reads its Count, so it must not be set to null before
		/// sending.
		/// </summary>
		private List<GeniiAttackInfo> _state = new List<GeniiAttackInfo>();
		public ResGeniiAttacksMessage()
		{
		}
		
		public byte actionId
		{
			get
			{
				return this._actionId;
			}
			set
			{
				this._actionId = value;
			}
		}
		
		public int skillModelId
		{
			get
			{
				return this._skillModelId;
			}
			set
			{
				this._skillModelId = value;
			}
		}
		
		public List<GeniiAttackInfo> state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeByte(this.actionId);
			base.writeInt(this.skillModelId);
			base.writeShort(this.state.Count);
			for (int i = 0; i < this.state.Count; i++)
			{
				base.writeBean(this.state[i]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 102106;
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
			this.actionId = base.readByte();
			this.skillModelId = base.readInt();
			// An empty list round-trips as a zero count and no beans.
			int stateCount = base.readShort();
			for (int i = 0; i < stateCount; i++)
			{
				this.state.Add(this.readBean<GeniiAttackInfo>(0f));
			}
			return true;
		}
	}
}
