/*
 * Carries another player's layer, current layer and a list of HorseWeaponSkillInfo entries.
 * writing sends layer, curLayer and the list count as shorts, then each entry through writeBean.
 * reading mirrors this and rebuilds each entry with readBean.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	/// <summary>
	/// 区服务器 - 他人战骑信息
	/// </summary>
	public class OthersHorseWeaponInfo:Bean {
		
		/** 阶数 */
		private int _layer;
		/** 当前阶 已镶嵌宝石数量 */
		private int _curLayer;
		/** 已镶嵌的宝石 */
		private List<HorseWeaponSkillInfo> _gemInfo = new List<HorseWeaponSkillInfo>();
		
		public int layer {
			get {
				return _layer;
			}
			set { 
				this._layer = value;				
			}
		}

		public int curLayer {
			get {
				return _curLayer;
			}
			set { 
				this._curLayer = value;				
			}
		}

		public List<HorseWeaponSkillInfo> gemInfo {
			get {
				return _gemInfo;
			}
			set { 
				this._gemInfo = value;				
			}
		}



		public OthersHorseWeaponInfo() {

		}






		protected override bool writing() {
			// The int properties layer and curLayer go out as shorts, matching the readShort calls
			// in reading.
			writeShort(layer);
			writeShort(curLayer);
			writeShort(gemInfo.Count);
			for (int i = 0; i < gemInfo.Count; i++) {
				writeBean(gemInfo[i]);
			}
			return true;

		}

		protected override bool reading() {
			layer = readShort();
			curLayer = readShort();
			short sizegemInfo = readShort();
			for (int i = 0; i < sizegemInfo; i++) {
				// Entries are added to the list the instance already holds, and nothing here
				// clears it first.
				gemInfo.Add(readBean<HorseWeaponSkillInfo>());
			}
			return true;
		}

	}
}
