/*
 * Parses a level-banded reward string and picks the rewards for the current player. Groups are
 * separated by '|'. A group may start with a "min-max" range, and its rewards are separated by
 * ';'. Each reward is "id_num_bind" with an optional fourth job field. ParseUserShow keeps the
 * groups whose range contains the world level from ActivityMgr's model and drops rewards whose job
 * does not fit the player's job from BattleMgr.
 */
namespace MU.UI.Ring
{
	public struct GeniusRewardAll
    {
        public System.Collections.Generic.List<MU.UI.Ring.GeniusRewardLv> lvRewards;
        public static MU.UI.Ring.GeniusRewardAll Parse(string s)
        {
            MU.UI.Ring.GeniusRewardAll all = new MU.UI.Ring.GeniusRewardAll();
            all.lvRewards = new System.Collections.Generic.List<MU.UI.Ring.GeniusRewardLv>();
            string[] strs = s.Split(new char[]
            {
                '|'
            });
            for (int j = 0; j < strs.Length; j++)
            {
                string d1 = strs[j];
                MU.UI.Ring.GeniusRewardLv grlv = new MU.UI.Ring.GeniusRewardLv();
                grlv.rewards = new System.Collections.Generic.List<MU.UI.Ring.GeniusReward>();
                // Every group needs a '_'; without one IndexOf gives -1 and Substring throws.
                string lvs = d1.Substring(0, d1.IndexOf('_'));
                string[] lv = lvs.Split(new char[]
                {
                    '-'
                });
                // A prefix without exactly one '-' means the group has no range. For example,
                // "101_2_1" gives prefix "101", the range 0–10000, and the whole group is parsed
                // as rewards.
                if (lv == null || lv.Length != 2)
                {
                    lv = new string[]
                    {
                        "0",
                        "10000"
                    };
                }
                else
                {
                    // Skips the range, the '_' after it and one more character. For example,
                    // "1-50_;101_2_1" leaves "101_2_1".
                    d1 = d1.Substring(lvs.Length + 2);
                }
                grlv.V_minLv = int.Parse(lv[0]);
                grlv.V_maxLv = int.Parse(lv[1]);
                string[] rs = d1.Split(new char[]
                {
                    ';'
                });
                for (int i = 0; i < rs.Length; i++)
                {
                    string s2 = rs[i];
                    // Empty pieces, such as one after a trailing ';', are skipped.
                    if (!string.IsNullOrEmpty(s2))
                    {
                        grlv.rewards.Add(MU.UI.Ring.GeniusReward.Parse(s2));
                    }
                }
                all.lvRewards.Add(grlv);
            }
            return all;
        }
        public static System.Collections.Generic.List<MU.UI.Ring.GeniusReward> ParseUserShow(string s)
        {
            int lv = MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.V_forevereWorldLevel;
            int job = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job;
            MU.UI.Ring.GeniusRewardAll rall = MU.UI.Ring.GeniusRewardAll.Parse(s);
            System.Collections.Generic.List<MU.UI.Ring.GeniusReward> items = new System.Collections.Generic.List<MU.UI.Ring.GeniusReward>();
            using (System.Collections.Generic.List<MU.UI.Ring.GeniusRewardLv>.Enumerator enumerator = rall.lvRewards.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    MU.UI.Ring.GeniusRewardLv l = enumerator.Current;
                    // The bounds are inclusive, and every matching group adds its rewards, so
                    // overlapping ranges both contribute.
                    if (lv >= l.V_minLv && lv <= l.V_maxLv)
                    {
                        using (System.Collections.Generic.List<MU.UI.Ring.GeniusReward>.Enumerator enumerator2 = l.rewards.GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                MU.UI.Ring.GeniusReward r = enumerator2.Current;
                                // A reward with no job field is kept for every job.
                                if (!string.IsNullOrEmpty(r.V_job) && !MU.Common.UtilJob.IsFitJob(r.V_job, job))
                                {
                                }
                                else
                                {
                                    items.Add(r);
                                }
                            }
                        }
                    }
                }
            }
            return items;
        }
    }
    public struct GeniusReward
    {
        public int V_id;
        public int V_num;
        public bool V_bind;
        public string V_job;
        /// <summary>
        /// Fewer than three fields throws. Bind is true only when the trimmed third field is "1".
        /// Without a fourth field V_job stays null.
        /// </summary>
        public static MU.UI.Ring.GeniusReward Parse(string s)
        {
            MU.UI.Ring.GeniusReward re = new MU.UI.Ring.GeniusReward();
            string[] strs = s.Split(new char[]
            {
                '_'
            });
            re.V_id = int.Parse(strs[0]);
            re.V_num = int.Parse(strs[1]);
            re.V_bind = (strs[2].Trim() == "1");
            if (strs.Length > 3)
            {
                re.V_job = strs[3].Trim();
            }
            return re;
        }
    }
}
