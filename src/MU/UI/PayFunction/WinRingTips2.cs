/*
 * Tip window for one of the rings. F_SetData picks the ring's name by id and loads its icon
 * asynchronously. It then switches the layout depending on whether the cross-server ring is
 * active: the inactive layout shows level-1 invade attributes with a fight-value line, and the
 * active layout shows the current config's attributes with a level line. F_SetData stores the id
 * in m_RingId, which the button later uses to open the WinRing window on that ring.
 */
using UnityEngine;

namespace MU.UI.PayFunction
{
    public class WinRingTips2 : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UITexture m_ringIcon;
        [SerializeField]
        private UILabel m_ringNameL;
        [SerializeField]
        private UILabel m_normalAttrL;
        [SerializeField]
        private UILabel m_sepcailAttrL;
        [SerializeField]
        private UILabel m_specialAttrTipL;//专属战器先要绑定角色的提示
        [SerializeField]
        private UILabel m_fightValueL;
        [SerializeField]
        private UILabel m_LV;
        [SerializeField]
        private UISprite m_bg;
        [SerializeField]
        private UIButton m_Btn;//掠夺必须
        /// <summary>
        /// Written by F_SetData and read when the WinRing window's open callback runs.
        /// </summary>
        private int m_RingId;
        static private int V_MinHeight = 470;
        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_Btn.onClick, OnClickBtn);
        }

        void OnClickBtn()
        {
            Core.Panel.UIManager.GetInstance().F_ShowWin(MU.Define.EM_WinType.WinRing, false, (baseWin) =>
            {
                // When the opened window is not a WinRingView, the click has no further effect.
                Ring.WinRingView ringUI = baseWin as Ring.WinRingView;
                if (ringUI != null)
                {
                    ringUI.F_ShowRingBase(m_RingId);
                }
            });
        }

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinRingTips2;
        }


        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void F_SetData(int Id)
        {
            // Only PanelGather.ID_Ring1 gets desc25. Every other id gets desc26.
            if (Id == PanelGather.ID_Ring1)
                m_ringNameL.text = Localization.Get("design_resource_rob_desc25");//富甲天下
            else
                m_ringNameL.text = Localization.Get("design_resource_rob_desc26");//称霸沙城
            m_RingId = Id;
            // The id is cast straight to EM_RingType. When no data is found, only the name and
            // m_RingId change and the other widgets keep their earlier content.
            MU.Base.Ring.RingData ringdata = MU.Ring.RingMgr.GetInstance().v_model.F_GetRingData((Define.EM_RingType)Id);
            if (ringdata != null)
            {
                //赋值图标
                string iconPath = Tool.PathHelper.GetInstance().F_GetResPath(Define.EM_ResPathStyle.RingIcon, ringdata.v_RingConfig.q_icon);
                // The texture is assigned once loading finishes. A loaded asset that is not a
                // Texture2D is ignored, so the icon keeps its earlier texture.
                Core.Asset.AssetManager.GetInstance().F_GetAsset(iconPath, (iconAsset) =>
                {
                    Texture2D texture = iconAsset as Texture2D;
                    if (texture != null)
                    {
                        m_ringIcon.mainTexture = texture;
                    }
                });

                string attribute = string.Empty;
                if (!ringdata.v_CrossServerRing.V_IsActive)
                {
                    // Attributes for an inactive ring come from its invade config at level 1. A
                    // missing config leaves attribute empty.
                    Data.Config.CInvadeRing config = Manager.DBMgr.GetInstance().V_RingConfigDB.F_GetInvadeRingConfig(Id, 1);
                    if (config != null)
                    {
                        attribute = config.q_property;
                    }
                    m_fightValueL.text = Localization.Get("design_resource_rob_desc28");
                    m_fightValueL.transform.gameObject.SetActive(true);
                    m_LV.transform.parent.gameObject.SetActive(false);
                    m_Btn.GetComponentInChildren<UILabel>().text = Localization.Get("design_resource_rob_desc31");
                    // The heading text lives on the UILabel of m_normalAttrL's parent, not on
                    // m_normalAttrL itself.
                    m_normalAttrL.transform.parent.GetComponent<UILabel>().text = Localization.Get("design_resource_rob_desc29");
                }
                else
                {
                    attribute = ringdata.v_CrossServerRing.V_Cfg.q_property;
                    // desc40 is used as a format string, with the ring's current level filling
                    // slot {0}.
                    m_LV.text = string.Format(Localization.Get("design_resource_rob_desc40"), ringdata.v_CrossServerRing.V_Lv);
                    m_fightValueL.transform.gameObject.SetActive(false);
                    m_LV.transform.parent.gameObject.SetActive(true);
                    m_Btn.GetComponentInChildren<UILabel>().text = Localization.Get("design_resource_rob_desc32");
                    m_normalAttrL.transform.parent.GetComponent<UILabel>().text = Localization.Get("design_resource_rob_desc30");
                }

                // An empty attribute string leaves m_normalAttrL showing whatever an earlier call
                // wrote.
                if (!string.IsNullOrEmpty(attribute))
                {
                    m_normalAttrL.text = MU.Common.UtilItem.F_GetCommonAttr(attribute);
                }

            }
        }
    }
}
