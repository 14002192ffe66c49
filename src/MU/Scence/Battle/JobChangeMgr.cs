/*
 * Opens the job-change window for a job-change card item, either directly or deferred until a map
 * finishes loading. Callers set V_OpenWinItemID and V_TargetMapId. The singleton's constructor
 * subscribes to the map-loading-finished event, and half a second after each load it checks the
 * pending item against the current map, reopens the window for it and clears the pending pair.
 */
using MU.Scence.Battle.Logic;
using Core.Panel;
using MU.Define;
using MU.Property;
using MU.UI.JobChange;
using MU.Data.Config;
using MU.UI;
using MU.Manager;
using MU.Bag;
using Core.Timer;

namespace MU.Scence.Battle
{
    // 职业转换管理
    public class JobChangeMgr
    {
        static JobChangeMgr m_Instance;
        public JobChangeNetLogic V_NetLogic = new JobChangeNetLogic();
        /// <summary>
        /// 准备在地图加载好之后打开的卡片ItemID
        /// </summary>
        public long V_OpenWinItemID;

        /// <summary>
        /// 卡片对应的地图ID,打开界面时，要检查地图ID是否匹配
        /// </summary>
        public int V_TargetMapId;

        JobChangeMgr()
        {
            EventMgr.GetInstance().AddEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), OnChangeMapFinish);
        }

        public static JobChangeMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new JobChangeMgr();
            }

            return m_Instance;
        }

        // 切换地图成功时通知
        void OnChangeMapFinish(params object[] pars)
        {
            TimerHeap.AddTimer(500, 0, () =>
                {
                    // Both conditions must hold: an item id of 0 means nothing is pending, and a
                    // map mismatch leaves the pending pair in place for a later load.
                    if (V_OpenWinItemID != 0 && SceneMgr.GetInstance().V_CurrentMapId == V_TargetMapId)
                    {
                        CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(V_OpenWinItemID);
                        if (item != null)
                        {
                            var winJobChange = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinJobChange) as WinJobChangeMain;
                            if (winJobChange != null)
                            {
                                // An open window is closed first so it is rebuilt for this item.
                                UIManager.GetInstance().F_CloseWin(EM_WinType.WinJobChange);
                            }
                            F_ShowJobChangeWin(item);
                        }
                        // Cleared even when the item is no longer in the bag, so a used or missing
                        // card is not retried.
                        V_OpenWinItemID = 0;
                        V_TargetMapId = 0;
                    }
                });
        }

        //打开职业转换界面
        public void F_ShowJobChangeWin(CItemBase cItem)
        {
            if (cItem == null)
            {
                return;
            }

            UIManager.GetInstance().F_ShowWin(EM_WinType.WinJobChange, true, delegate(BaseWindow view)
            {
                var winJobChange = view as WinJobChangeMain;
                if (winJobChange != null)
                {
                    // The conversion config is keyed by the item's config id; without one, the
                    // failure is logged and the window is closed instead of being left empty.
                    Data.Config.CRoleConvert convert = DBMgr.GetInstance().V_JobConvertDB.F_GetRoleCovertByItem(cItem.V_Cfg.q_id);
                    if (null != convert )
                    {
                        winJobChange.F_SetJobChangeInfo(convert ,cItem.V_ID);
                    }
                    else
                    {
                        Debuger.Log("找不到职业转换卡的q_role_convert配置，id:" + cItem.V_Cfg.q_id);
                        UIManager.GetInstance().F_CloseWin(EM_WinType.WinJobChange);
                    }
                }
                else
                {
                    Debuger.Log("无法打开职业转换界面");
                }
            }, true, false, true);
        }


    }
}
