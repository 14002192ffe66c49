/*
 * Holds one lazily created shared manager. The manager owns a LoadingNetLogic and a
 * LoadingUILogic, each built once with it, and F_InitScenceMgr does nothing.
 */
using MU.Scence.GameLoading.Logic;
using UnityEngine;

namespace MU.Scence.GameLoading
{
    public class GameLoadingMgr
    {
        private static GameLoadingMgr _instance;

        public LoadingNetLogic V_NetLogic = new LoadingNetLogic();
        public LoadingUILogic V_UILogic = new LoadingUILogic();
        private GameLoadingMgr()
        {
        }

        public static GameLoadingMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new GameLoadingMgr();
            }
            return _instance;
        }

        public void F_InitScenceMgr()
        {
             
        }
    }
}
