/*
 * A gesture-guide host that reacts to the ShowUIGuide event for the guide ids listed in V_GuildId.
 * For a matching id it reads the gesture config and can close windows named in q_open_ui. Forced
 * guides (q_is_force > 0) show a temporary WinUIMask and hand this object to WinUIGuideView,
 * reusing the window if it is already open. Other guides load the UISignGuideView prefab as a
 * child of this object and point it at this object. Because window and asset loads finish in
 * callbacks, each callback checks that this view still exists before using it.
 */
using UnityEngine;
using Core.MVC;
using System;
using MU.Manager;
using MU.Define;
using MU.Data.Config;
using MU.Tool;
using MU.Scence.Battle;
using Core.Timer;
using Core.Panel;
using Core.Asset;

namespace MU.UI
{
    /// <summary>
    /// 手势引导界面
    /// 手势的类型多样，弱引导，强引导
    /// </summary>
	public class UIGuideView : Core.MVC.View {
		
		/// <summary>
		/// Guide ids this view answers to; an empty list makes the event handler return at once.
		/// </summary>
		public System.Collections.Generic.List<int> V_GuildId = new System.Collections.Generic.List<int>();
		
        protected override void Awake()
        {
            base.Awake();

            // The handler is added in Awake and removed in OnDestroy, so it is registered for the
            // whole life of the component.
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ShowUIGuide.ToString(), OnEventShowUIGuide);
        }

        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ShowUIGuide.ToString(), OnEventShowUIGuide);

            base.OnDestroy();
        }
        private static Action fsu;

        private void OnEventShowUIGuide(params object[] args)
        {
            // args[0] must be a boxed int guide id; any other type makes the cast below throw.
            if (args.Length <= 0 || V_GuildId==null || V_GuildId.Count==0)
            {
                return;
            }
			
			int curGuideId = (int)args[0];

            // The loop does not stop at the first match, so an id listed twice in V_GuildId is
            // handled twice.
            for (int i = 0; i < V_GuildId.Count; i++)
            {
                if (curGuideId == V_GuildId[i])
                {
                    CActiveGesture cConfig = DBMgr.GetInstance().V_GuideConfigDB.F_GetGestureInfo(curGuideId);
                    if (cConfig != null && this!=null)
                    {
                        // q_open_ui is a ';'-separated list of integer window types. For example,
                        // "12;30" yields two entries, and each is added only if it is a defined
                        // EM_WinType.
                        if (!string.IsNullOrEmpty(cConfig.q_open_ui))
                        {
                            string[] winIds = cConfig.q_open_ui.Split(';');
                            // These four window types are always passed to F_CloseOpenWin together
                            // with any types taken from the config.
                            System.Collections.Generic.List<EM_WinType> closeType = new System.Collections.Generic.List<EM_WinType>() { EM_WinType.MainUIView,
                                                                                                                                        EM_WinType.ResDownLoadView,
                                                                                                                                        EM_WinType.SelRoleView,
                                                                                                                                        EM_WinType.WinUIGuideView};
                            for (int j = 0; j < winIds.Length; j++)
                            {
                                // Each entry is parsed twice. An entry that is not an integer,
                                // including an empty one from a trailing ';', makes int.Parse
                                // throw.
                                if (Enum.IsDefined(typeof(EM_WinType), int.Parse(winIds[j])))
                                    closeType.Add((EM_WinType)int.Parse(winIds[j]));
                            }
                            if (closeType.Count > 0)
                                Core.Panel.UIManager.GetInstance().F_CloseOpenWin(closeType.ToArray());
                        }
                        if (cConfig.q_is_force > 0)
                        {
                            // The mask goes up first and a timer of 2000 closes it again, whatever
                            // happens to the guide window after that.
                            Core.Panel.UIManager.GetInstance().F_ShowWin(MU.Define.EM_WinType.WinUIMask, false, null);
                            Core.Timer.TimerHeap.AddTimer(2000, 0, () =>
                            {
                                Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.WinUIMask);
                            });

                            // If the guide window is already open, it is refreshed in place
                            // instead of being opened a second time.
                            WinUIGuideView scWin = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinUIGuideView) as WinUIGuideView;
                            if (scWin != null)
                            {
                                scWin.F_RefreshGuide(this.gameObject, curGuideId);
                            }
                            else
                            {
                                Core.Panel.UIManager.GetInstance().F_ShowWin(MU.Define.EM_WinType.WinUIGuideView, false, (baseWin) =>
                                {
                                    // The window may open after this view has been destroyed; the
                                    // Unity null check then skips the refresh.
                                    if (this)
                                    {
                                        WinUIGuideView win = baseWin as WinUIGuideView;
                                        if (win != null && this!=null)
                                        {
                                            win.F_RefreshGuide(this.gameObject, curGuideId);
                                        }
                                        else
                                        {
                                            // If the opened window is not a WinUIGuideView, or
                                            // this view is gone, the window is closed rather than
                                            // left empty.
                                            UIManager.GetInstance().F_CloseWin(EM_WinType.WinUIGuideView);
                                        }
                                    }
                                });
                            }
                        }
                        else
                        {
                            // Non-forced guides use a finger-sign overlay that is loaded as an
                            // asset and attached under this view.
                            string url = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guide/UISignGuideView");
                            AssetManager.GetInstance().F_GetAsset(url, (winObj) =>
                            {
                                // If this view was destroyed while the asset was loading, the
                                // loaded object is destroyed instead of attached.
                                if (this)
                                {
                                    GameObject guideObj = winObj as GameObject;
                                    if (guideObj != null)
                                    {
                                        guideObj.transform.parent = transform;
                                        // Scale and position are reset after reparenting so the
                                        // overlay lines up with this view's local space.
                                        guideObj.transform.localScale = Vector3.one;
                                        guideObj.transform.localPosition = Vector3.zero;
                                        UISignGuideView signView = guideObj.GetComponent<UISignGuideView>();
                                        if (null != signView)
                                        {
                                            signView.F_RefreshGuide(this.gameObject, curGuideId);
                                        }
                                    }
                                }
                                else
                                {
                                    UnityEngine.Object.Destroy(winObj);
                                }

                            });
                        }
                    }
                }
            }
        }
    }
}
