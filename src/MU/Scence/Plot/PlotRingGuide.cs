/*
 * Shows a ring button 3.5 s after the guide starts; clicking it opens the ring window with
 * F_ShowRingBase(5), schedules a forced guide prefab two seconds later, and destroys this guide
 * object at once.
 */
using UnityEngine;
using MU.UI;
using MU.UI.Ring;
using MU.Define;
using Core.Timer;
using Core.Panel;
using Core.Asset;
using MU.Tool;

namespace MU.Scence.Plot
{
    public class PlotRingGuide : BaseMonoBehaviour
    {
        [SerializeField] private UIButton m_btn;
        [SerializeField] private UIPanel m_widgit;

        /// <summary>
        /// The panel starts hidden and a TimerHeap callback re-enables it after 3500 ms.
        /// </summary>
        private void Start()
        {
            EventDelegate.Add(m_btn.onClick, onRingClick);
            m_widgit.gameObject.SetActive(false);
            TimerHeap.AddTimer(3500, 0, () =>
            {
                m_widgit.gameObject.SetActive(true);
            });
        }

        private void onRingClick()
        {
            WinRingView ringView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRing) as WinRingView;
            if (ringView != null)
            {
                ringView.F_ShowRingBase(5);
                // The delayed step does nothing if the window is gone or inactive by then;
                // otherwise it loads the forced ring guide under the guide root and stores it as
                // V_WeakSkillGuide, which ClickSkillItem destroys.
                TimerHeap.AddTimer(2000, 0, () =>
               {
                   if (ringView == null || !ringView.gameObject.activeSelf)
                   {
                       return;
                   }
                   
                   string weakSkillPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI,"guide/GuideForce_Ring_Back");
                   AssetManager.GetInstance().F_GetAsset(weakSkillPath, (guideAsset) =>
                   {
                       if (guideAsset != null)
                       {
                           GameObject tempG1 = guideAsset as GameObject;
                           tempG1.transform.parent = UIManager.GetInstance().V_GuideRootTrans;
                           tempG1.transform.localScale = Vector3.one;
                           tempG1.transform.localPosition = Vector3.zero;
                           PlotObjMgr.GetInstance().V_WeakSkillGuide = tempG1;
                       }
                       else
                       {
                           Debuger.LogWarning("没有找引导路径：" + weakSkillPath);
                       }
                   },true);
               });

                // The guide destroys itself right after scheduling; the timer callback uses only
                // ringView and the path. Without a ring window the click does nothing.
                Destroy(this.gameObject);
            }
        }
    }
}
