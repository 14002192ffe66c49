/*
 * Death window for the temple map. On Start it reads the rage count from the main UI's home-boss
 * panel and compares it with global config entry 79. A match picks the quit texts and a countdown
 * from entry 81; any other count picks the revive texts and entry 76. It then starts a repeating
 * one-second timer. When the count reaches zero or the button is clicked, OnClickOk stops the
 * timer, sends a quit or revive request only while on the map from entry 73, and closes the
 * window.
 */
using Core.Panel;
using MU.Common;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;


namespace MU.UI.Boss
{
    public class WinTempleDie : BaseWindow
    {
        [SerializeField]
        private UILabel m_TitleLab;

        [SerializeField]
        private UILabel m_DescLab;

        [SerializeField]
        private UILabel m_BtnLab;

	    private int m_RageNum=0;
	    private int m_RemainTime;
	    /// <summary>
	    /// Zero means no timer is running, which DelTimer relies on before restarting and on
	    /// destroy.
	    /// </summary>
	    private uint m_TimerId;
	    private int maxRage = 0;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTempleDie;
        }

        protected override void Awake()
        {
            base.Awake();
			maxRage=DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(79).q_int_value;
        }
		protected override void Start()
        {
            base.Start();
            F_Refresh();
        }


		public void F_Refresh()
		{
            MainUIView view = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
			if(view!=null){
				// If the main UI window is missing, the rage count keeps its previous value, 0 at
				// first.
				m_RageNum=view.V_PanelHomeBossUI.m_RageNum;
			}

			// Stops any earlier countdown so a second refresh does not leave two timers running.
			DelTimer ();
			// Equality only: a rage count above the maximum takes the revive branch.
			if(m_RageNum==maxRage){
				m_TitleLab.text=Localization.Get("design_temple_desc15");
				m_DescLab.text=Localization.Get("design_temple_desc14");
				m_RemainTime= DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(81).q_int_value;
				m_BtnLab.text=string.Format(Localization.Get("design_alert_confirm_countdown"),m_RemainTime);
			}else{
				m_TitleLab.text=Localization.Get("design_temple_desc13");
				m_DescLab.text=Localization.Get("design_temple_desc12");
				m_RemainTime= DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(76).q_int_value;
				m_BtnLab.text=string.Format(Localization.Get("design_WinPlayerDie_DungeonRevive"),m_RemainTime);
			}
			m_TimerId=Core.Timer.TimerHeap.AddTimer(0,1000,OnTimer,0);
		}

		void OnTimer()
		{
			if(m_RageNum==maxRage){
				m_BtnLab.text=string.Format(Localization.Get("design_alert_confirm_countdown"),m_RemainTime);
			}else{
				m_BtnLab.text=string.Format(Localization.Get("design_WinPlayerDie_DungeonRevive"),m_RemainTime);
			}
			// The label shows the value before it is lowered: from 10, ticks read 10 down to 1,
			// and the tick that reads 1 drops it to 0 and triggers OnClickOk.
			m_RemainTime--;
			if(m_RemainTime<=0)
			{
				OnClickOk();
			}
		}
		void DelTimer()
		{
			if(m_TimerId!=0){
				Core.Timer.TimerHeap.DelTimer(m_TimerId);
				m_TimerId=0;
			}
		}

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }
		protected override void OnDestroy()
		{
			DelTimer ();
			base.OnDestroy();
		}

		public void OnClickOk()
		{
			DelTimer ();

			int mapid=DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(73).q_int_value;
			// On any other map no request is sent and the window just closes.
			if(SceneMgr.GetInstance().V_CurrentMapId==mapid){
				if(m_RageNum==maxRage){
					MonsterBossMgr.GetInstance().V_NetLogic.F_ReqKarimaQuitMessage();
				}else{
					BattleMgr.GetInstance().V_NetLogic.F_ReqRevive();
				}
			}

			UIManager.GetInstance().F_CloseWin(EM_WinType.WinTempleDie);
		}
    }

}
