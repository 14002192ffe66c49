/*
 * Caches every CTruthwords row in a dictionary keyed by id, filled by F_InitConfigInfo and emptied
 * by F_UnLoadNoUseConfigInfo.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;

/*----非自动生成标记，加上此标记后，自动生成不会覆盖当前文件----*/

public class CSincereWordsConfigDB : ConfigBase
{
	#region 内部变量

    private Dictionary<int, CTruthwords> m_DicSincereWords = new Dictionary<int, CTruthwords>();

	#endregion

	#region 对外接口

	public CSincereWordsConfigDB()
	{
	}

	public override void F_InitConfigInfo ()
	{
        Init();
	}

	public override void F_UnLoadNoUseConfigInfo ()
	{
        // Until F_InitConfigInfo runs again, every lookup logs an error and returns null.
        m_DicSincereWords.Clear();
	}

    private void Init()
    {
        // Replaces the dictionary with the one CfgManager returns rather than filling the old one.
        m_DicSincereWords = CfgManager.GetInstance().getAllCfgItems<int, CTruthwords>(CTruthwords.TableName);
    }

	/// <summary>
	/// 根据表内id获取对应信息
	/// </summary>
	/// <returns>CTruthwords</returns>
    public CTruthwords F_GetSincereWords(int pId)
    {
        // A missing id logs an error and returns null, so callers must check the result.
        if (!m_DicSincereWords.ContainsKey(pId))
        {
            Debuger.LogError("没有找到指定CTruthwords信息，id为：" + pId);
            return null;
        }
        return m_DicSincereWords[pId];
    }

	#endregion
}
