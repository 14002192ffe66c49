using UnityEngine;

/// <summary>
/// Class for Remind item, Id show type, Acitivity text, Cycle Text, Time Text.
/// </summary>
public class RemindItem : BaseMonoBehaviour
{
    #region UI定义
    /// <summary>
    /// 提醒活动
    /// </summary>
    [SerializeField]
    private UILabel m_Activity;
    /// <summary>
    /// 每周每天
    /// </summary>
    [SerializeField]
    private UILabel m_Cycle;
    /// <summary>
    /// 提前 5/30分钟
    /// </summary>
    [SerializeField]
    private UILabel m_Time;
    /// <summary>
    /// 是否启用
    /// </summary>
    [SerializeField]
    private UIToggle m_UIToggle;
    /// <summary>
    /// 滚动条
    /// </summary>
    [SerializeField]
    private UIDragScrollView m_DragScroll;
    #endregion

    private int m_Id;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="Id"></param>
    /// <param name="strActivity"></param>
    /// <param name="strCycle"></param>
    /// <param name="strTime"></param>
    public void F_Init(int Id, string strActivity, string strCycle, string strTime)
    {
        m_Id = Id;
        m_Activity.text = strActivity;
        m_Cycle.text = strCycle;
        m_Time.text = strTime;
    }

    public void F_Active(bool bActive)
    {
        m_UIToggle.Set(bActive);
        m_UIToggle.value = bActive;
    }

    public void F_OpenChange(bool value)
    {
        // While the free notice period is used up, any toggle change opens the VIP window instead
        // and nothing else runs, so the toggle is put back off: the reminders have run out, and the
        // list shows every row off then.
        if (MU.Scence.Battle.BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_FreeNoticeTimeLost())
        {
            Core.Panel.UIManager.GetInstance().F_ShowWin(MU.Define.EM_WinType.WinVipPrivate);
            m_UIToggle.Set(false);
            return;
        }

        // Ids of zero or below are never sent to the server or stored.
        if (m_Id <= 0)
        {
            return;
        } 

        // Switching on goes through the renewal check first; switching off only needs the remind
        // switch to be open and not expired.
        if (value)
        {
            if (!F_ShowRenewals(value))
            {
                // Only a real change is stored and sent, so setting the toggle to its current
                // state sends nothing.
                if (value != MU.Scence.Battle.SystemSettingMgr.GetInstance().V_Model.F_GetRemindState(m_Id))
                {
                    MU.Scence.Battle.SystemSettingMgr.GetInstance().V_Model.F_ChangeRemindState(m_Id, value);

                    // Setting type 2 carries "id;state", for example id 7 switched on sends "7;1".
                    MU.Scence.Battle.SystemSettingMgr.GetInstance().V_NetLogic.F_ChangeSystemSetting(2, m_Id + ";" + (value ? "1" : "0"));
                 }
            }
            else
            {
                // The renewal prompt was shown, so the toggle is put back off to match the
                // unchanged state.
                m_UIToggle.Set(false);
            }
        }
        else
        {
            //判断 提醒开关是否打开
            if (MU.Scence.Battle.SystemSettingMgr.GetInstance().V_Model.V_IsRemindOpen && !MU.Scence.Battle.SystemSettingMgr.GetInstance().V_Model.V_TimeLost)
            {
                if (value != MU.Scence.Battle.SystemSettingMgr.GetInstance().V_Model.F_GetRemindState(m_Id))
                {
                    MU.Scence.Battle.SystemSettingMgr.GetInstance().V_Model.F_ChangeRemindState(m_Id, value);

                    MU.Scence.Battle.SystemSettingMgr.GetInstance().V_NetLogic.F_ChangeSystemSetting(2, m_Id + ";" + (value ? "1" : "0"));
                }
            }
        }
    }

    /// <summary>
    /// 弹出续费界面
    /// </summary>
    /// <param name="bOpen"></param>
    /// <returns></returns>
    public bool F_ShowRenewals(bool bOpen)
    {
        // Returns true, and asks the model to open the reminder feature, when the remind switch is
        // off or its time is lost; the caller then does not change the item.
        if (!MU.Scence.Battle.SystemSettingMgr.GetInstance().V_Model.V_IsRemindOpen || MU.Scence.Battle.SystemSettingMgr.GetInstance().V_Model.V_TimeLost)
        {
            MU.Scence.Battle.SystemSettingMgr.GetInstance().V_Model.F_OpenRemind(bOpen);
            return true;
        }

        return false;
    }

    public void F_SetScrollView(UIScrollView sView)
    {
        m_DragScroll.scrollView = sView;
    }
}
