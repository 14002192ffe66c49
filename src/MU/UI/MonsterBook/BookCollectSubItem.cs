/*
 * Shows one map's entry in the monster book collection list: the map's name and how many of its
 * cards are collected. F_InitCollectItem stores the map id and fills both labels. Clicking the
 * item opens the collection window and passes it that stored id. F_InitCollectItem must therefore
 * run before any click.
 */
using UnityEngine;

using MU.Data.Config;
using MU.Manager;
using Core.Panel;
using MU.Scence.Battle;
using MU.Define;

namespace MU.UI.MonsterBook
{
    public class BookCollectSubItem : BaseMonoBehaviour
    {
        [SerializeField]
        UILabel m_lblMapName;

        [SerializeField]
        UILabel m_lblProperty;

        [SerializeField]
        UISprite m_bg;

        [SerializeField]
        public UIButton m_btn;

        /// <summary>
        /// Written by F_InitCollectItem and read later by the click callback. It stays 0 until
        /// initialised.
        /// </summary>
        int m_mapId;

        void Start()
        {
            EventDelegate.Add(m_btn.onClick, OnClickItem);
        }

        void OnClickItem()
        {
            // The lambda runs when the window is ready. It reads m_mapId at that time, so it uses
            // the latest map id.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinMonsterBookCollect, false,
                (v) =>
                {
                    var win = (WinMonsterBookCollect)v;
                    win.F_InitInfo(m_mapId);
                }, true, false, false);
        }

        public void F_InitCollectItem(int mapId, int totalCount, int hasCount)
        {
            m_mapId = mapId;
            CBooksMap mapConfig = DBMgr.GetInstance().V_BookConfigDB.GetBooksMapConfig(mapId);
            m_lblMapName.text = string.Format(Localization.Get("design_monsterbook_collectSubItem_mapName"), mapConfig.q_map_name);
            // Shows progress as owned over total, e.g. hasCount 3 and totalCount 10 show "3/10".
            m_lblProperty.text = hasCount + "/" + totalCount;
        }
    }
}
