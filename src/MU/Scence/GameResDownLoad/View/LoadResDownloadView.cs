/*
 * Passes a callback to GameResDownLoadMgr's F_InitApkXmlInfo; inside it, the ResDownLoadView
 * window is shown, and once shown it is cast and told to start resource loading.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.Scence.GameResDownLoad.View
{
    public  class LoadResDownloadView : MonoBehaviour
    {

        public LoadResDownloadView()
        { }

        void Start()
        {
            GameResDownLoadMgr.GetInstance().F_InitApkXmlInfo(delegate
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.ResDownLoadView, false, delegate(BaseWindow view)
                {
                    // The explicit cast throws if the window is another type, so the null check
                    // below only guards against a null view.
                    WinResDownLoadView win = (WinResDownLoadView)view;
                    if (win != null)
                    {
                        win.F_ResLoadStart();
                    }
                }, true, false, false);
            });
        }
    }
}
