/*
 * One GM button in a sub-window grid. F_Refresh stores its GM index and shows the configured name,
 * and a click passes that index to the parent set by F_SetParent.
 */
using UnityEngine;

public class GMItemBtn : BaseMonoBehaviour
{
    [SerializeField]
    private UILabel m_TextLabel;

    private GMSubWinBase m_Parent;
    private int m_GmIdx;
    public void F_SetParent(GMSubWinBase parent)
    {
        m_Parent = parent;
    }

    public void F_Refresh(int idx)
    {
        m_GmIdx = idx;
        var info = MU.Manager.DBMgr.GetInstance().V_GMConfigDB.F_GetGMInfo(m_GmIdx);
        if(info != null)
        {
            m_TextLabel.text = info.q_button_name;
        }
    }

    public void OnBtnClick()
    {
        // m_GmIdx stays 0 until F_Refresh runs, so a button that was never refreshed ignores
        // clicks.
        if(m_GmIdx > 0)
        {
            m_Parent.OnClickGmBtn(m_GmIdx);
        }
    }
}
