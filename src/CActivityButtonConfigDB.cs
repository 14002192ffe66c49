/*
 * Loads the button sort table and splits its rows into three dictionaries keyed by q_id. Rows with
 * q_row 1 or 2 go to the inside dictionary when q_view is above zero and to the outside one
 * otherwise, rows with q_row 3 go to the bottom dictionary, and other rows are dropped. The
 * getters hand out the live dictionaries, so callers see the contents that the next unload clears.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;

public class CActivityButtonConfigDB : ConfigBase
{
    private Dictionary<string, CButtonSort> m_ButtonOutside = new Dictionary<string, CButtonSort>();
    private Dictionary<string, CButtonSort> m_ButtonInside = new Dictionary<string, CButtonSort>();
    #region 底部按钮
    private Dictionary<string, CButtonSort> m_BottomBtn = new Dictionary<string, CButtonSort>();

    #endregion
    public CActivityButtonConfigDB() { }

    public override void F_InitConfigInfo()
    {
        // Clearing first lets init run again without Add throwing on keys already present.
        m_ButtonOutside.Clear();
        m_ButtonInside.Clear();
        m_BottomBtn.Clear();
        CfgManager.GetInstance().Foreach<CButtonSort>( CButtonSort.TableName, (obj)=>
        {
            CButtonSort info = (CButtonSort)obj;
            if(info.q_row == 1 || info.q_row == 2)
            {
                if (info.q_view > 0)
                    m_ButtonInside.Add(info.q_id, info);
                else
                    m_ButtonOutside.Add(info.q_id, info);
            }
            else if(info.q_row == 3)
            {
                m_BottomBtn.Add(info.q_id, info);
            }
            // Returns false for every row, where the single-row lookups elsewhere return true on a
            // match, so every row is sorted.
            return false;
        });
        
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_ButtonOutside.Clear();
        m_ButtonInside.Clear();
        m_BottomBtn.Clear();
    }

    public Dictionary<string, CButtonSort> F_GetInsideButtonInfo()
    {
        return m_ButtonInside;
    }

    public Dictionary<string, CButtonSort> F_GetOutsideButtonInfo()
    {
        return m_ButtonOutside;
    }

    public Dictionary<string, CButtonSort> F_GetBottomBtnInfo()
    {
        return m_BottomBtn;
    }

}
