using PELRETIX.Define;
using PELRETIX.Property;
using PELRETIX.UI.Base;
using PELRETIX.UI.ItemTip;
using PELRETIX.Manager;
using PELRETIX.Tool;
using UnityEngine;

namespace PELRETIX.UI.Horse
{


    public class HorseUnlockItem : ItemIconBase
    {

        /// <summary>
        /// Shows the item tip with the ways to get it, and does nothing while no config is bound.
        /// </summary>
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
