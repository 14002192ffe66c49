/*
 * Turns one config string into a reward entry for the level-reward list. It creates item icons
 * through the base class, writes the title from the "kaifu_LvReward_" keys or the welfare key,
 * and, after the activity end time, switches on one status mark. A "welfare_" string lists items
 * only. Any other string is "condition|items", where the condition is either a rank range ("a-b")
 * or a value test on myRankValue ("min&max" or a bare minimum). The chosen reward type is stored
 * in the base class for later status refreshes and the claim request.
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
    public class KaiFuItemView : KaiFuItemViewBase
    {
        /// <summary>
        /// Null or empty txt changes nothing. Each call adds icons and turns on marks without
        /// removing earlier ones, so one call per view is expected. data is dereferenced only on
        /// the condition path.
        /// </summary>
        public void F_Refresh(string txt, ResActivityAwardPanelMessage data)
        {
            if (string.IsNullOrEmpty(txt)) return;
            // IndexOf finds the marker anywhere, not only at the start, and Replace then removes
            // all copies of it.
            if (txt.IndexOf("welfare_") > -1)
            {
                string tmpTxt = txt.Replace("welfare_", string.Empty);
                // Items are separated by ';' and their fields by '_'. For example "1001_5" yields
                // model id 1001 with count 5.
                string[] items = tmpTxt.Split(new char[] { ';' });
                for (int i = 0; i < items.Length; i++)
                {
                    string[] contents = items[i].Split(new char[] { '_' });
                    // With four or more fields, field 3 names a job; the entry is dropped when it
                    // does not match the player's job.
                    if (contents.Length > 3)
                    {
                        string job = contents[3];
                        if (!UtilJob.F_JudgeCurJobProfession(job, BattleMgr.GetInstance().V_UserModel.V_Job))
                        {
                            continue;
                        }
                    }
                    // An entry needs at least two fields, and a non-numeric id or count makes
                    // int.Parse throw.
                    if (contents.Length > 1)
                    {
                        int modleId = int.Parse(contents[0]);
                        int itemCount = int.Parse(contents[1]);
                        CreateItem(modleId, itemCount);
                    }
                }
                m_Grid.Reposition();
                m_TitleLabel.text = Localization.Get("design_kaifu_welfare_1");
            }
            else
            {
                // The text before the first '|' is the condition and the text after it lists the
                // awards; a string without '|' draws nothing.
                string[] cont = txt.Split(new char[] { '|' });
                if (cont.Length > 1)
                {
                    // The condition is tried first as a '-' rank range and, failing that, re-split
                    // on '&'.
                    string[] rankCon = cont[0].Split(new char[] { '-' });
                    string[] awardCon = cont[1].Split(new char[] { ';' });
                    if (rankCon.Length > 0)
                    {
                        // Example "3-10": Rank type, minRank 3, maxRank 10, and the title gets the
                        // raw "3-10" because the bounds differ.
                        if (rankCon.Length > 1)
                        {
                            m_RewardType = EM_KaiFuRewardType.Rank;
                            int minRank = int.Parse(rankCon[0]);
                            int maxRank = int.Parse(rankCon[1]);
                            if (minRank == maxRank)
                            {
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_LvReward_Tip1"), minRank);
                            }
                            else
                            {
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_LvReward_Tip1"), cont[0]);
                            }
                            // Status marks wait until the server time reaches endTimestamp; before
                            // that, only icons and title are shown.
                            if (data.endTimestamp <= BattleMgr.V_ServerTime)
                            {
                                // myRank 5 against "3-10" is in range: rankAward 1 sets claimable,
                                // 2 shows claimed, and any other value shows not reached.
                                if (data.myRank >= minRank && data.myRank <= maxRank)
                                {
                                    if(data.rankAward == 1)
                                    {
                                        SetCanGet(true);
                                    }
                                    else if(data.rankAward == 2)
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
                            // Example "100&200": myRankValue 150 meets the condition and the title
                            // shows 100. A bare "100" is a minimum met at 100 or more.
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
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_LvReward_Tip2"), minValue);
                            }
                            else
                            {
                                // The title uses the raw condition text, and the value is parsed
                                // only after the title is set.
                                m_TitleLabel.text = string.Format(Localization.Get("kaifu_LvReward_Tip2"), cont[0]);
                                int value = int.Parse(cont[0]);
                                if (data.myRankValue >= value)
                                {
                                    rankCondition = true;
                                }
                            }
                            // Same end-time gate as the rank branch, but the status comes from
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
                    // Award items are parsed exactly like the welfare entries, including the job
                    // filter in field 3.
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
                            int itemCount = int.Parse(contents[1]);
                            CreateItem(modleId, itemCount);
                        }
                    }
                    m_Grid.Reposition();
                }
            }
        }
    }
}
