/*
 * Loads every row of the q_chapter table into a dictionary keyed by q_id and answers lookups from
 * it, logging an error and returning null for ids it lacks.
 */
using System.Collections.Generic;

using MU.Base.DB;
using MU.Base;
using MU.Data.Config;

public class CRingChapterConfigDB: ConfigBase
{
    private Dictionary<int, CChapter> m_DicRingChapter = new Dictionary<int, CChapter>();

    public CRingChapterConfigDB()
    {

    }

    public override void F_InitConfigInfo()
    {
        InitRingChapterInfo();
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_DicRingChapter.Clear();
    }

    private void InitRingChapterInfo()
    {
        List<CChapter> listRingChapter = CfgManager.GetInstance().getAllCfgItems<CChapter>("q_chapter");
        foreach (CChapter RingChapterInfo in listRingChapter)
        {
            // Dictionary.Add throws if two rows share a q_id, or if this runs again before the
            // dictionary is cleared.
            m_DicRingChapter.Add(RingChapterInfo.q_id , RingChapterInfo);
        }
    }

    public CChapter F_GetRingChapter(int pId)
    {
        if (!m_DicRingChapter.ContainsKey(pId))
        {
            Debuger.LogError("没有找到指定CChapter信息，id为：" + pId);
            return null;
        }
        return m_DicRingChapter[pId];
    }
}
