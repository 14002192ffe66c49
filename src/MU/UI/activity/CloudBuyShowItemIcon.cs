/*
 * An item icon that can be darkened by tinting its sprite black and restored with a white tint.
 */
using MU.Define;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
    /// <summary>
    /// 云购显示图标
    /// </summary>
    public class CloudBuyShowItemIcon : ItemIconBase
    {
        /// <summary>
        /// 设置成灰色
        /// </summary>
        /// <param name="gray"></param>
        public void F_SetGray(bool gray)
        {
            if (gray)
            {
                // The black tint darkens the sprite to black rather than gray, while white leaves
                // its colors as drawn.
                m_Icon.color = Color.black;
            }
            else
            {
                m_Icon.color = Color.white; 
            }
        }
    }
}
