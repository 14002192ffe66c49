/*
 * Runs a charge-bar tip that fills over time at a rate tied to the player's attack speed.
 * F_InitTipsInfo resets the bar and can set a speed multiplier from global config.
 * OnAttackSpeedChange turns speed and multiplier into the time per charge unit, and Update
 * advances the bar until four units are stored. Each frame the tip closes itself once
 * V_SavingSkill drops below zero.
 */
using Core.Panel;
using MU;
using Define = MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Skill;
using UnityEngine;

public class TipsTimeBroken : BaseTips
{

    [SerializeField]
    private UISprite m_JinDuTiao;

    [SerializeField]
    private GameObject m_SaveFullEff;

    [SerializeField]
    private Transform m_MoveEff;

    /// <summary>
    /// Seconds per charge unit. It is zero before the first speed calculation, and Update skips its
    /// work in that case rather than dividing by zero.
    /// </summary>
    private float m_CachData;

    private float m_CurrentSaveTime;

    private float m_LastPercent;

    private float m_Max = 4f;
    private MU.Entity.User m_User
    {
        get
        {
            return BattleMgr.GetInstance().V_UserModel;
        }
    }

    private bool m_SaveFull = true;

    private int m_SpeedBase = 1;

    protected override void Awake()
    {
        base.Awake();
        Init(BattleMgr.GetInstance().V_UserModel);
        BindModel(Define.EM_Property.ATTACKSPEED, OnAttackSpeedChange);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        UnBindModel(Define.EM_Property.ATTACKSPEED, OnAttackSpeedChange);
    }

    /// <summary>
    /// Speed is clamped to at least 1 so the square root stays positive. At speed 10000 with base 1
    /// a unit takes 0.6 seconds, so the bar fills in 2.4 seconds; at 40000 a unit takes 0.3
    /// seconds.
    /// </summary>
    private void OnAttackSpeedChange(params object[] param)
    {
        long tSpeed = m_User.F_GetAttackSpeed();
        if (tSpeed<=1)
        {
            tSpeed = 1;
        }
        m_CachData = 0.6f / Mathf.Sqrt(tSpeed / 10000f) / m_SpeedBase;
    }

    public override void F_InitTipsInfo(params object[] pPar)
    {
        if (pPar.Length > 0)
        {
            bool isTiJia = (bool)pPar[0];
            if (isTiJia)
            {
                var data = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1411);
                if (data != null)
                {
                    // Integer division truncates, so a config value of 25000 gives a multiplier of
                    // 2.
                    m_SpeedBase = data.q_int_value/10000;
                }
            }
            else
            {
                m_SpeedBase = 1;
            }
        } 
        // With no parameter the previous multiplier is kept. The reset below runs either way, and
        // the speed recalculation comes last so it uses the multiplier just set.
        m_CurrentSaveTime = 0;
        m_SaveFull = false;
        m_JinDuTiao.fillAmount = 0.01f;
        m_LastPercent = -1;
        m_SaveFullEff.SetActive(false);
        m_MoveEff.gameObject.SetActive(true);
        m_MoveEff.localPosition = Vector3.zero;
        OnAttackSpeedChange();
    }

    protected override void OnCloseToDo()
    {

    }

    public override Define.EM_NewTipsShowType F_GetShowTipsType()
    {
        return Define.EM_NewTipsShowType.Replace;
    }

    public override Define.EM_TipsType F_GetTipsType()
    {
        return Define.EM_TipsType.TimeBroken;
    }

    void Update()
    {
        if (!m_SaveFull)
        {
            if (m_CachData == 0)
            {
                return;
            }
            m_CurrentSaveTime += Time.deltaTime;
            float ttemp = m_CurrentSaveTime / m_CachData;
            if (ttemp >= m_Max)
            {
                m_SaveFullEff.SetActive(true);
                m_SaveFull = true;
                m_JinDuTiao.fillAmount = 0.99f;
                ttemp = m_Max;
                m_MoveEff.gameObject.SetActive(false);
            }
            else
            {
                // Maps 0 to 4 units onto a fill of 0.01 to 0.99, so 2 units gives 0.5. The moving
                // effect then sits at fill times 90 along x.
                m_JinDuTiao.fillAmount = (ttemp / m_Max * 0.98f + 0.01f);
            }

            m_LastPercent = ttemp;
            m_MoveEff.localPosition = new Vector3(m_JinDuTiao.fillAmount*90, 0, 0);
        }

        // This check runs every frame, even after the bar is full.
        if (SkillMgr.GetInstance().V_SkillModel.V_SavingSkill < 0)
        {
            UIManager.GetInstance().F_CloseTips(Define.EM_TipsType.TimeBroken);
        }
    }
}
