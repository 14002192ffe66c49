/*
 * Turns semicolon-separated reward strings into ItemInfo records and filters job-limited entries
 * by the player's job. It also builds small task display strings: zero-padded clock text, a
 * remaining-kill line, cleaned line breaks and a task-name color. F_GetItemList and F_GetItemInfo
 * both pass the job read from BattleMgr.GetInstance().V_UserModel.V_Job to checkJob at parse time,
 * so the same string can give different items for different players. The text helpers take their
 * wording and color codes from TaskText and Localization.Get, so their output follows the current
 * localization.
 */
using UnityEngine;
using MU.Data.Config;
using MU.Data.Net;
using System;
using MU.Manager;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using MU.Scence.Battle;
using MU.Define;

namespace MU.Common
{
    public class TaskStrParser
    {
        /// <summary>
        /// Returns true when jobLimit is null, empty or "0", which means there is no restriction. A
        /// leading '#' means a job family with a minimum rank: the number after '#' and the job are
        /// each split into hundreds (family) and remainder (rank), and the job passes when the
        /// families match and its rank is at least the limit's. Example: "#203" with job 205 gives
        /// family 2 on both sides and rank 5 &gt;= 3, so true; job 302 fails on family. Without
        /// '#', the job must equal the number exactly.
        /// </summary>
        public static bool checkJob(int job, String jobLimit)
        {
            if (!string.IsNullOrEmpty(jobLimit) && jobLimit != "0")
            {
                if (jobLimit[0] == '#')
                {
                    int limit = int.Parse(jobLimit.Substring(1));
                    int lowJob = limit / 100;
                    int lowLevel = limit % 100;
                    int jobType = job / 100;
                    int jobLevel = job % 100;

                    if (jobType == lowJob && jobLevel >= lowLevel)
                    {
                        return true;
                    }
                }
                else
                {
                    int limit = int.Parse(jobLimit);
                    if (job == limit)
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Each ';' piece is split on '_'. A piece with fewer than five fields is read as model id
        /// and count. A piece with five or more fields also carries an intensify byte in field 3
        /// and a job limit in field 4, and it is skipped when checkJob rejects the current job.
        /// Null or empty input returns null. If every piece is filtered out, the result is an empty
        /// array, not null.
        /// </summary>
        public static ItemInfo[] F_GetItemList(String str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                String[] arrItems = str.Split(';');
                int itemLength = arrItems.Length;
                if (itemLength > 0)
                {
                    // Only the last piece is dropped when it is empty, so a trailing ';' as in
                    // "101_2;" still yields one item.
                    if (string.IsNullOrEmpty(arrItems[itemLength - 1]))
                    {
                        itemLength--;
                    }
                }
                ItemInfo[] ints = null;

                List<ItemInfo> itemInfos = new List<ItemInfo>();
                if (itemLength > 0)
                {
                    for (int i = 0; i < itemLength; i++)
                    {
                        String[] itemInfoStr = arrItems[i].Split('_');
                        // Example: "!1001_5" becomes model 1001, count 5, isBind 0. Any third or
                        // fourth field in this short form is ignored.
                        if (itemInfoStr.Length < 5)
                        {
                            ItemInfo itemInfo = new ItemInfo();
                            itemInfo.itemId = 0;
                            // A '!' anywhere in field 0 marks the item unbound (isBind 0) and is
                            // removed before parsing, so "10!01" still parses as 1001.
                            if (itemInfoStr[0].IndexOf('!') >= 0)
                            {
                                itemInfoStr[0] = itemInfoStr[0].Replace("!", string.Empty);
                                itemInfo.isBind = 0;

                            }
                            else
                            {
                                itemInfo.isBind = 1;
                            }

                            itemInfo.itemModelId = int.Parse(itemInfoStr[0]);
                            itemInfo.num = int.Parse(itemInfoStr[1]);

                            itemInfos.Add(itemInfo);
                        }
                        else if (itemInfoStr.Length >= 5)
                        {
                            String jobJudge = itemInfoStr[4];
                            // The job is read once per long-form piece, so short-form pieces never
                            // touch the user model.
                            int job = BattleMgr.GetInstance().V_UserModel.V_Job;
                            if (!checkJob(job, jobJudge))
                            {
                                continue;
                            }
                            ItemInfo itemInfo = new ItemInfo();
                            itemInfo.itemId = 0;
                            if (itemInfoStr[0].IndexOf('!') >= 0)
                            {
                                itemInfoStr[0] = itemInfoStr[0].Replace("!", string.Empty);
                                itemInfo.isBind = 0; ;
                            }
                            else
                            {
                                itemInfo.isBind = 1;
                            }
                            itemInfo.itemModelId = int.Parse(itemInfoStr[0]);
                            itemInfo.num = int.Parse(itemInfoStr[1]);
                            // Field 3 goes through byte.Parse, so it must be in the range 0–255.
                            // Field 2 is not read in this form.
                            itemInfo.intensify = byte.Parse(itemInfoStr[3]);
                            itemInfos.Add(itemInfo);
                        }
                    }
                    ints = itemInfos.ToArray();
                }
                return ints;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// With exactly one ';' piece, fields 0–2 are model id, count and bind flag, and '!' gets
        /// no special handling. With three or more pieces, each piece needs a job limit in field 3,
        /// and every piece that passes checkJob overwrites the same ItemInfo, so the last matching
        /// piece wins. If none matches, the ItemInfo is returned as newly constructed. Exactly two
        /// pieces, for example one item followed by ';', also leaves it unfilled.
        /// </summary>
        public static ItemInfo F_GetItemInfo(String str)
        {
            ItemInfo itemInfo = new ItemInfo();
            String[] arrItems = str.Split(';');

            if (arrItems.Length == 1)
            {
                String[] strItem = arrItems[0].Split('_');
                itemInfo.itemId = 0;
                itemInfo.itemModelId = int.Parse(strItem[0]);
                itemInfo.num = int.Parse(strItem[1]);
                itemInfo.isBind = byte.Parse(strItem[2]);
            }
            else if (arrItems.Length >= 3)
            {
                int job = BattleMgr.GetInstance().V_UserModel.V_Job;
                for (int i = 0; i < arrItems.Length; i++)
                {
                    String[] strItem = arrItems[i].Split('_');
                    String jobLimit = strItem[3];
                    if (!checkJob(job, jobLimit))
                    {
                        continue;
                    }
                    itemInfo.itemId = 0;
                    itemInfo.itemModelId = int.Parse(strItem[0]);
                    itemInfo.num = int.Parse(strItem[1]);
                    itemInfo.isBind = byte.Parse(strItem[2]);
                }
            }
            return itemInfo;
        }

        /// 获取刷新时间
        public static string F_GetDailyCDTime(int iOffsetHour, int iOffsetMinute, int iOffsetSec)
        {
            // Each part gets a "0" prefix when it is below 10. A negative value is clamped to 0
            // only after that "0" is added, so -5 hours prints "00". Values of 100 or more print
            // in full: (125, 3, 9) gives "125:03:09".
            string time = string.Empty;
            if (iOffsetHour < 10)
            {
                time += "0";
                if (iOffsetHour < 0) iOffsetHour = 0;
            }
            time += string.Empty + iOffsetHour;
            string minute = string.Empty;
            if (iOffsetMinute < 10)
            {
                minute += "0";
                if (iOffsetMinute < 0) iOffsetMinute = 0;
            }
            minute += string.Empty + iOffsetMinute;
            string sec = string.Empty;
            if (iOffsetSec < 10)
            {
                sec += "0";
                if (iOffsetSec < 0) iOffsetSec = 0;
            }
            sec += string.Empty + iOffsetSec;
            return time + ":" + minute + ":" + sec;
        }

        /// 获取 时间显示
        public static string F_GetCopyTime(int iOffsetHour, int iOffsetMinute, int iOffsetSec)
        {
            // Padding and clamping match F_GetDailyCDTime step for step, so both return the same
            // text for the same arguments, for example (1, 30, 0) gives "01:30:00".
            string time = string.Empty;
            if (iOffsetHour < 10)
            {
                time += "0";
                if (iOffsetHour < 0) iOffsetHour = 0;
            }
            time += string.Empty + iOffsetHour;
            string minute = string.Empty;
            if (iOffsetMinute < 10)
            {
                minute += "0";
                if (iOffsetMinute < 0) iOffsetMinute = 0;
            }
            minute += string.Empty + iOffsetMinute;
            string sec = string.Empty;
            if (iOffsetSec < 10)
            {
                sec += "0";
                if (iOffsetSec < 0) iOffsetSec = 0;
            }
            sec += string.Empty + iOffsetSec;
            return time + ":" + minute + ":" + sec;
        }


        //MonsterLastNum
        public static string F_GetMonsterLastNum(int iNum, int iNeedNum)
        {
            // The remaining count is the needed number minus the number done, floored at 0 so
            // overkill shows 0: iNum 12 with iNeedNum 10 prints 0. The label and the number are
            // each wrapped in a TaskText color head and closed by v_ColorTextEnd.
            int numResult = iNeedNum -iNum; 
            if (numResult < 0)
            {
                numResult = 0;
            }
            return TaskText.v_TargetYellowHead + TaskText.v_MonsterLastNum + ":" + TaskText.v_ColorTextEnd + TaskText.v_ShallowGreenHead + numResult + TaskText.v_ColorTextEnd;
        }

        public static string F_CorrectWrap(string str)
        {
            // Literal backslash-n sequences are first turned into real newlines. The text is then
            // split on newlines and rejoined without its empty pieces, which collapses blank
            // lines. Example: "a\\n\\nb" becomes "a\n\nb", splits into "a", "" and "b", and
            // rejoins as "a\nb". A newline follows every non-empty piece that is not last, so
            // "a\n" keeps its trailing newline while "\nb" loses its leading one.
            Regex regex = new Regex("\n");
            str = str.Replace("\\n", "\n");
            String[] strSplit = regex.Split(str);
            if (strSplit != null && strSplit.Length > 0)
            {
                String result = string.Empty;
                for (int i = 0; i < strSplit.Length; i++)
                {
                    if (!string.IsNullOrEmpty(strSplit[i]))
                    {
                        result += strSplit[i];
                        if (i < strSplit.Length - 1)
                        {
                            result += "\n";
                        }
                    }
                }
                return result;
            }
            return string.Empty;
        }

        /// <summary>
        /// Branch tasks choose a color by LevelArea: 0, 1 and 2 map to color1 through color3, and
        /// any other value, negatives included, maps to color4. HideTask shares the MainTask key.
        /// Any type not listed returns an empty string.
        /// </summary>
        public static string F_GetTaskNameColor(EM_TaskPayType pType, int LevelArea)
        {
            switch (pType)
            {
                case EM_TaskPayType.MainTask:
                    return Localization.Get("design_maintask_color");
                case EM_TaskPayType.BranchTask:
                    {
                        if (LevelArea == 0)
                        {
                            return Localization.Get("design_branch_color1");
                        }
                        if (LevelArea == 1)
                        {
                            return Localization.Get("design_branch_color2");
                        }
                        if (LevelArea == 2)
                        {
                            return Localization.Get("design_branch_color3");
                        }
                        return Localization.Get("design_branch_color4");
                    }
                case EM_TaskPayType.TransTask:
                    return Localization.Get("design_changejob_color");
                case EM_TaskPayType.HideTask:
                    return Localization.Get("design_maintask_color");
                case EM_TaskPayType.DailyTask:
                    return Localization.Get("design_dailytask_color");
                case EM_TaskPayType.GuildTask:
                    return Localization.Get("design_zhanmeng_color");
                case EM_TaskPayType.GuideTask:
                    return Localization.Get("design_guidejob_color");
            }

            return string.Empty;
        }

    }
}
