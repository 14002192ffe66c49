/*
 * Represents one totem equipment slot, identified by the serialized m_Pos. F_Refresh shows either
 * the equipped item through a TotemBagItem in its non-strength mode, or a placeholder whose label
 * names the quality this slot accepts for the current totem. Clicking the placeholder asks the
 * open WinTotemEquipView to highlight gear for this slot.
 */
using UnityEngine;
using MU.Scence.Battle;
using Core.Panel;
using MU.Common;
using Core.MVC;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Data.Config;
namespace MU.UI.Totem
{
    public class TotemClickSlot : MonoBehaviour
    {
        [SerializeField]
        private TotemBagItem m_EquipItem = null;

        [SerializeField]
        private GameObject m_NotEquipObj = null;

        [SerializeField]
        private UILabel m_NotEquipLabel = null;

        [SerializeField]
        private UISprite m_NotEquipQuality = null;

        [SerializeField]
        private int m_Pos = 0;

        public void F_Refresh(CEquipItem cItem = null)
        {
            if (cItem != null)
            {
                m_NotEquipObj.SetActive(false);
                m_EquipItem.gameObject.SetActive(true);
                m_EquipItem.F_SetData(cItem, false);
            }
            else
            {
                m_EquipItem.gameObject.SetActive(false);
                m_NotEquipObj.SetActive(true);
                if (m_NotEquipLabel != null)
                {
                    int _totemId = TotemMgr.GetInstance().V_Model.V_TotemID;
                    // A result of -1 means the slot has no quality rule; the label then gets an
                    // empty quality string and the plain "{0}" colour format.
                    int _q_quality = TotemMgr.GetInstance().V_Model.GetPosCanEquipQuality(_totemId, m_Pos);
                    // The format key is built from the slot position, so a localized string must
                    // exist for each m_Pos value in use.
                    string _lblTextFormat = Localization.Get(string.Format("design_totem_equipshow_tip{0}", m_Pos));

                    string _qualityColorFormat = "{0}";
                    string _qualityStr = string.Empty;
                    if(_q_quality != -1)
                    {
                        _qualityStr = TotemMgr.GetInstance().V_Model.GetQualityStr(_q_quality);
                        _qualityColorFormat = Util.GetColorStr(_q_quality);
                    }

                    // The inner Format puts the quality name into the slot text, and the outer one
                    // wraps the result in the colour format from Util.GetColorStr.
                    m_NotEquipLabel.text = string.Format(_qualityColorFormat, string.Format(_lblTextFormat, _qualityStr));
                }
            }
        }

        public void F_ClickNotEquip()
        {
            BaseWindow bagEquipView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTotemEquipView);
            if (bagEquipView != null)
            {
                WinTotemEquipView win = bagEquipView as WinTotemEquipView;
                win.F_HightLightCanWearEquip(m_Pos);                
            }
        }

        public int F_GetPos()
        {
            return m_Pos;
        }
    }
}
