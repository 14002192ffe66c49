/*
 * Carries a reward display record made of two single-byte values followed by a list of ItemInfo
 * beans. writing lays the fields out in a fixed order, and reading consumes them in that same
 * order.
 */
using System;
using System.Collections.Generic;


namespace MU.Data.Net
{
	/// <summary>
	/// 奖励详细信息
	///变装活动
	/// </summary>
	public class AwardShowBean : Bean
	{
		private byte _award;
		private byte _diff;
		private List<ItemInfo> _awardInfo = new List<ItemInfo>();
		public AwardShowBean()
		{
		}

		public byte award
		{
			get{
				return _award;
			}
			set{
				_award = value;
			}
		}

		public byte diff
		{
			get{
				return _diff;
			}
			set{
				_diff = value;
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


		protected override bool writing(){
			writeByte(award);
			writeByte(diff);
			// The list goes out with its count first, written with writeShort. With two items, the
			// stream holds award, diff, count 2, and then both ItemInfo beans.
			writeShort(awardInfo.Count);
			for(int i=0;  i< awardInfo.Count;i++){
				writeBean(awardInfo[i]);
			}
			return true;
		}

		protected override bool reading(){
			award = readByte();
			diff = readByte();
			int awardInfoSize = readShort();
			// Each step appends to awardInfo without clearing it first, and a zero or negative
			// count adds nothing.
			for(int i=0;  i< awardInfoSize;i++){
				awardInfo.Add(this.readBean<ItemInfo>());
			}
			return true;
		}
	}
}
