/*
 * Builds one reward entry of the recharge list from a config string. It creates item icons through
 * the base class, sets a title from the "kaifu_Recharge_" keys or the welfare key, and, once the
 * activity end time has passed, shows one status mark from the player's data. "welfare_" strings
 * carry items only. Other strings are "condition|items", where the condition is a rank range or a
 * threshold on myRankValue. The reward type decided here is kept in the base class for its refresh
 * handler and the claim request.
 */
using UnityEngine;
using MU.Define;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Data.Net;
using MU.Common;
using MU.Data.Config;

namespace MU.UI.kaifu
{
    public class KaiFuRechargeItemView : KaiFuItemViewBase
    {
        /// <summary>
        /// An empty or null txt is ignored. Icons accumulate and marks are only ever switched on,
        /// so the view should be refreshed once; data must be non-null for condition strings.
        /// </summary>
        public void F_Refresh(string txt, ResActivityAwardPanelMessage data)
        {
            if (string.IsNullOrEmpty(txt)) return;
            // Any occurrence of the marker selects this path, and all occurrences are removed
            // before splitting.
            if (txt.IndexOf("welfare_") > -1)
            {
                string tmpTxt = txt.Replace("welfare_", string.Empty);
                // Example: "welfare_2001_1;2002_3_0_2" gives "2001_1", which is shown to all jobs,
                // and "2002_3_0_2", whose job field is "2".
                string[] items = tmpTxt.Split(new char[] { ';' });
                for (int i = 0; i < items.Length; i++)
                {
                    string[] contents = items[i].Split(new char[] { '_' });
                    // Field 3, when present, is compared with the player's job, and non-matching
                    // entries are skipped.
                    if (contents.Length > 3)
                    {
                        string job = contents[3];
                        if (!UtilJob.F_JudgeCurJobProfession(job, BattleMgr.GetInstance().V_UserModel.V_Job))
                        {
                            continue;
                        }
                    }
                    // Field 0 is the model id and field 1 the count; a missing count skips the
                    // entry, and bad numbers make int.Parse throw.
                    if (contents.Length > 1)
                    {
                        int modleId = int.Parse(contents[0]);
                        int num = int.Parse(contents[1]);
                        CreateItem(modleId, num);
                    }
                }
                m_Grid.Reposition();
                m_TitleLabel.text = Localization.Get("design_kaifu_welfare_4");
            }
            else
            {
                // Example: "1-1|2001_1" has the condition "1-1" and one award; without '|' the
                // method draws nothing.
                string[] cont = txt.Split(new char[] { '|' });
                if (cont.Length > 1)
                {
                    string[] rankCon = cont[0].Split(new char[] { '-' });
                    string[] awardCon = cont[1].Split(new char[] { ';' });
                    // Split yields at least one element, so this check passes for any condition
                    // text.
                    if (rankCon.Length > 0)
                    {
                        // A '-' selects rank mode: "1-1" titles with 1, and "2-5" titles with the
                        // raw "2-5".
                        if (rankCon.Length > 1)
                        {
                            m_RewardType = EM_KaiFuRewardType.Rank;
                            int minRank = int.Parse(rankCon[0]);
                            int maxRank = int.Parse(rankCon[1]);
                            if (minRank == maxRank)
                            {
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_Recharge_Tip1"), minRank);
                            }
                            else
                            {
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_Recharge_Tip1"), cont[0]);
                            }
                            // Until endTimestamp has passed on the server clock, no status mark is
                            // shown.
                            if (data.endTimestamp <= BattleMgr.V_ServerTime)
                            {
                                // A rank inside [minRank, maxRank] uses rankAward: 1 is claimable,
                                // 2 is claimed, and anything else is not reached. A rank outside
                                // the range is not reached too.
                                if (data.myRank >= minRank && data.myRank <= maxRank)
                                {
                                    if (data.rankAward == 1)
                                    {
                                        SetCanGet(true);
                                    }
                                    else if (data.rankAward == 2)
                                    {
                                        m_HasGetMark.SetActive(true);
                                    }
                                    else
                                    {
                                        m_NotReachMark.SetActive(true);
                                    }
                                }
                                else
                                {
                                    m_NotReachMark.SetActive(true);
                                }
                            }
                        }
                        else
                        {
                            m_RewardType = EM_KaiFuRewardType.Normal;
                            // Value mode: "min&max" is an inclusive range titled with min, and a
                            // bare number is a minimum.
                            rankCon = cont[0].Split(new char[] { '&' });
                            bool rankCondition = false;
                            if (rankCon.Length > 1)
                            {
                                int minValue = int.Parse(rankCon[0]);
                                int maxValue = int.Parse(rankCon[1]);
                                if (data.myRankValue >= minValue && data.myRankValue <= maxValue)
                                {
                                    rankCondition = true;
                                }
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_Recharge_Tip2"), minValue);
                            }
                            else
                            {
                                // Example: "600" is met when myRankValue is 600 or more, and the
                                // title then uses the raw text "600".
                                int value = int.Parse(cont[0]);
                                if (data.myRankValue >= value)
                                {
                                    rankCondition = true;
                                }
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_Recharge_Tip2"), cont[0]);
                            }
                            // Status comes from normalAward here, with the same 1/2/other mapping.
                            if (data.endTimestamp <= BattleMgr.V_ServerTime)
                            {
                                if (rankCondition)
                                {
                                    if (data.normalAward == 1)
                                    {
                                        SetCanGet(true);
                                    }
                                    else if (data.normalAward == 2)
                                    {
                                        m_HasGetMark.SetActive(true);
                                    }
                                    else
                                    {
                                        m_NotReachMark.SetActive(true);
                                    }
                                }
                                else
                                {
                                    m_NotReachMark.SetActive(true);
                                }
                            }
                        }
                    }
                    // Awards share the welfare item format and its job filter.
                    for (int i = 0; i < awardCon.Length; i++)
                    {
                        string[] contents = awardCon[i].Split(new char[] { '_' });
                        if (contents.Length > 3)
                        {
                            string job = contents[3];
                            if (!UtilJob.F_JudgeCurJobProfession(job, BattleMgr.GetInstance().V_UserModel.V_Job))
                            {
                                continue;
                            }
                        }
                        if (contents.Length > 1)
                        {
                            int modleId = int.Parse(contents[0]);
                            int num = int.Parse(contents[1]);
                            CreateItem(modleId, num);
                        }
                    }
                    m_Grid.Reposition();
                }
            }
        }
    }
}
