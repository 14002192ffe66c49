/*
 * Fills one reward entry from a config string. It parses the reward items and adds an icon for
 * each through the base class's CreateItem. It also sets the title and, once the activity's end
 * time has passed on the server clock, shows the claimable, claimed or not-reached mark. Two
 * string shapes are read: a "welfare_" list of items only, or "condition|items" where the
 * condition is a rank range or a value threshold. The reward type picked here stays in the base
 * class, where the refresh handler and the claim request read it.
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
    public class KaiFuHorseItemView : KaiFuItemViewBase
    {
        /// <summary>
        /// Icons are appended to the grid and marks are only switched on here, so a second call on
        /// the same view adds to what is already shown. An empty or null txt returns before
        /// anything changes. data is read only on the "condition|items" path and must be non-null
        /// there.
        /// </summary>
        public void F_Refresh(string txt, ResActivityAwardPanelMessage data)
        {
            if (string.IsNullOrEmpty(txt)) return;
            // The marker may sit anywhere in the string, and Replace strips every occurrence of
            // it.
            if (txt.IndexOf("welfare_") > -1)
            {
                string tmpTxt = txt.Replace("welfare_", string.Empty);
                // Example: "welfare_1001_5;1002_1_0_3" becomes "1001_5;1002_1_0_3", giving the
                // entries "1001_5" and "1002_1_0_3".
                string[] items = tmpTxt.Split(new char[] { ';' });
                for (int i = 0; i < items.Length; i++)
                {
                    string[] contents = items[i].Split(new char[] { '_' });
                    // A fourth field is a job filter checked against the player's current job, and
                    // entries for other jobs are skipped. Entries with three fields or fewer are
                    // shown to every job.
                    if (contents.Length > 3)
                    {
                        string job = contents[3];
                        if (!UtilJob.F_JudgeCurJobProfession(job, BattleMgr.GetInstance().V_UserModel.V_Job))
                        {
                            continue;
                        }
                    }
                    // Field 0 is the item model id and field 1 the count. int.Parse throws on
                    // non-numeric text, and a one-field entry is ignored.
                    if (contents.Length > 1)
                    {
                        int modleId = int.Parse(contents[0]);
                        int itemNum = int.Parse(contents[1]);
                        CreateItem(modleId, itemNum);
                    }
                }
                m_Grid.Reposition();
                m_TitleLabel.text = Localization.Get("design_kaifu_welfare_3");
            }
            else
            {
                // Example: "1-3|1001_5;1002_2" splits into the condition "1-3" and the item list
                // "1001_5;1002_2". Text with no '|' shows nothing at all.
                string[] cont = txt.Split(new char[] { '|' });
                if (cont.Length > 1)
                {
                    string[] rankCon = cont[0].Split(new char[] { '-' });
                    string[] awardCon = cont[1].Split(new char[] { ';' });
                    if (rankCon.Length > 0)
                    {
                        // A '-' marks a rank range: "1-3" gives minRank 1 and maxRank 3, and any
                        // part after a second '-' is ignored.
                        if (rankCon.Length > 1)
                        {
                            m_RewardType = EM_KaiFuRewardType.Rank;
                            int minRank = int.Parse(rankCon[0]);
                            int maxRank = int.Parse(rankCon[1]);
                            // A single rank such as "2-2" is titled with 2, while a real range is
                            // titled with its raw text, "1-3".
                            if (minRank == maxRank)
                            {
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_Horse_Tip1"), minRank);
                            }
                            else
                            {
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_Horse_Tip1"), cont[0]);
                            }
                            // Marks are set only once endTimestamp is at or before the server
                            // time. Before that, only the icons and the title show.
                            if (data.endTimestamp <= BattleMgr.V_ServerTime)
                            {
                                // Award status 1 means claimable and 2 means already claimed; any
                                // other status, or a rank outside the range, shows not reached.
                                // Example: myRank 2 with "1-3" and rankAward 1 calls
                                // SetCanGet(true).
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
                            // Without '-', the condition is checked against myRankValue, either as
                            // an inclusive "min&max" range titled with min, or as a bare minimum:
                            // "500" is met at 500 or more.
                            m_RewardType = EM_KaiFuRewardType.Normal;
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
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_Horse_Tip2"), minValue);
                            }
                            else
                            {
                                int value = int.Parse(cont[0]);
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_Horse_Tip2"), value);
                                if(data.myRankValue >= value)
                                {
                                    rankCondition = true;
                                }
                            }
                            // Uses the same status mapping as the rank branch, but reads
                            // normalAward.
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
                    // Award entries use the same field layout and job filter as the welfare list.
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
                            int itemNum = int.Parse(contents[1]);
                            CreateItem(modleId, itemNum);
                        }
                    }
                    m_Grid.Reposition();
                }
            }
        }
    }
}
