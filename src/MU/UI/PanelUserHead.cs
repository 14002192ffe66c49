using Core.MVC;
using MU.Define;
using MU.Entity;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// The user's head on the main UI: portrait by job, name, level, HP ("hp/max") and VIP level,
    /// kept up to date from the user model's level, HP and VIP events. The VIP badge can be hidden while the activity
    /// icons are spread out, or kept hidden by m_IsForceHideVipObj.
    /// </summary>
    public class PanelUserHead : View
    {
        [SerializeField]
        private UISprite m_HeadSprite;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_LevelLabel;
        [SerializeField]
        private UILabel m_HpLabel;
        [SerializeField]
        private GameObject m_VipObj;
        [SerializeField]
        private UILabel m_VipLabel;

        /// <summary>When true the VIP badge stays hidden whatever the icons do.</summary>
        public bool m_IsForceHideVipObj = false;

        private bool m_IsSpread;

        protected override void Start()
        {
            base.Start();
            Init(BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_Property.LEVEL, OnUserChange);
            BindModel(EM_Property.VIPLevel, OnUserChange);
            BindModel(EM_Property.HP, OnUserChange);
            BindModel(EM_Property.MAXHP, OnUserChange);
            OnUserChange();
        }

        private void OnUserChange(params object[] pArgs)
        {
            UserModel user = BattleMgr.GetInstance().V_UserModel;
            m_HeadSprite.spriteName = string.Format("head_{0}", (int)user.F_GetRealJob());
            m_NameLabel.text = user.V_Name;
            m_LevelLabel.text = user.V_Level.ToString();
            m_HpLabel.text = user.F_GetProperty(EM_Property.HP) + "/" + user.F_GetProperty(EM_Property.MAXHP);
            m_VipLabel.text = user.F_GetProperty(EM_Property.VIPLevel).ToString();
        }

        /// <summary>
        /// Shows the VIP badge when pVisible and not pForceHide; pSpread tells whether the activity
        /// icons are now spread out.
        /// </summary>
        public void F_SetVipObiVisibel(bool pVisible, bool pForceHide, bool pSpread)
        {
            m_IsForceHideVipObj = pForceHide;
            m_IsSpread = pSpread;
            m_VipObj.SetActive(pVisible && !pForceHide);
        }

        public bool V_IsSpread
        {
            get { return m_IsSpread; }
        }
    }
}
