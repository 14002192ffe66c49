/*
 * Fills one suit-attribute row: the attribute name and bonus come from a UtilItem.V_SuitTxts
 * entry, with an optional piece count, and all three labels are tinted green when active or tan
 * otherwise.
 */
using UnityEngine;
using MU.Common;

namespace MU.UI.EquipMake
{
    public class SuitAttrItemView : BaseMonoBehaviour
    {
        [SerializeField]
        UILabel m_NumLabel;
        [SerializeField]
        UILabel m_AttrLabel;
        [SerializeField]
        UILabel m_AddLabel;

        Color32 m_ActiveColor = new Color32(0, 255, 0, 255);
        Color32 m_DisactiveColor = new Color32(197, 167, 110, 255);

        public void F_Refresh(int attrIdx, int val, bool isActive = false, int num = 0)
        {
            // If attrIdx has no entry, the name and bonus labels keep their previous text, but the
            // count and colours are still updated.
            if (UtilItem.V_SuitTxts.ContainsKey(attrIdx))
            {
                var vs = UtilItem.V_SuitTxts[attrIdx];

                var attrStr = vs[0];
                var showTye = vs[1];
                var valStr = string.Empty;
                // Show type "1" is a percentage: the integer division drops the last digit, so
                // 1234 becomes 123, then 12.3, shown as "+12.3%".
                if (showTye == "1")
                {
                    val = val / 10;
                    var val1 = val / 10f;
                    valStr = string.Format("{0:#0.0}", val1) + "%";
                }
                else
                {
                    valStr = val.ToString();
                }
                m_AttrLabel.text = attrStr;
                m_AddLabel.text = string.Format("+{0}", valStr);
            }

            // Zero or a negative count hides the count label.
            if (num > 0)
            {
                m_NumLabel.text = string.Format(Localization.Get("suit_Count"), num);
                m_NumLabel.gameObject.SetActive(true);
            }
            else
            {
                m_NumLabel.gameObject.SetActive(false);
            }

            if (!isActive)
            {
                m_NumLabel.color = m_DisactiveColor;
                m_AttrLabel.color = m_DisactiveColor;
                m_AddLabel.color = m_DisactiveColor;
            }
            else
            {
                m_NumLabel.color = m_ActiveColor;
                m_AttrLabel.color = m_ActiveColor;
                m_AddLabel.color = m_ActiveColor;
            }
        }
    }
}
