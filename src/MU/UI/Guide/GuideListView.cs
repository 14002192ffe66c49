/*
 * Builds one child GameObject for each guide open type still in the guide model's not-open set.
 * Each child carries a GuideView that is given its type and is named GuideView_ followed by that
 * type.
 */
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;
using MU.UI.Guide;

namespace MU.UI.Guide {
	public class GuideListView : BaseMonoBehaviour {
	
		private void CreateGuideView(EM_GuideOpenType type) {
			GameObject goNew = new GameObject(string.Format("GuideView_{0}",type.ToString()));
			goNew.transform.parent = transform;
			GuideView uiView = goNew.AddComponent<GuideView>();
			if(null != uiView) {
				uiView.F_SetGuideOpenType(type);
			}
		}
		
		public void F_CreateAllGuideView() {
	        foreach (var pair in GuideMgr.GetInstance().V_Model.V_NotOpenGuides)
	        {
				CreateGuideView(pair.Key);
			}
		}
		
	}
}
