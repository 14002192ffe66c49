/*
 * Splits the awakening table into two caches by q_reincarnation: rows with 4 go to m_souldataDic,
 * rows with 5 to m_dragondataDic, and other rows are dropped. The dragon rows are further grouped
 * into stages of six lattice orders by the stage helpers.
 */
namespace MU.Data.Config
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using MU.Base.DB;
    using MU.Data;
    using MU.Data.Config;

    public class CSoulAwakeningDB : ConfigBase
    {
        private Dictionary<int, CSoulAwakening> m_souldataDic = new Dictionary<int, CSoulAwakening>();
        private Dictionary<int, CSoulAwakening> m_dragondataDic = new Dictionary<int, CSoulAwakening>();

        public CSoulAwakeningDB()
        {
        }

        /// <summary>
        /// Both caches are cleared first, so a repeated init does not throw on Add.
        /// </summary>
        public override void F_InitConfigInfo()
        {
            this.m_souldataDic.Clear();
            this.m_dragondataDic.Clear();
            Dictionary<int, CSoulAwakening> dictionary = this.ReadTable<int, CSoulAwakening>(CSoulAwakening.TableName);
            var iter = dictionary.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value.q_reincarnation == 4)
                {
                    this.m_souldataDic.Add(iter.Current.Key, iter.Current.Value);
                }
                else if (iter.Current.Value.q_reincarnation == 5)
                {
                    this.m_dragondataDic.Add(iter.Current.Key, iter.Current.Value);
                }
            }

            iter.Dispose();
            dictionary.Clear();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            this.m_souldataDic.Clear();
            this.m_dragondataDic.Clear();
        }

        /// <summary>
        /// Keys come from one source dictionary and each row goes to only one cache, so an id can
        /// never be found in both.
        /// </summary>
        public CSoulAwakening F_GetSoulGridInfoById(int pId)
        {
            if (this.m_souldataDic.ContainsKey(pId))
            {
                return this.m_souldataDic[pId];
            }
            if (this.m_dragondataDic.ContainsKey(pId))
            {
                return this.m_dragondataDic[pId];
            }
            return null;
        }

        public int F_GetSoulGridCount()
        {
            return this.m_souldataDic.Count;
        }

        public Dictionary<int, CSoulAwakening> F_GetSoulDataDic()
        {
            return this.m_souldataDic;
        }

        public Dictionary<int, CSoulAwakening> F_GetFifthTransDataDic()
        {
            return this.m_dragondataDic;
        }

        /// <summary>
        /// Stage is (q_lattice_order - 1) / 6 + 1 with integer division: orders 1–6 are stage 1 and
        /// 7–12 are stage 2. An order of 0 gives -1 / 6 = 0 in C#, so it also counts as stage 1.
        /// The result is sorted by q_lattice_id.
        /// </summary>
        public List<CSoulAwakening> F_GetFifthTransStageGridsCfg(int iStage)
        {
            List<CSoulAwakening> list = new List<CSoulAwakening>();
            Dictionary<int, CSoulAwakening>.Enumerator iter = m_dragondataDic.GetEnumerator();
            while (iter.MoveNext())
            {
                if (((iter.Current.Value.q_lattice_order-1) / 6) == iStage - 1)
                {
                    list.Add(iter.Current.Value);
                }
            }

            iter.Dispose();
            list.Sort(delegate(CSoulAwakening a, CSoulAwakening b)
            {
                return a.q_lattice_id.CompareTo(b.q_lattice_id);
            });
            return list;
        }

        /// <summary>
        /// iStage -1 returns every dragon key; any other value uses the same six-per-stage rule as
        /// F_GetFifthTransStageGridsCfg. Results are sorted by key rather than by lattice id.
        /// </summary>
        public List<int> F_GetFifthTransStageChipsId(int iStage = -1)
        {
            List<int> result = new List<int>();
            var iter = this.m_dragondataDic.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iStage != -1)
                {
                    if (((iter.Current.Value.q_lattice_order - 1) / 6) != iStage - 1)
                    {
                        continue;
                    }
                }
                result.Add(iter.Current.Key);
            }

            iter.Dispose();
            result.Sort();
            return result;
        }

        /// <summary>
        /// True only for ids kept from rows with q_reincarnation 4.
        /// </summary>
        public bool F_IsSoulGrid(int iID)
        {
            if (this.m_souldataDic.ContainsKey(iID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only for ids kept from rows with q_reincarnation 5.
        /// </summary>
        public bool F_IsDragonChip(int iID)
        {
            if (this.m_dragondataDic.ContainsKey(iID))
            {
                return true;
            }
            return false;
        }
    }
}
