/*
 * Item icon for horse unlock materials. When a config is set, its tip wraps that config in a bag
 * item and opens with the WaysForAchieving tip type.
 */
using MU.Define;
using MU.Property;
using MU.UI.Base;
using MU.Manager;
using MU.Tool;
using UnityEngine;

namespace MU.UI.Horse
{


    public class HorseUnlockItem : ItemIconBase
    {

        public override void F_ShowTips()
        {
            if (m_Cfg != null)
            {
                var item = new CPackItem(m_Cfg);
                UtilTip.F_ShowTip(item, new object[] { EM_ItemTipType.WaysForAchieving });
            }
        }

    }
}
