/*
 * Defines the Twillight Temple tips window, which always opens and plays the second-level window
 * effect when it does.
 */
using UnityEngine;

namespace MU.UI{
	public class WinTwillightTempleTips : Core.Panel.BaseWindow {
		
		public WinTwillightTempleTips(){}
		
		protected override void OnDestroy() {
			base.OnDestroy();
		}
		
		public override bool F_CheckCanOpen() {
			this.ShowSecondLevelWindowEffect();
			return true;
		}
		
		public override Define.EM_WinType F_GetWinType() {
			return Define.EM_WinType.WinTwillightTempleTips;
		}
	}
}
