/*
 * Drives a skill-icon button tied to a ring. F_Refresh sets the icon and stores the ring id, and
 * F_OnPress schedules the ring window to open after STAY_TIME seconds. F_OnRelease cancels that
 * schedule and, if the hold was shorter than STAY_TIME, shows a system tip instead; during plot
 * nothing is scheduled.
 */
using MU.Define;
using MU.Data.Config;
using MU.Data;
using MU.Tool;
using MU.UI.Ring;
using Core.Panel;
using MU.Scence.Battle;
using MU.Manager;
using MU.Scence.Plot;

public class LockSkillBtnView : BaseMonoBehaviour
{
    [UnityEngine.SerializeField]
    private UISprite m_Icon;
    [UnityEngine.SerializeField]
    private UILabel m_RingNameLabel;
    private int m_RingId;

    private readonly float STAY_TIME = 1f;
    public string m_IconPath = string.Empty;
    /// <summary>
    /// -1 means no press is pending; F_OnRelease only shows the tip while this is positive.
    /// </summary>
    private float m_LastClickTime = -1;

    void Start()
    {
        if (!string.IsNullOrEmpty(this.m_IconPath) && this.m_Icon != null)
        {
            AtlasHelper.GetInstance().F_ChangeImageAtlas(this.m_Icon, this.m_IconPath, false);
        }
    }

    private void SetIcon(string iconName)
    {
        string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, iconName);
        AtlasHelper.GetInstance().F_ChangeImageAtlas(this.m_Icon, path, false, iconName);
    }

    public void F_Refresh(int skillModelId, int ringId)
    {
        // Looks up level 1 of the skill; if none is found the icon stays as it was but the ring id
        // is still stored.
        CSkillModel skillModel = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(skillModelId, 1);
        if (skillModel != null)
        {
            this.SetIcon(skillModel.q_icon_round);
        }

        m_RingId = ringId;
    }

    private void OnDelayShowRingInfoPnel()
    {
        // Cleared so a release after the window has opened does not also show the tip.
        m_LastClickTime = -1;

        if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Ring))
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinRing, false, delegate(BaseWindow view)
            {
               WinRingView ringView = view as WinRingView;
               ringView.F_ShowRingBase(m_RingId);
            });
        }
    }

    public void F_OnPress()
    {
        if (!PlotManager.GetInstance().V_InPlot)
        {
            m_LastClickTime = UnityEngine.Time.time;
            // Invoke goes by method name, so renaming OnDelayShowRingInfoPnel stops the window
            // from opening without a compile error.
            Invoke("OnDelayShowRingInfoPnel", STAY_TIME);
        }
        else
        {
            Debuger.LogError("在剧情中,不打开戒指面板!");
        }
    }

    public void F_OnRelease()
    {
        // Cancels every pending Invoke on this component, which keeps a short press from still
        // opening the window later.
        this.CancelInvoke();

        // Example: press at 10.0 s and release at 10.4 s gives 0.4 < 1, so the tip shows and the
        // window does not open.
        if (m_LastClickTime > 0 && UnityEngine.Time.time - m_LastClickTime < STAY_TIME)
        {
            m_LastClickTime = -1;
            CSystemmessage sysmsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(107011);
            if (sysmsg != null)
            {
                object[] resultArray = new object[] { sysmsg.q_system_message };
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, resultArray);
            }
        }
    }
}
