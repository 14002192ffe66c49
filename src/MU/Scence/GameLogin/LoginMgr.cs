/*
 * Holds login-scene state behind one lazily created shared instance: a LoginNetLogic whose network
 * events are hooked up on construction, an AccoutModle, and flags for cross-server login and daily
 * and offline-compensation claims.
 */
using UnityEngine;
using MU.Scence.GameLogin.Model;
using MU.Scence.GameLogin.Logic;
namespace MU.Scence.GameLogin
{
    public class LoginMgr
    {
        private static LoginMgr _instance;
        public LoginNetLogic V_NetLogic = new LoginNetLogic ();
        public AccoutModle V_AccoutInfo = new AccoutModle ();
        public LoginMgr()
        {
            V_NetLogic.InitNetEvent ();
        }
        /// <summary>
        /// The first call constructs the instance, which runs InitNetEvent once; later calls reuse
        /// that object.
        /// </summary>
        public static LoginMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new LoginMgr();
            }
            return _instance;
        }
        public void F_InitScenceMgr()
        {
        }

        public bool isCrossServerLogin=false;//是否启用跨服
        public int isCrossServerLoginBack=0;//是否切换跨服 STATE 0=null,1= 启用跨服,3=不启用跨服

        public int V_Cuueeet=0;//是否已经领过了当日领取 configDay=V_Cuueeet
        public int V_innnddd=0;//是否已经领过了离线补偿 V_innnddd=  configDay 

    }
}
