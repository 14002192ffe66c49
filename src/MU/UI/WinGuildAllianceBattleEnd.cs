/*
 * Shows the result of a guild alliance battle. F_SetData writes the experience gained and passes
 * the victory flag and rank list to F_RefreshResult. That method sets the win or loss sprite and
 * clones the hidden template row once for each rank entry, stacking the copies downward. Closing
 * the window also sends a request to exit the cross-server guild war dungeon.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Data.Net;
using MU.Data;
using MU.Scence;
using MU.Scence.Battle;
using MU.Common;

namespace MU.UI
{
    class WinGuildAllianceBattleEnd : BaseWindow
    {
        #region 变量字段

        [SerializeField]
        private UISprite m_SpResult;
        [SerializeField]
        private GameObject m_GoCellRanking;
        [SerializeField]
        private UILabel m_myScoreL;
        [SerializeField]
        private UILabel m_myExpL;
        /// <summary>
        /// Vertical spacing in pixels between cloned ranking rows.
        /// </summary>
        private int m_RankingHeight = 40;
        #endregion

        protected override void Start()
        {
            base.Start();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildAllianceBattleEnd;
        }

        public void F_SetData(ResGuildWarFinalRankInfo vo)
        {
            if (vo != null)
            {
                // The NGUI color tags "[00ff00]" and "[-]" wrap the number, so it shows in green
                // with a leading plus.
                m_myExpL.text = "[00ff00]+" + Util.F_Num2String(vo.addExp) + "[-]";
                F_RefreshResult(vo.victory, vo.ranks);
            }
        }

        public void F_RefreshResult(int pVictory,List<GuildWarRank> pResultBeans)
        {
            // A victory value other than 1 or 0 leaves the sprite as it is in the prefab.
            switch (pVictory)
            {
                case 1:
                    m_SpResult.spriteName = "zhanmengyaosai_0013";   // 胜利
                    break;
                case 0:
                    m_SpResult.spriteName = "zhanmengyaosai_0011";   // 失败
                    break;
                default:
                    break;

            }
            for (int i = 0; i < pResultBeans.Count; i++)
            {
                // The template row provides the layout, and each copy is placed under the
                // template's parent.
                GameObject goRankingChild = GameObject.Instantiate(m_GoCellRanking);
                if (goRankingChild != null)
                {
                    goRankingChild.transform.parent = m_GoCellRanking.transform.parent;
                    goRankingChild.SetActive(true);
                    goRankingChild.transform.localScale = Vector3.one;
                    // Row i sits at y = -40 * i. For example, the fourth row (i = 3) sits at -120.
                    goRankingChild.transform.localPosition = new Vector3(0f, -m_RankingHeight * i, 0f);
                    UILabel lblRank = goRankingChild.transform.FindChild("LblRank").GetComponent<UILabel>();
                    UISprite spRank = goRankingChild.transform.FindChild("SpRank").GetComponent<UISprite>();
                    // Ranks 1 to 3 use a medal sprite named "zhanmengyaosai_00" followed by 17 +
                    // rank. Rank 1 gives "zhanmengyaosai_0018" and rank 3 gives
                    // "zhanmengyaosai_0020". Higher ranks show as plain text.
                    if (pResultBeans[i].rank > 3)
                    {
                        if (lblRank != null && spRank != null)
                        {
                            spRank.gameObject.SetActive(false);
                            lblRank.gameObject.SetActive(true);
                            lblRank.text = pResultBeans[i].rank + "";
                        }
                    }
                    else
                    {
                        if (lblRank != null && spRank != null)
                        {
                            spRank.gameObject.SetActive(true);
                            lblRank.gameObject.SetActive(false);
                            spRank.spriteName = string.Format("zhanmengyaosai_00{0}", 17 + pResultBeans[i].rank);
                        }
                    }

                    UISprite spBG = goRankingChild.transform.FindChild("BG").GetComponent<UISprite>();
                    if (spBG != null)
                    {
                        // A defendOrAssault value of 1 picks one background and every other value
                        // picks the other.
                        spBG.spriteName = pResultBeans[i].defendOrAssault == 1 ? "zhanmengyaosai_0015" : "zhanmengyaosai_0016";
                    }
                    UILabel lblName = goRankingChild.transform.FindChild("LblName").GetComponent<UILabel>();
                    if (lblName != null)
                    {
                        // The local player's own row is drawn in green and every other row in
                        // gold.
                        lblName.color = pResultBeans[i].playerId == BattleMgr.GetInstance().V_UserModel.V_ID ? new Color32(30, 255, 0, 255) : new Color32(226, 190, 110, 255);
                        lblName.text = Util.F_GetPlayerRealName(pResultBeans[i].name);
                    }
                    UILabel lblKill = goRankingChild.transform.FindChild("LblKill").GetComponent<UILabel>();
                    if (lblKill != null)
                    {
                        lblKill.text = pResultBeans[i].count + "";
                    }
                    UILabel lblMaxKill = goRankingChild.transform.FindChild("LblMaxKill").GetComponent<UILabel>();
                    if (lblMaxKill != null)
                    {
                        lblMaxKill.text = pResultBeans[i].mcount + "";
                    }
                    UILabel lblScore = goRankingChild.transform.FindChild("LblAward").GetComponent<UILabel>();
                    if (lblScore != null)
                    {
                        // Shows the base contribution followed by the rank contribution in green
                        // parentheses.
                        lblScore.text = pResultBeans[i].baseContribution + "[00ff00](" + pResultBeans[i].rankContribution + ")[-]";
                    }

                }
            }
        }

        /// <summary>
        /// Sends the dungeon exit request before the base close runs, so closing this window also
        /// leaves the dungeon.
        /// </summary>
        protected override void OnClickCloseBtn()
        {
            CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildWarDungeonExit();
            base.OnClickCloseBtn();
        }




    }
}
