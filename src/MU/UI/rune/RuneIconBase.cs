/*
 * Base view for a rune icon: F_Refresh looks up the rune config by id, loads the sprite through
 * the path and atlas helpers, and shows the flash effect only for q_rune_type 3. F_Clear hides the
 * icon and the effect. m_Cfg is shared with subclasses, which build on it after calling the base
 * refresh.
 */
using UnityEngine;
using Core.MVC;
using MU.Tool;
using MU.Define;
using MU.Manager;
using MU.Data.Config;

namespace MU.UI.rune
{
    public class RuneIconBase : View
    {
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private GameObject m_FlashEff;
        protected CRune m_Cfg;

        protected void SetIcon(string pIconName)
        {
            if (null == m_Icon)
            {
                return;
            }
            m_Icon.gameObject.SetActive(true);
            // An empty icon name leaves the sprite active and unchanged.
            if (string.IsNullOrEmpty(pIconName))
            {
                return;
            }
            // The resource path is derived from the icon name, and the raw name is passed along
            // with it to the atlas swap.
            string iconName = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RuneItem, pIconName);
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconName, true, pIconName);
        }

        private void RefreshFlashEff()
        {
            if (null==m_Cfg || null==m_FlashEff)
            {
                return;
            }
            bool isShow = false;
            if (m_Cfg.q_rune_type==3)
            {
                isShow = true;
            }
            m_FlashEff.SetActive(isShow);
        }

        public virtual void F_Refresh(int id)
        {
            // An unknown id sets m_Cfg to null and leaves the current sprite and effect as they
            // are.
            m_Cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(id);
            if (null != m_Cfg)
            {
                SetIcon(m_Cfg.q_resourse);
                RefreshFlashEff();
            }
        }

        public virtual void F_Clear()
        {
            // Unlike SetIcon and RefreshFlashEff, clearing touches the icon and effect objects
            // without null checks.
            m_Cfg = null;
            m_FlashEff.gameObject.SetActive(false);
            m_Icon.gameObject.SetActive(false);
        }
    }
}
