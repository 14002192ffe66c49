/*
 * Shows one item cell with a quality background and an effect object. The two F_RefreshItem
 * overloads run the same steps, one taking a network ItemInfo and one taking an id, count and bind
 * flag. Each fills the icon and count, looks up the item's quality level, sets the bind marker and
 * activates the cell.
 */
using Core.Panel;
using MU.UI.Base;
using UnityEngine;
using MU.Manager;
using MU.Data.Net;
using MU.Define;
using MU.Common;

namespace MU.UI.activity
{
    public class CollectFuItem : ItemIconBase
    {
        #region 编辑器参数

        [SerializeField]
        private UISprite m_sp_effectBg;
        [SerializeField]
        private GameObject m_Texiao;

        #endregion

        /// <summary>
        /// 刷新格子
        /// </summary>
        /// <param name="item"></param>
        public void F_RefreshItem(ItemInfo item)
        {
            F_Refresh(item);
            F_SetNum(item.num);
            int result = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo((int)item.itemId).q_quality_lv;
            // Quality levels above 1 show a matching background sprite; level 1 or lower hides it.
            if (result > 1)
            {
                m_sp_effectBg.spriteName = UtilItem.F_GetItemQualitySprName(result);
                m_sp_effectBg.gameObject.SetActive(true);
            }
            else
            {
                m_sp_effectBg.gameObject.SetActive(false);
            }
            // The cell only sets the bind marker when the flag equals BIND, and this method has no
            // other bind call.
            if (item.isBind == (int)EM_ISBIND.BIND)
            {
                F_SetBind(true); ;
            }
            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// 刷新格子
        /// </summary>
        /// <param name="p_Id"></param>
        /// <param name="p_Num"></param>
        /// <param name="p_Bind"></param>
        public void F_RefreshItem(int p_Id, long p_Num, int p_Bind)
        {
            F_Refresh(p_Id);
            F_SetNum(p_Num);
            int result = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(p_Id).q_quality_lv;
            if (result > 1)
            {
                m_sp_effectBg.spriteName = UtilItem.F_GetItemQualitySprName(result);
                m_sp_effectBg.gameObject.SetActive(true);
            }
            else
            {
                m_sp_effectBg.gameObject.SetActive(false);
            }
            if (p_Bind == (int)EM_ISBIND.BIND)
            {
                F_SetBind(true); ;
            }
            this.gameObject.SetActive(true);
        }
        /// <summary>
        /// A click shows the item tips from the base icon.
        /// </summary>
        protected override void OnClick()
        {
            base.F_ShowTips();

        }

        /// <summary>
        /// Toggled by CollectFuGetItem so that reward icons show their effect.
        /// </summary>
        public void F_SetTexiao(bool isShow)
        {
            m_Texiao.active = isShow;
        }
    }
}
