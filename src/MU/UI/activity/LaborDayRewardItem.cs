/*
 * Extends the item icon with a toggleable effect object and a refresh that also sets the count, a
 * quality background and a bind mark.
 */
using UnityEngine;
using MU.UI.Base;

namespace MU.UI.activity
{
    /// <summary>
    /// 劳动节全名狂欢道具
    /// </summary>
    public class LaborDayRewardItem : ItemIconBase
    {
        [SerializeField]
        private GameObject m_objEffect;

        /// <summary>
        /// 设置当前特效的显示状态
        /// </summary>
        public void F_SetEffectShow(bool isshow)
        {
            if (m_objEffect != null)
            {
                m_objEffect.SetActive(isshow);
            }
        }
        /// <summary>
        /// 素材刷新道具
        /// </summary>
        public void F_Refresh(int p_Id, long p_Num, int p_Bind)
        {
            base.F_Refresh(p_Id);
            F_SetNum(p_Num);
            int qualityType = Manager.DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(p_Id).q_quality_lv;
            // Item quality above 1 shows the quality sprite behind the icon, and quality 1 or
            // lower hides it.
            if (qualityType > 1)
            {
                m_EffectBgSpr.spriteName = MU.Common.UtilItem.F_GetItemQualitySprName(qualityType);
                m_EffectBgSpr.gameObject.SetActive(true);
            }
            else
            {
                m_EffectBgSpr.gameObject.SetActive(false);
            }
            // Only a value of 1 sets the bind mark. Other values leave whatever bind state the
            // icon already had.
            if (p_Bind == 1)
            {
                F_SetBind(true);
            }
            this.gameObject.SetActive(true);
        }
    }
}
