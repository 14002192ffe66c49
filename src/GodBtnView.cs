/*
 * Drives one skill button. F_Refresh looks up the skill item for a model id, sets its icon and
 * reads its cooldown. Each frame, Update then shows or hides a radial cooldown mark with a
 * whole-second countdown, and times how long the button is held. A tap released within
 * MaxClickTime, or a hold past it, ends in ClickSkillItem, which re-reads the cooldown and either
 * queues the skill for automatic use or asks the skill manager to cast it. The cooldown fields are
 * shared by F_CheckNeedCoolDown, ShowCDNum and HideCDNum.
 */
using UnityEngine;
using Core.MVC;
using MU.Base.CoolDown;
using MU.Base.DB;
using MU.Data.Config;
using MU.Define;

/// <summary>
/// 神技能
/// </summary>
public class GodBtnView : BaseMonoBehaviour
{
    [SerializeField]
    private UISprite m_Icon;
    [SerializeField]
    private UILabel m_CoolDownTimeLab;
    [SerializeField]
    private UISprite m_CoolDownMark;
    [SerializeField]
    private UIButton m_SkillBtn;

    private int m_SkillID;
    private MU.Property.CSkillItem m_SkillItem;
    private EM_SkillBtnType m_SkillBtnType;

    
    /// <summary>
    /// Total cooldown in seconds from the cooldown info; zero when the skill has none.
    /// </summary>
    float m_MaxCD;
    float m_CurLeftCD;
    float m_CurCDPercent;
    /// <summary>
    /// Percent last drawn on the mark. It starts at 1 and HideCDNum resets it to 1, so the first
    /// draw after a reset accepts any percent below 1.
    /// </summary>
    float m_OldCDPercent = 1;
    bool m_IsPress = false;
    float PressTime = 0;//按键时间
    float MaxClickTime = 0.3f;//最大点击时间，如果是拖动则不是点击

    //清空界面
    void ClearView()
    {
        m_Icon.atlas = null;
        m_SkillItem = null;
    }

    /// <summary>
    /// 刷新神技能信息
    /// </summary>
    public void F_Refresh(int pModelId, EM_SkillBtnType pType)
    {
        m_SkillBtnType = pType;
        m_SkillID = pModelId;
        m_SkillItem = MU.Skill.SkillMgr.GetInstance().V_SkillModel.F_GetSkillItem(m_SkillID);
        if (m_SkillItem == null)
        {
            ClearView();
        }
        else
        {
            //icon
            var sIconPath = m_SkillItem.F_GetIconPath();

            //按钮换色
            m_SkillBtn.tweenTarget = null; //<remove if not need the hight light>

            MU.Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, sIconPath);

            // Fills the cooldown fields so the next Update can decide whether to show the
            // countdown.
            F_CheckNeedCoolDown();
        }
    }

	// Update is called once per frame
	void Update () 
    {
        // Only cooldowns longer than one second are shown. For example, m_MaxCD 1 always hides,
        // while 1.5 shows until fewer than 0.1 seconds remain.
        if (m_MaxCD > 1)//大于1秒技能的，显示CD
        {
            if (m_CurLeftCD > 0.1F)
                ShowCDNum();
            else
                HideCDNum();
        }
        else
        {
            HideCDNum();
        }

        if (m_IsPress)
        {
            PressTime += Time.deltaTime;

            // PressTime is not reset here, so once a hold passes 0.3 seconds, ClickSkillItem runs
            // on every frame until OnPress(false) arrives.
            if (PressTime > MaxClickTime)
            {
                ClickSkillItem();
            }
        }
    }


    public void F_CheckNeedCoolDown()
    {
        if (m_SkillItem != null)
        {
            var cdInfo = MU.CoolDown.CoolDownMgr.GetInstance().F_GetSkillCDInfo(m_SkillItem.V_SkillModelCfg);
            if (cdInfo != null)
            {
                m_MaxCD = cdInfo.V_NeedCoolDownTime;
                m_CurLeftCD = cdInfo.F_GetLastCDTime();
                // Fill fraction of the mark: with 10 seconds total and 4 left, this gives 0.4.
                m_CurCDPercent = m_CurLeftCD / m_MaxCD;
            }
            else
            {
                m_MaxCD = 0;
                m_CurLeftCD = 0;
                m_CurCDPercent = 1;
            }
        }
    }
    void ShowCDNum()
    {
        // Compares whole seconds: with a total of 13.5 the limit is 14, so 13.2 left (also 14)
        // passes.
        if (Mathf.Ceil(m_CurLeftCD) <= Mathf.Ceil(m_MaxCD)) //向上取整，当倒计时走完了 就隐藏 策划要求的   13.5的时候1 之后会扣到 0.5s 之后就直接隐藏了
        {
            //实时CD
            F_CheckNeedCoolDown();
            // Redraws only when the fraction has dropped since the last draw, so the mark only
            // ever shrinks between resets; for example, old 0.5 and new 0.48 redraws.
            if (m_OldCDPercent > 0.0F && m_CurCDPercent < m_OldCDPercent)
            {
                m_OldCDPercent = m_CurCDPercent;

                m_CoolDownMark.fillAmount = m_CurCDPercent;
                m_CoolDownMark.enabled = true;

                m_CoolDownTimeLab.enabled = true;

                // The label rounds up: 3.2 seconds left shows 4.
                m_CoolDownTimeLab.text = Mathf.CeilToInt(m_CurLeftCD).ToString();
            }
        }
    }
    void HideCDNum()
    {
        // With the time left zeroed, Update keeps hiding the countdown until F_CheckNeedCoolDown
        // runs again, from F_Refresh, ClickSkillItem or an outside caller.
        m_CurLeftCD = 0.0F;
        m_CurCDPercent = 0;
        m_OldCDPercent = 1;

        m_CoolDownMark.enabled = false;

        m_CoolDownTimeLab.enabled = false;
    }

    //点击或长按处理
    void ClickSkillItem()
    {
        // For the GodOne type, the stored item is swapped for the model's current god defence
        // skill before casting.
        if (m_SkillBtnType == EM_SkillBtnType.GodOne)
        {
            MU.Skill.SkillMgr.GetInstance().V_SkillModel.F_GetGodDefSkillId(); //策划要求再次获取最新的技能放出方便通知
            int sID = MU.Skill.SkillMgr.GetInstance().V_SkillModel.V_GodDefSkill;
            m_SkillItem = MU.Skill.SkillMgr.GetInstance().V_SkillModel.F_GetSkillItem(sID);
        }

        F_CheckNeedCoolDown();

        if (m_SkillItem != null)
        {
            //战斗回合 自动用技能
            if (MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoUseSkill) //自动
            {
                MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_WantNextUseSkill = m_SkillItem.V_SkillModelCfg;
            }
            else//手动
            {
                MU.Skill.SkillMgr.GetInstance().F_UserUseSkill(m_SkillItem.V_SkillModelCfg);
            }

            //自动战斗时候 玩家手动操作技能
            if (MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_AutoFightState)
            {
                MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoFightView.F_UserManualOperationSkill(m_SkillItem.V_ModelID);
            }
        }
    }

    //按键
    void OnPress(bool state)
    {
        // A release after a short press counts as a tap. A release after a hold does not fire
        // again, because the hold already fired from Update.
        if (state==false && m_IsPress && PressTime <= MaxClickTime)  //松开手指 点击
        {
            ClickSkillItem();
        }

        m_IsPress = state;
        PressTime = 0.0f;
    }

    /// <summary>
    /// Outside code can set the pressed state; setting it to false stops a running hold without
    /// firing a tap.
    /// </summary>
    public bool IsPress
    {
        set { m_IsPress = value; }
        get { return m_IsPress; }
    }
}
