/*
 * Holds dragon grade rows keyed by strings of the form dragonId_step, loaded from the config
 * manager on init and cleared on unload. Lookups fetch a row by composite or raw key, list one
 * representative row per dragon, or find a dragon's highest grade, which is cached per dragon id
 * in a second dictionary.
 */
using System.Collections.Generic;

using MU.Base.DB;
using MU.Data.Config;

public class CEragonGradeDB : ConfigBase
{
    private Dictionary<string, CDragonGrade> m_map = new Dictionary<string, CDragonGrade>();
    private Dictionary<int, int> m_MaxSteps = new Dictionary<int, int>();

	public CEragonGradeDB()
	{
	}

    public override void F_InitConfigInfo()
    {
        m_map = CfgManager.GetInstance().getAllCfgItems<string, CDragonGrade>(CDragonGrade.TableName);
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_map.Clear();
    }

    public CDragonGrade F_GetDragonGrade(int pEragonId, int pStep = 1)
    {
        // Builds the composite key, so dragon 5 at step 2 becomes "5_2"; returns null when that
        // key is absent.
        string id = string.Format("{0}_{1}", pEragonId, pStep);
        if (m_map.ContainsKey(id))
        {
            return m_map[id];
        }
        return null;
    }

    public CDragonGrade F_GetDragonGrade(string id)
    {
        string key = id;
        if (m_map.ContainsKey(key))
        {
            return m_map[key];
        }
        return null;
    }

    public List<CDragonGrade> F_GetDragonList()
    {
        List<CDragonGrade> tempList = new List<CDragonGrade>();
        List<int> contains = new List<int>();

        foreach (var item in m_map)
        {
            CDragonGrade grade = item.Value;
            // The dragon id comes from the key prefix; only the first row met for each id is kept,
            // and later steps for that id are skipped.
            string[] strs = grade.q_id.Split('_');
            int id = int.Parse(strs[0]);
            if (!contains.Contains(id))
            {
                contains.Add(id);
                tempList.Add(grade);
            }
        }
        return tempList;
    }

    public int F_GetMaxStep(int pDragonId)
    {
        if (m_MaxSteps.ContainsKey(pDragonId))
        {
            return m_MaxSteps[pDragonId];
        }
        List<int> tempIndex = new List<int>();
        int maxStep = 0;
        foreach (var item in m_map)
        {
            CDragonGrade grade = item.Value;
            if (grade.q_dragon_id == pDragonId && !tempIndex .Contains(grade.q_grade) )
            {
                tempIndex.Add(grade.q_grade);
            }
        }
        // Distinct grades are sorted ascending so the last one is the maximum: grades 1, 3, 2 give
        // 3.
        tempIndex.Sort();
        int gradeCount = tempIndex.Count;
        if (gradeCount > 0)
        {
            maxStep = tempIndex[gradeCount - 1];
            // Only a found maximum is cached; a dragon with no rows returns 0 and is rescanned on
            // the next call.
            m_MaxSteps.Add(pDragonId, maxStep);
        }
        return maxStep;
    }
}
