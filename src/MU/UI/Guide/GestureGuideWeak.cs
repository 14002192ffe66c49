/*
 * A weak gesture guide that waits for a tap on its own click area and then passes that tap on to
 * whatever button lies underneath. F_SetGuideInfo stores the ids and calls InitClickArea, which
 * finds the area and hooks OnClickArea to its UIButton. OnClickArea hides the area, records the
 * pointer position and schedules FinishToDo. FinishToDo raycasts at that position, sends OnClick
 * to a UIButton it finds there, and destroys the guide.
 */
using UnityEngine;

namespace MU.UI.Guide
{
	public class GestureGuideWeak : GestureGuideBase {
	
		[SerializeField]
		private GameObject m_AreaObj;	//可点击区域
		private GameObject m_BtnObj;	//区域里按钮
		private Vector3 mosPos;
		
		protected override void FinishToDo() {
			base.FinishToDo();
			// The area was deactivated in OnClickArea, so this raycast can reach the control
			// beneath it rather than the guide's own area.
			UICamera.Raycast(mosPos);
			m_BtnObj = UICamera.hoveredObject;
			if(null != m_BtnObj) {
				UIButton uiBtn = m_BtnObj.GetComponent<UIButton>();
				if(null != uiBtn) {
					UIButton.current = null;
					UICamera.Notify(m_BtnObj, "OnClick", null);
				}
			}
			Destroy(this.gameObject);
		}
		
		public override void F_SetGuideInfo (int guideId, int gestureId) {
			m_GuideId = guideId;
			m_GestureId = gestureId;
			InitClickArea();
		}
		
		private void InitClickArea() {
			// A serialized area wins; otherwise the area must sit at Container/ClickArrea under
			// this object, or an error is logged and no click is hooked.
			if(m_AreaObj==null)
	        {
	            Transform area = this.gameObject.transform.Find("Container");
	            if (area != null)
	            {
		            Transform tran = area.Find("ClickArrea");
		            if (tran != null)            
		            {
		                m_AreaObj = tran.gameObject;
		            }
					else
					{
                        Debuger.LogError("弱引导找不到点击区域:ClickArrea");
					}
			    }
				else
				{
					Debuger.LogError("弱引导找不到点击区域:ClickArrea");
				}
	        }
	        if (m_AreaObj != null)
	        {
	            UIButton btn = m_AreaObj.GetComponent<UIButton>();
				if(btn != null)
				{
                	EventDelegate.Add(btn.onClick, OnClickArea);
				}
				else
				{
                    Debuger.LogError("弱引导找点击区域:需要加入uibutton");
				}
	        }
		}
		
		private void OnClickArea() {
			m_AreaObj.SetActive(false);
			mosPos = Input.mousePosition;
			// Invoke resolves the method by its name string, so renaming FinishToDo would stop the
			// delayed replay without a compile error.
			Invoke("FinishToDo", 0.3f);
		}
	}
}
