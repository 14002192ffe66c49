/*
 * Fills one row of a team list from a QuickTeam record and lets the player ask to join that team.
 * F_Init must run before a click can do anything: it sets the labels, the member-count bar and the
 * row background, and stores the team id that click sends. Start attaches click to the apply
 * button.
 */
using UnityEngine;
using Core.MVC;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Common;

namespace MU.UI
{
public class PanelCellTeamInfor : View
{
    [SerializeField]
    UIButton m_BtnApply;
    [SerializeField]
    UISlider m_SliderNum;
    [SerializeField]
    UILabel m_LblNum;
    [SerializeField]
    UILabel m_LblLvJob;
    [SerializeField]
    UILabel m_NewTitleLab;
    [SerializeField]
    UILabel m_LblAreaName;
    [SerializeField]
    UISprite m_spBackGround;
    [SerializeField]
    UILabel m_LVLIMIT;
    /// <summary>
    /// Team id stored by F_Init. It stays 0 until then, so click does nothing.
    /// </summary>
    long id;
    void Start()
    {
        EventDelegate.Add(m_BtnApply.onClick, click);
        
    }
    /// <summary>
    /// 队伍cell的数据初始化
    /// </summary>
    /// <param name="_info"></param>
    /// <param name="_dex"></param>
    public void F_Init(QuickTeam _info,int _dex)
    {
        var jobstr = string.Empty;
        var levelstr = string.Empty;
        // The level text comes from the part of the name after the first dot, e.g. "x.12" gives
        // "12". A name with no dot is used whole.
        var tmppos = _info.name.IndexOf('.');
        if (tmppos != -1)
        {
            var Str0 = _info.name.Substring(0, tmppos);
            if (Str0.Length > 0)
            {
                if (Str0.Split('s').Length > 1)
                {
                    jobstr = Str0.Split('s')[1];
                }
            }
            if (tmppos < _info.name.Length)
            {
                levelstr = _info.name.Substring(tmppos + 1);
            }
        }
        else
        {
            levelstr = _info.name;
        }

        BattleMgr.GetInstance().V_UserModel.F_SetPlayerNewTitleName(_info.newTitleId,m_NewTitleLab);
        m_LblLvJob.text = string.Format(Localization.Get("design_WinTeam_LevelJob"),levelstr);
        var v3 = m_LblLvJob.gameObject.transform.localPosition;
        var pv = v3.x;
        // When the title label is active, the level label moves to 10 units right of the title's
        // right edge. Otherwise it keeps its own x.
        if (m_NewTitleLab.gameObject.activeSelf)
        {
           pv = m_NewTitleLab.gameObject.transform.localPosition.x + m_NewTitleLab.width + 10;
        }
        m_LblLvJob.gameObject.transform.localPosition = new Vector3(pv, v3.y, v3.z);               

        m_LblAreaName.text = string.Format(Localization.Get("design_WinTeam_AreaName"), UtilJob.GetJobNameByJobIdx(_info.job),_info.level);
        // Fill is the share of the maximum team size, e.g. 3 members of 5 gives 0.6.
        m_SliderNum.value = _info.teamSize / (float)WinTeam.V_MAXTeamMember;
        m_LblNum.text        = string.Format("[00ff00]{0}[-]/{1}", _info.teamSize, WinTeam.V_MAXTeamMember);
        id = _info.id;
        
        // Even and odd row indexes get different sprites, so rows alternate.
        m_spBackGround.spriteName = _dex  %2 == 0 ? "tongyong_0062" : "tongyong_0061";
        m_LVLIMIT.text = string.Format(Localization.Get("script_PanelCellTeamInfor_desc0"), _info.minLev, _info.maxLev);
    }
    /// <summary>
    /// 申请加入队伍
    /// </summary>
    void click()
    {
        // An id of 0 or below sends no request.
        if (id > 0)
        {
            TeamMgr.GetInstance().V_NetLogic.F_ReqApplyJoinTeam(id);
        }
    }
}
}
