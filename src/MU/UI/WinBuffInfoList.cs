/*
 * Fills a grid from a player's icon-bearing buffs. F_InitListModel first removes the rows from any
 * earlier call. It keeps the hidden template, then clones one row per buff and lays the grid out
 * again.
 */
using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Entity;
using MU.Property;
using MU.Tool;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// Pop-up list of a fighter's buffs (the cross-server fight shows one for each side): one line
    /// per buff that has an icon, with the icon, the name and stacks, and the description filled
    /// with the buff's values.
    /// </summary>
    public class WinBuffInfoList : BaseWindow
    {
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemTemplate;

        private Player m_Player;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinBuffListInfo;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public Player V_Player
        {
            get { return m_Player; }
        }

        public void F_InitListModel(Player pPlayer)
        {
            m_Player = pPlayer;
            Transform parent = m_Grid.transform;
            // Walks backwards while destroying, skipping the template so it can be cloned again.
            for (int i = parent.childCount - 1; i >= 0; i--)
            {
                GameObject child = parent.GetChild(i).gameObject;
                if (child != m_ItemTemplate)
                {
                    Destroy(child);
                }
            }
            m_ItemTemplate.SetActive(false);
            // A null player leaves the grid empty, with only the hidden template.
            if (pPlayer == null)
            {
                return;
            }
            List<CBuffItem> buffs = new List<CBuffItem>();
            pPlayer.F_GetCanShowIconBuff(buffs);
            for (int i = 0; i < buffs.Count; i++)
            {
                CBuffItem buff = buffs[i];
                GameObject item = NGUITools.AddChild(m_Grid.gameObject, m_ItemTemplate);
                item.name = "buff" + i;
                item.SetActive(true);
                UISprite icon = item.GetComponentInChildren<UISprite>(true);
                if (icon != null)
                {
                    AtlasHelper.GetInstance().F_ChangeImageAtlas(icon, PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BuffIcon, buff.V_IconName), false);
                }
                UILabel label = item.GetComponentInChildren<UILabel>(true);
                if (label != null && buff.V_BuffInfo != null)
                {
                    string name = buff.V_BuffInfo.q_buff_name;
                    // Shows the stack count only when stacked, e.g. " x3" for three stacks.
                    if (buff.V_OverLay > 1)
                    {
                        name += " x" + buff.V_OverLay;
                    }
                    // The config text takes the value, percent and second value as {0}, {1} and
                    // {2}, and its literal backslash-n sequences become real line breaks.
                    string desc = string.Format(buff.V_BuffInfo.q_buff_describe, buff.V_Value, buff.V_Percent, buff.V_Value2).Replace(@"\n", "\n");
                    label.text = name + "\n" + desc;
                }
            }
            m_Grid.Reposition();
        }
    }
}
