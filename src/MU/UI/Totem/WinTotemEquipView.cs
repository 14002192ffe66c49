/*
 * Second-level window that hosts a PanelTotemEquip and passes data loading and slot-based
 * highlighting on to it. Opening it plays the second-level window effect.
 */
using UnityEngine;
using MU.Bag;
using Core.Panel;
using MU.Common;
using Core.MVC;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Tool;
namespace MU.UI.Totem
{
    public class WinTotemEquipView : BaseWindow
    {
        [SerializeField]
        private PanelTotemEquip m_TotemEquipView = null;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTotemEquipView;
        }
        
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void OnClickClose()
        {
            OnClickCloseBtn();
        }

        public void F_InitData()
        {
            // The window holds no data of its own; loading is left entirely to the panel.
            m_TotemEquipView.F_InitData();
        }

        public void F_HightLightCanWearEquip(int iPos)
        {
            // iPos is a slot position, as sent by TotemClickSlot from its m_Pos.
            m_TotemEquipView.F_HightLightCanWearEquip(iPos);
        }
    }
}
