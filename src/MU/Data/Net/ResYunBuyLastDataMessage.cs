/*
 * Carries a list of ItemInfo beans in selfRward, a lastBigReward string and a list of YunBuyCount
 * beans. Each list has its count in front and the string sits between them. The wire layout is
 * therefore count, beans, string, count, beans.
 */
using MU.Data.Net;
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResYunBuyLastDataMessage : Message {
		
		
		
		private List<ItemInfo> _selfRward = new List<ItemInfo>();
		public List<ItemInfo> selfRward {
			get {
				return _selfRward;
			}
			set {
				_selfRward = value;
			}
		}
		
		private string _lastBigReward;
		public string lastBigReward {
			get {
				return _lastBigReward;
			}
			set {
				_lastBigReward = value;
			}
		}
		
		private List<YunBuyCount> _lastBigRewardPlayer = new List<YunBuyCount>();
		public List<YunBuyCount> lastBigRewardPlayer {
			get {
				return _lastBigRewardPlayer;
			}
			set {
				_lastBigRewardPlayer = value;
			}
		}
		
		protected override bool writing(){
			writeShort(selfRward.Count);
			for (int i = 0; i < selfRward.Count; i++) {
				writeBean (selfRward[i]);
			}
			writeString(lastBigReward);
			// lastBigRewardPlayer's count follows the string. With one ItemInfo and two
			// YunBuyCount entries the stream is count 1, one bean, the string, count 2, two beans.
			writeShort(lastBigRewardPlayer.Count);
			for (int i = 0; i < lastBigRewardPlayer.Count; i++) {
				writeBean (lastBigRewardPlayer[i]);
			}
			return true;
		}
		
		public override int getId() {
			return 700118;
		}
		
		public string getQueue() {
			return null;
		}
		
		public string getServer() {
			return null;
		}

		protected override bool reading(){
			int selfRward_n = readShort();
			for (int i = 0; i < selfRward_n; i++) {
				selfRward.Add (readBean<ItemInfo>());
			}
			lastBigReward = readString();
			int lastBigRewardPlayer_n = readShort();
			for (int i = 0; i < lastBigRewardPlayer_n; i++) {
				// Both lists are appended to, and each starts empty on a new instance.
				lastBigRewardPlayer.Add (readBean<YunBuyCount>());
			}
			return true;
		}
		
	}
}
