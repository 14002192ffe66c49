/*
 * Drives the cross-server guild war panel from events raised by the cross-server manager's model.
 * Start binds one handler per event type, and OnDestroy unbinds the same pairs. While the panel is
 * enabled it asks the server for the war panel message at once and then about every two seconds.
 * The replies come back through the model as one of four updates, and each update does the same
 * three things. It switches the visible view with F_ShowViewByType, passes its payload to the
 * matching sub-panel, and refreshes the red dots on all four sub-panels.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.UI;
using MU.Data;
using MU.Data.Net;
using Core.MVC;
using Core;
using MU.Common;
using MU.Manager;


namespace MU.UI.CrossServerAliance
{
    public class PanelCrossServerAliance : Core.Panel.BaseTabPanel
    {     
        [SerializeField]
        private GameObject m_LvShowGo;
        [SerializeField]
        private GameObject m_UnionShowGo;
        [SerializeField]
        private GameObject m_BeginFightGo;
        [SerializeField]
        private GameObject m_FightInfoGo;
        [SerializeField]
        private UILabel m_TitleL;
        [SerializeField]
        private UIButton m_TipBtn;

        [SerializeField]
        private PanelAllianceOne m_PanelOne;
        [SerializeField]
        private PanelAllianceTwo m_panelTwo;
        [SerializeField]
        private PanelAllianceThree m_panelThree;
        [SerializeField]
        private PanelAllianceThour m_panelThour;
        /// <summary>
        /// Time of the last panel request, read from Time.time. OnEnable and Update both reset it.
        /// </summary>
        private float m_frameCd;
        void Start()
        {
            // Init is given the model before any BindModel call, so the bindings below attach to
            // that model.
            this.Init(Scence.Battle.CrossServerMgr.GetInstance().V_Model);
            this.BindModel(EM_CrossServerAllianceEventType.UpdateReadyInfo , UpdatePanelOne);
            this.BindModel(EM_CrossServerAllianceEventType.UpdateLvShowInfo , UpdatePanelTwo);
            this.BindModel(EM_CrossServerAllianceEventType.UpdateOpenFightInfo ,UpdatePanelThree);
            this.BindModel(EM_CrossServerAllianceEventType.UpdateFightInfo , UpdatePanelThour);
            this.BindModel(EM_CrossServerAllianceEventType.UpdateCrossGuildRedPointInfo, UpdateRepoint);
            EventDelegate.Add(m_TipBtn.onClick, F_TipBtnClickHandler);
        }

        protected override void Awake()
        {
            base.Awake();
        }
        /// <summary>
        /// Requests as soon as the panel is shown, instead of waiting for the first two-second tick
        /// in Update.
        /// </summary>
        void OnEnable()
        {
            m_frameCd = Time.time;
            Scence.Battle.CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildWarPanelMessage();
           
        }
        void Update()
        {
            // Polls at most once per two seconds. For example, a panel enabled at 10.0 s requests
            // then, and requests again on the first frame at or after 12.0 s.
            if (Time.time - m_frameCd >= 2)
            {
                m_frameCd = Time.time;
                Scence.Battle.CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildWarPanelMessage();
            }
        }
        void OnDisable()
        {
        }

        /// <summary>
        /// Removes the same five event and handler pairs that Start bound.
        /// </summary>
        protected override void OnDestroy()
        {
            this.UnBindModel(EM_CrossServerAllianceEventType.UpdateReadyInfo , UpdatePanelOne);
            this.UnBindModel(EM_CrossServerAllianceEventType.UpdateLvShowInfo , UpdatePanelTwo);
            this.UnBindModel(EM_CrossServerAllianceEventType.UpdateOpenFightInfo , UpdatePanelThree);
            this.UnBindModel(EM_CrossServerAllianceEventType.UpdateFightInfo , UpdatePanelThour);
            this.UnBindModel(EM_CrossServerAllianceEventType.UpdateCrossGuildRedPointInfo, UpdateRepoint);
        }
       
        /// <summary>
        /// Turns on exactly one of the four view roots. Any type other than 1, 2 or 3 falls through
        /// to the fight-info view.
        /// </summary>
        void F_ShowViewByType(int type)     
        {
            if(1 == type)
            {
                m_TitleL.text = Localization.Get("design_crossServer_siege_title1");
                this.m_LvShowGo.SetActive(true);
                this.m_UnionShowGo.SetActive(false);
                this.m_BeginFightGo.SetActive(false);
                m_FightInfoGo.SetActive(false);
            }
            else if(2 == type)
            {
                m_TitleL.text = Localization.Get("design_crossServer_siege_title2");
                this.m_LvShowGo.SetActive(false);
                this.m_UnionShowGo.SetActive(true);
                this.m_BeginFightGo.SetActive(false);
                m_FightInfoGo.SetActive(false);
            }
            else if(3 == type)
            {
                // The title for view 3 is not set here. UpdatePanelThree sets it after this call,
                // because the title needs the order from the message.
                this.m_LvShowGo.SetActive(false);
                this.m_UnionShowGo.SetActive(false);
                this.m_BeginFightGo.SetActive(true);
                m_FightInfoGo.SetActive(false);
            }
            else
            {
                m_TitleL.text = Localization.Get("design_crossServer_siege_title4");
                this.m_LvShowGo.SetActive(false);
                this.m_UnionShowGo.SetActive(false);
                this.m_BeginFightGo.SetActive(false);
                m_FightInfoGo.SetActive(true);
            }
        }

        /// <summary>
        /// args[0] is the frame time as a long and args[1] is the open flag as a bool. Both are
        /// unboxed with direct casts, so the boxed types must match exactly.
        /// </summary>
        void UpdatePanelOne(params object [] args)
        {
            if (args.Length < 1)
            {
                return;
            }
            F_ShowViewByType(1);
            long frameTime = (long)args[0];
            bool isCanOpen = (bool)args[1];
            if (m_PanelOne != null)
            {
                m_PanelOne.F_SetData(frameTime, isCanOpen);
            }
            // Each of the four update handlers ends with this call, so red dots on every sub-panel
            // are recomputed whenever any view changes.
            UpdateRepoint();
        }

        void UpdatePanelTwo(params object[] args)
        {
            if (args.Length < 1)
            {
                return;
            }
            F_ShowViewByType(2);
            // The 'as' cast gives null when args[0] is a different type, and that null is passed
            // on to the sub-panel.
            ResCrossGuildWarGuildPanelMessage msg = args[0] as ResCrossGuildWarGuildPanelMessage;
            if (m_panelTwo != null)
            {
                m_panelTwo.F_SetData(msg);
            }
            UpdateRepoint();
        }
        void UpdatePanelThree(params object[] args)
        {
            if (args.Length < 1)
            {
                return;
            }
            F_ShowViewByType(3);
            ResCrossGuildWarDeclarePanelMessage msg = args[0] as ResCrossGuildWarDeclarePanelMessage;
            if (m_panelThree != null)
            {   
                // Builds the description key from the message's order plus 105, then inserts that
                // text into the title format. For example, order 1 gives the key
                // "design_crossServer_siege_desc106".
                m_TitleL.text = string.Format(Localization.Get("design_crossServer_siege_title3"), Localization.Get("design_crossServer_siege_desc" + (msg.order + 105)));
                m_panelThree.F_SetData(msg);
            }
            UpdateRepoint();
        }
        void UpdatePanelThour(params object[] args)
        {
            if (args.Length < 1)
            {
                return;
            }
            F_ShowViewByType(4);
            ResCrossGuildWarMatchedPanelMessage msg = args[0] as ResCrossGuildWarMatchedPanelMessage;
            if (m_panelThour != null)
            {
                m_panelThour.F_SetData(msg);
            }
            UpdateRepoint();
        }

        void F_TipBtnClickHandler()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinCrossServerAllianceTip, true, null);
        }
        /// <summary>
        /// Also bound directly to the red-point event. Each sub-panel is checked for null, so an
        /// unassigned panel is skipped.
        /// </summary>
        void UpdateRepoint(params object[] args)
        {
            if (m_PanelOne != null)
            {
                m_PanelOne.F_SetRed();
            }
            if (m_panelTwo != null)
            {
                m_panelTwo.F_SetRed();
            }
            if (m_panelThree != null)
            {
                m_panelThree.F_SetRed();
            }
            if (m_panelThour != null)
            {
                m_panelThour.F_SetRed();
            }
        }
    }
}
