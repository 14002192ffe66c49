/*
 * Holds character config: per-level character records, the fail-advance list, and character-detail
 * entries grouped by page. F_InitConfigInfo loads levels, then the fail-advance list, then the
 * detail pages. Level getters go through getInfoByLevel, which keeps the last record it returned
 * in m_NowLv. Unload clears the level and detail maps and nulls the fail-advance list, which
 * F_GetAllFailAdvanceInfos reloads on its next call.
 */
using MU.Data.Config;
using System.Collections.Generic;

namespace MU.Data.Config
{
    //人物经验表
    public class CCharacterConfigDB : MU.Base.DB.ConfigBase
    {
         public CCharacterConfigDB()
        {

        }


         override public void F_InitConfigInfo()
         {
             InitCharacterInfo();
             InitFailAdvanceInfos();
             InitCharacterDetail();
        }

         override public void F_UnLoadNoUseConfigInfo()
         {
             m_CharacterList.Clear();
             m_CCharacterDetailList.Clear();
             m_Advancelist = null;
        }

         /// <summary>
         /// Maps q_page to that page's detail records, with each list sorted by q_index ascending
         /// after loading.
         /// </summary>
         private Dictionary<int, List<CCharacterDetail>> m_CCharacterDetailList = new Dictionary<int, List<CCharacterDetail>>();
        private void InitCharacterDetail()
        {
               CCharacterDetail info = null;
               CfgManager.GetInstance().Foreach<CCharacterDetail>(CCharacterDetail.TableName, delegate(Bean obj)
                {
                    info = obj as CCharacterDetail;
                    // Rows with q_id 0 are left out of every page.
                    if (info.q_id != 0)
                    {
                        if (!this.m_CCharacterDetailList.ContainsKey(info.q_page))
                        {
                            this.m_CCharacterDetailList[info.q_page] = new List<CCharacterDetail>();
                        }
                        this.m_CCharacterDetailList[info.q_page].Add(info);
                    }
                    return false;
                 });

               // Sorting runs only after the whole table is grouped, so each page's order depends
               // on q_index alone and not on table order: indexes 3, 1, 2 come out as 1, 2, 3.
               foreach (var item in m_CCharacterDetailList.Values)
               {
                   item.Sort(SortCharacterDetail);
               }
        }

         public Dictionary<int, List<CCharacterDetail>> getCharacterDetail()
         {
             return m_CCharacterDetailList;
         }

         /// <summary>
         /// Compares q_index as long values and returns -1, 0 or 1 for List.Sort.
         /// </summary>
         private int SortCharacterDetail(CCharacterDetail one, CCharacterDetail two)
         {
             long off = one.q_index;
             long offTwo = two.q_index;

             if (off < offTwo)
             {
                 return -1;
             }
             if (off == offTwo)
             {
                 return 0;
             }
             return 1;
         }

        //角色等级表
        private Dictionary<int, CCharacter> m_CharacterList = new Dictionary<int, CCharacter>();
        private void InitCharacterInfo()
        {
            m_CharacterList = CfgManager.GetInstance().getAllCfgItems<int, CCharacter>(CCharacter.TableName);
        }

        /// <summary>
        /// Last record returned by getInfoByLevel, reused while its q_level equals the requested
        /// level.
        /// </summary>
        private CCharacter m_NowLv;
         /// <summary>
         /// Returns q_exp for the level, or 0 when no record is found or its q_level is 0.
         /// </summary>
         public long getExpByLevel(int job, int lvl)
         {
             CCharacter chara = getInfoByLevel(job, lvl);
             if (chara != null && chara.q_level!=0)
             {
                 return chara.q_exp;
             }
             return 0;
         }

         /// <summary>
         /// The job argument is not read; the lookup uses the level only.
         /// </summary>
         public CCharacter getInfoByLevel(int job, int lvl)
         {
             if (m_NowLv == null)
             {
                 if (m_CharacterList.ContainsKey(lvl))
                 {
                     m_NowLv = m_CharacterList[lvl];
                 }
             }
             else
             {
                 if (m_NowLv.q_level != lvl)
                 {
                     if (m_CharacterList.ContainsKey(lvl))
                     {
                         m_NowLv = m_CharacterList[lvl];
                     }
                 }
             }
             return m_NowLv;
         }

         /// <summary>
         /// Returns q_remoney when the record's q_level is non-zero, otherwise 0.
         /// </summary>
         public int F_GetReMoney(int job, int lvl)
         {
             CCharacter chara = getInfoByLevel(job, lvl);
             if (chara.q_level != 0)
             {
                 return chara.q_remoney;
             }
             return 0;
         }

         /// <summary>
         /// Passes job 0, which getInfoByLevel does not use.
         /// </summary>
         public int F_GetExpSwitchByLevel(int level)
         {
             CCharacter chara = getInfoByLevel(0, level);
             if (chara.q_level != 0)
             {
                 return chara.q_exp_switch;
             }
             return 0;
         }

         //战力提升
         private List<CFailAdvance> m_Advancelist;
         public void InitFailAdvanceInfos()
         {
             m_Advancelist = CfgManager.GetInstance().getAllCfgItems<CFailAdvance>(CFailAdvance.TableName);
         }
         //战力提升
         public List<CFailAdvance> F_GetAllFailAdvanceInfos()
         {
             // Reloads the list when unload has set it to null, so the first call after unload
             // reads the table again.
             if (m_Advancelist == null)
             {
                 m_Advancelist = CfgManager.GetInstance().getAllCfgItems<CFailAdvance>(CFailAdvance.TableName);
             }
             return m_Advancelist;
         }
    }
}
