/*
 * Shows newly unlocked game functions. F_OpenFunction looks up the function's config and, after
 * the configured delay, either refreshes a function-open popup or adds a button to the main UI.
 * F_OpenFunctionDelayed replays the ids the model has queued for delayed opening, each through its
 * own timer. A lazily created singleton owns the models and initializes the function-open model
 * before hooking network events.
 */
using System;
using System.Collections.Generic;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;


using MU.UI;
using MU.Manager;
using MU.Define;
using MU.Data.Config;
using Core.Panel;
using MU.Scence;
using Core.Asset;
using UnityEngine;
using Core.Timer;

namespace MU.Scence.Battle
{
    public class FunctionOpenMgr
    {
        public FunctionOpenNetLogic V_NetLogic = new FunctionOpenNetLogic();
        public FunctionOpenModel V_Model = new FunctionOpenModel();

		public ForeOpenShowModel V_ForeOpenModel = new ForeOpenShowModel();

        private FunctionOpenMgr()
        {
            V_Model.F_Init();
            V_NetLogic.F_InitEvent();
        }

        static FunctionOpenMgr m_sInstance = null;

        public static FunctionOpenMgr GetInstance()
        {
            if (m_sInstance == null)
            {
                m_sInstance = new FunctionOpenMgr();
            }
            return m_sInstance;
        }

        #region - 功能开启-
        //------------------------ 打开功能 --------------------------
        public void F_OpenFunction( EM_QFunction Func )
        {
            // Functions without an active config are ignored silently.
            CActive cfg = DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetActiveInfoByFunctionId( Func );
            if( null == cfg )
                return;

            // 延迟打开
            TimerHeap.AddTimer( ( uint )cfg.q_delaytime , 0 , delegate ()
            {
                // If a scene is still loading when the timer fires, nothing is shown and the
                // model's delayed-open clear call is skipped.
                if( !AssetManager.V_LoadingScene )
                {
                    // A q_is_show of 1 shows the popup with a sound; any other value only reveals
                    // the function's button on the main UI, if that view exists.
                    if( null != cfg && 1 == cfg.q_is_show )
                    {
                        BaseWindow BW = UIManager.GetInstance().F_GetWindowByType( EM_WinType.WinFunctionOpen );
                        // A popup that is already open is refreshed in place instead of being
                        // opened again.
                        if ( null != BW )
                        {
                            WinFunctionOpen Open = BW as WinFunctionOpen;
                            Open.F_Refresh( Func );
                        }
                        else
                        {
                            UIManager.GetInstance().F_ShowWin( EM_WinType.WinFunctionOpen, false, delegate( BaseWindow v )
                            {
                                WinFunctionOpen Open = (WinFunctionOpen)v;
                                
                                Open.F_Refresh( Func );
                            } );
						}

						//播放功能开启音乐
						EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.FunctionOrRingOpen);

					}
                    else
                    {
                        BaseWindow BW = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
                        if (null != BW)
                        {
                            MainUIView b = BW as MainUIView;
                            b.F_ShowBtnOpenBtn(Func);
                        }
                    }
					// Runs after either display path, but only inside the loading check.
					V_Model.F_ClearFunctionDelayOpen();
				}
			});
        }

        public void F_OpenFunctionDelayed( List<int> filterFuncList = null )
        {
            List<int> delayFuncList = V_Model.F_GetFuntionDelayOpen();
            for( int i = 0; i < delayFuncList.Count; ++i )
            {
                // A null filter opens every queued id; ids present in the filter are skipped.
                if( null != filterFuncList && filterFuncList.Contains( delayFuncList[ i ] ) ) 
                    continue;

                F_OpenFunction( (EM_QFunction) ( delayFuncList[ i ] ) );
            }
        }

        #endregion
    }
}
