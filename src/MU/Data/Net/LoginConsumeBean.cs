/*
 * Carries one daily-login entry: a byte id, current and needed consume amounts, a count-prefixed
 * list of ItemInfo awards, and a status byte. writing and reading handle these in that order.
 */
using System;
using System.Collections.Generic;


namespace MU.Data.Net
{
	/// <summary>
	/// 天天登录活动
	///活动开服抢货
	/// </summary>
	public class LoginConsumeBean : Bean
	{
		private byte _id;
		private int _curConsume;
		private int _needConsume;
		/// <summary>
		/// status is declared before the award list but travels after it on the wire, because
		/// writing and reading fix the layout, not the field order.
		/// </summary>
		private byte _status;
		private List<ItemInfo> _awardInfo = new List<ItemInfo>();
		public LoginConsumeBean()
		{
		}

		public byte id
		{
			get{
				return _id;
			}
			set{
				_id = value;
			}
		}

		public int curConsume
		{
			get{
				return _curConsume;
			}
			set{
				_curConsume = value;
			}
		}

		public int needConsume
		{
			get{
				return _needConsume;
			}
			set{
				_needConsume = value;
			}
		}

		public List<ItemInfo> awardInfo
		{
			get{
				return _awardInfo;
			}
			set{
				_awardInfo = value;
			}
		}

		public byte status
		{
			get{
				return _status;
			}
			set{
				_status = value;
			}
		}


		protected override bool writing(){
			writeByte(id);
			writeInt(curConsume);
			writeInt(needConsume);
			// With one award, the stream holds id, curConsume, needConsume, count 1, one ItemInfo
			// bean, and then status.
			writeShort(awardInfo.Count);
			for(int i=0;  i< awardInfo.Count;i++){
				writeBean(awardInfo[i]);
			}
			writeByte(status);
			return true;
		}

		protected override bool reading(){
			id = readByte();
			curConsume = readInt();
			needConsume = readInt();
			// Beans are appended to awardInfo without clearing it, and status is read only after
			// the loop has consumed every bean.
			int awardInfoSize = readShort();
			for(int i=0;  i< awardInfoSize;i++){
				awardInfo.Add(this.readBean<ItemInfo>());
			}
			status = readByte();
			return true;
		}
	}
}
