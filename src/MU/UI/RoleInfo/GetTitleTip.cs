/*
 * Floating tip that announces a title. F_InitFloatingInfo passes the title id to F_Refresh, which
 * loads the title's config and name. The tip listens to the user model's TitleChange event and
 * closes itself when the changed title is the one shown. Clicking it opens the WinGetTitle window
 * with that title and then destroys the tip. Update keeps the tip's panel depth equal to the main
 * UI panel's depth.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;

namespace MU.UI.RoleInfo
{
    public class GetTitleTip : BaseFloatingPanel
    {
        [SerializeField] private UISprite m_TitleIcon;
        [SerializeField] private UILabel m_TitleName;
        private UIPanel m_MainPanel;
        private UIPanel m_MePanel;

        private MU.Data.Config.CTitle m_Item;

        private void Start()
        {
            Init(BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_PlayerEvent.TitleChange, OnTitleChange);
        }

        private void OnTitleChange(params System.Object[] args)
        {
            // The event's first argument is the title id, and the tip closes only when it matches
            // the title shown.
            int tid = (int)args[0];
            if (m_Item != null)
            {
                if (m_Item.q_titleid == tid)
                {
                    UIManager.GetInstance().F_CloseFloatingPanel(EM_FloatGroupType.GetTitleTip);
                    if (this != null)
                    {
                        Destroy(gameObject);
                    }
                }
            }
        }

        public override EM_FloatGroupType F_GetFloatType()
        {
            return (EM_FloatGroupType.GetTitleTip);
        }

        public override void F_InitFloatingInfo(object[] par)
        {
            if (par.Length > 0)
            {
                F_Refresh((int) par[0]);
            }
        }

        private void Update()
        {
            // The main UI window may not exist yet, so its panel is looked up every frame until it
            // is found.
            if (m_MainPanel == null)
            {  
                MainUIView mainui = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
                if (mainui != null)
                {
                    m_MainPanel = mainui.GetComponent<UIPanel>();
                }
            }

            if (m_MainPanel != null)
            {
                if(m_MePanel == null)
                {
                    m_MePanel = gameObject.GetComponent<UIPanel>();
                }
                // Copying the depth every frame keeps up with any later depth change of the main
                // UI.
                m_MePanel.depth = m_MainPanel.depth;
            }
            
        }

        public void F_Refresh(int ct)
        {
            m_Item = MU.Manager.DBMgr.GetInstance().V_TitleConfigDB.F_GetTitleInfo(ct);
            if (m_Item != null)
            {
                // Every title uses the same fixed icon resource; only the name comes from the
                // title config.
                string titleIconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, "i10033");
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_TitleIcon, titleIconPath, true, string.Empty);
                m_TitleName.text = m_Item.q_titlename;
            }
            else
            {
                // With no config for the id, the icon and name are hidden, and OnBtnClick does
                // nothing because m_Item is null.
                m_TitleIcon.gameObject.SetActive(false);
                m_TitleName.gameObject.SetActive(false);
            }
        }

        public void OnBtnClick()
        {
            if (m_Item == null)
            {
                return;
            }
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGetTitle, true,
                delegate(BaseWindow view)
                {
                    WinGetTitle fv = (WinGetTitle)view;
                    fv.F_Refresh(m_Item);
                }
                , true, false, false);
            OnClose();
        }

        public void OnClose()
        {
            Destroy(gameObject);
        }
    }
}
