/*
 * Sets a rune section title. A dungeonId of -1 shows the default-unlock text. Any other id shows
 * the dungeon's name in a localized format, with a fixed tint when the player's elite max layer is
 * below the given layer.
 */
using UnityEngine;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.rune
{
    public class AllRunesTitleItemView:BaseMonoBehaviour 
    {
        [SerializeField]
        UILabel m_NameLabel;

        public void F_Refresh(int dungeonId, int layer)
        {
            if (dungeonId == -1)
            {
                m_NameLabel.text = Localization.Get("rune_DefaultUnlock");
            }
            else
            {
                CDungeonBase info = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(dungeonId);
                // When no dungeon config matches the id, the label keeps whatever text it had
                // before.
                if (info != null)
                {
                    m_NameLabel.text = string.Format(Localization.Get("rune_Title_1"), info.q_name);
                }

                if (DungeonMgr.GetInstance().V_Model.V_EliteMaxLayer < layer)
                {
                    m_NameLabel.color = new Color32(0xc6, 0xa9, 0x7d, 0xFF);
                }
            }
        }
    }
}
