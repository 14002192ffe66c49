/*
 * Downloads one fixed zip archive into the local resource directory on demand and reports its
 * progress, with one shared instance holding at most one loader at a time. BeginLoadRes builds the
 * loader from the download model's web server URL, the local resource path and the remote file
 * length. Its success and error callbacks each show an alert, then dispose and clear the loader so
 * a later call can start a new download. F_CanelDownLoad disposes the loader early, and
 * F_GetProgress reads the loader's progress.
 */
using MU.Scence.Battle;

namespace MU.Scence.GameResDownLoad
{
    public class PartResDownMgr
    {
        /// <summary>
        /// Null whenever no download is running; while it is set, BeginLoadRes does nothing.
        /// </summary>
        ResLoadHelper resloader = null;

        static PartResDownMgr _instance;

        /// <summary>
        /// Private, so the only instance is the one GetInstance creates.
        /// </summary>
        PartResDownMgr() { }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static PartResDownMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new PartResDownMgr();
            }
            return _instance;
        }

        public void BeginLoadRes()
        {
            // Only one download at a time: a second call during a transfer returns without effect.
            if (resloader == null)
            {
                string downLoadUrl = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl + "vc80/test80.zip";
                string localPath = MU.Tool.PathHelper.GetInstance().F_PathCombineRes("test80.zip");
                string localDir = MU.Tool.PathHelper.GetInstance().V_PathRes;
                // The remote length is fetched before the loader is built and is passed to it with
                // the URL and the local paths.
                long fileContentLength = HttpManager.GetFileContentLength(downLoadUrl);
                resloader = new ResLoadHelper(downLoadUrl, localPath, localDir, fileContentLength, false);
                resloader.F_BeginAnsy(null, loadOk => {
                    Debuger.Log("loadFinish");
                    Core.Panel.UIManager.GetInstance().F_ShowAlert(Define.EM_AlertType.SystemOneAlert, null, view =>
                    {
                        UI.SystemOneAlert alert = (UI.SystemOneAlert)view;
                        alert.F_Refresh(Localization.Get("design_PartResDownMgr_desc0"), string.Empty);
                    }, null, true, false);
                    // The field may already have been cleared by F_CanelDownLoad, so it is checked
                    // before it is disposed.
                    if (resloader != null)
                    {
                        resloader.Dispose();
                        resloader = null;
                    }
                }, loaderror => {
                    Debuger.Log("LoadError");
                    Core.Panel.UIManager.GetInstance().F_ShowAlert(Define.EM_AlertType.SystemOneAlert, null, view =>
                    {
                        UI.SystemOneAlert alert = (UI.SystemOneAlert)view;
                        alert.F_Refresh(Localization.Get("design_PartResDownMgr_desc1"), string.Empty);
                    }, null, true, false);
                    if (resloader != null)
                    {
                        resloader.Dispose();
                        resloader = null;
                    }
                });
            }
        }


        public void F_CanelDownLoad() {
            if (resloader != null)
            {
                resloader.Dispose();
                resloader = null;
            }
        }

        /// <summary>
        /// Returns 0 both before a download starts and after it finishes or is cancelled, because
        /// the loader is cleared in each of those cases.
        /// </summary>
        public int F_GetProgress() {
            if (resloader != null) {
                return resloader.V_Progress;
            }
            return 0;
        }

    }
}
