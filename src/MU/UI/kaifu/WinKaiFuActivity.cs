/*
 * Hosts the kaifu activity tabs and remembers which page is showing, so its tip button can open
 * WinKaiFuTip with that page's description. Each page panel sets the page through F_SetCurPage
 * when it is enabled. ParseLvRank is a static helper that reads a rank range from a config string.
 */
using Core.Panel;
using MU.Common;
using MU.Define;
using MU.UI.Common;
using UnityEngine;
using Log = global::Debuger;

namespace MU.UI.kaifu
{
    public class WinKaiFuActivity : BaseWindow
    {
        [SerializeField] private TabPanelGrid m_TabBtnList;
        /// <summary>
        /// Holds the last page reported by an enabled panel, or the enum's default value until one
        /// reports.
        /// </summary>
        private EM_KaiFuPage m_CurPage;

        protected override void Start()
        {
            base.Start();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinKaiFuActivity;
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the top-window effect and never blocks opening.
            ShowTopWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            this.m_TabBtnList.F_SetStartToShowTab(pTabIndex, m_TabValue);
        }


        public void F_SetCurPage(EM_KaiFuPage page)
        {
            this.m_CurPage = page;
        }

        public void OnClickTipBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinKaiFuTip, false, v =>
            {
                WinKaiFuTip _win = v as WinKaiFuTip;
                if (null != _win)
                {
                    _win.F_SetDesc(m_CurPage);
                }
            });
        }

        /// <summary>
        /// Reads the text before the first '|' as "min-max" or "min&amp;max": "1-3|x" gives (1,3)
        /// and "4&amp;10" gives (4,10). A single number, null or an empty string gives (0,0).
        /// Non-numeric parts make int.Parse throw.
        /// </summary>
        public static Vector2 ParseLvRank(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                string[] ls = s.Split('|');
                var txt = ls[0];
                var rank = txt.Split('-');
                if (rank.Length > 1)
                {
                    int minRank = int.Parse(rank[0]);
                    int maxRank = int.Parse(rank[1]);
                    return new Vector2(minRank, maxRank);
                }
                else
                {
                    rank = txt.Split('&');
                    if (rank.Length > 1)
                    {
                        int minRank = int.Parse(rank[0]);
                        int maxRank = int.Parse(rank[1]);
                        return new Vector2(minRank, maxRank);
                    }
                }
            }
            return Vector2.zero;
        }
    }
}
