/*
 * Fills one attribute row in one of two layouts: a max-grade layout with a single value, or a
 * normal layout with the current and next values. Each setter activates its own layout and hides
 * the other. Both setters follow the same rules. An attrType of -1 replaces the per-attribute
 * localized name with one fixed key, and an attrType of 1 treats the value strings as hundredths
 * of a percent.
 */
namespace MU.UI.Ring
{
    using Core.Asset;
    using Core.Panel;
    using Core.Sound;
    using MU;
    using MU.Common;
    using MU.Data;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Define;
    using MU.Manager;
    using MU.Property;
    using MU.UI;
    using MU.UI.Base;
    using MU.UI.Tip;
    using Pathfinding;
    using UnityEngine;

    public class DragonAttrItem : MonoBehaviour
    {
        [SerializeField]
        private GameObject m_NormalAttrGO;
        [SerializeField]
        private UILabel m_NormalAttrName;
        [SerializeField]
        private UILabel m_NormalCurrValue;
        [SerializeField]
        private UILabel m_NormalNextValue;
        [SerializeField]
        private GameObject m_MaxAttrGO;
        [SerializeField]
        private UILabel m_MaxAttrName;
        [SerializeField]
        private UILabel m_MaxValue;

        public void F_SetMaxAttr(int attrId, string attrVal, int attrType)
        {
            this.m_MaxAttrGO.SetActive(true);
            this.m_NormalAttrGO.SetActive(false);
            this.m_MaxAttrName.text = (attrType != -1) ? Localization.Get(string.Format("design_dragon_grade_attr_{0}", attrId)) : Localization.Get("design_eragon_desc12");
            // For type 1 the string is parsed and divided by 100, so "1234" becomes 12.34 and
            // shows as "12.3%"; a non-numeric string makes float.Parse throw.
            this.m_MaxValue.text = (attrType != 1) ? attrVal : string.Format("{0:#0.0}%", float.Parse(attrVal) / 100f);
        }

        public void F_SetNormalAttr(int attrId, string currVal, string nextVal, int attrType)
        {
            this.m_MaxAttrGO.SetActive(false);
            this.m_NormalAttrGO.SetActive(true);
            // Applies the same name and type-1 percent rules as F_SetMaxAttr, to both the current
            // and the next value.
            this.m_NormalAttrName.text = (attrType != -1) ? Localization.Get(string.Format("design_dragon_grade_attr_{0}", attrId)) : Localization.Get("design_eragon_desc12");
            this.m_NormalCurrValue.text = (attrType != 1) ? currVal : string.Format("{0:#0.0}%", float.Parse(currVal) / 100f);
            this.m_NormalNextValue.text = (attrType != 1) ? nextVal : string.Format("{0:#0.0}%", float.Parse(nextVal) / 100f);
        }
    }
}
