/*
 * Lets the player bid guild score against a chosen guild. The bid is stored as text in m_numL. It
 * is raised or lowered in steps of baseScore, a value read once from cross-world config entry 45,
 * or set with a pop-up keyboard. F_SetData fills the description and starts the bid at the booked
 * score plus one step. Confirming checks the bid against the minimum raise and against the guild's
 * own score, then sends the declare-war request. The window closes after every confirm, whether
 * the bid was sent or not.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using System;
using MU.Data;
using MU.Data.Net;
using MU.Data.Config;
using MU.Manager;
using MU.UI;
using MU.Common;

public class WinDataFightScore : BaseWindow
{
	#region 成员变量
    [SerializeField]
    private UILabel m_DescL;
    [SerializeField]
    private UIButton m_EnsureBtn;
    [SerializeField]
    private UIButton m_CancelBtn;
    [SerializeField]
    private UIButton m_NumInputBtn;
    [SerializeField]
    private UIButton m_addBtn;
    [SerializeField]
    private UIButton m_delBtn;
    [SerializeField]
    private UILabel m_numL;

    /// <summary>
    /// Target guild and the player's guild score, both set by F_SetData and read when the bid is
    /// confirmed.
    /// </summary>
    private CrossGuildInfo m_info;
    private int m_myGuildScore;
    private int m_min = 0;
    /// <summary>
    /// -1 means the step has not been loaded from config yet. It stays -1 if the config entry is
    /// missing.
    /// </summary>
    private int baseScore = -1;  // 保底数量
    /// <summary>
    /// Lower and upper bounds used when clamping keyboard input.
    /// </summary>
    private int m_max = 99999;  // 报名最大数量

    #endregion
    #region 属性访问器	
    #endregion
    #region Unity回调

    protected override void Start()
    {
        base.Start();
        InitAdd();

        EventDelegate.Add(m_EnsureBtn.onClick, EnsureBtnHandler);
        EventDelegate.Add(m_CancelBtn.onClick, CancelBtnHandler);
        EventDelegate.Add(m_addBtn.onClick, F_AddBtnHandler);
        EventDelegate.Add(m_delBtn.onClick, F_DelBtnHandler);
        EventDelegate.Add(m_NumInputBtn.onClick, F_OpenCostKeyBoardHandler);
    }

    /// <summary>
    /// Loads baseScore only once. It takes the part after the first underscore of the config
    /// string, so "x_50" gives 50. F_SetData also calls this, in case it runs before Start.
    /// </summary>
    private void InitAdd()
    {
        if (baseScore == -1)
        {
            CCrossworldGlobal cData = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(45);
            if (cData != null)
            {
                baseScore = int.Parse(cData.q_string_value.Split('_')[1]);
            }
        }
    }

    void Update()
	{


	}
	#endregion
	
	#region 覆盖方法
	public override bool F_CheckCanOpen()
	{
		ShowSecondLevelWindowEffect();
		return true;
	}
	
	public override EM_WinType F_GetWinType()
	{
		return EM_WinType.WinDataFightScore;
	}
	
	#endregion

	#region 成员方法
    public void F_SetData(int myScore,CrossGuildInfo info)
    {
        InitAdd();
        m_info = info;
        m_myGuildScore = myScore;
        if (m_info != null)
        {
            CSystemmessage cSysData = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220046);
            if (cSysData != null)
            {
                m_DescL.text = string.Format(cSysData.q_system_message, m_info.bookedScore);
                // The bid starts one step above the booked score. For example, booked 300 with a
                // step of 50 starts at 350.
                m_numL.text = (m_info.bookedScore + baseScore).ToString();
            }
        }
    }
	void OnDisable ()
	{

    }

    //点击确定按钮
    void EnsureBtnHandler()
    {
        // With 300 booked and a step of 50, a bid of 340 fails the raise check because 40 is less
        // than 50. A bid of 350 passes that check, but is still refused if it is more than the
        // guild's own score.
        if (m_info != null && !string.IsNullOrEmpty(m_numL.text))
        {
            int bid = int.Parse(m_numL.text);
            CSystemmessage cSysData = null;
            if (bid - m_info.bookedScore < baseScore)    // 每次最低增加量取自配置
            {
                cSysData = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220047);
                if (cSysData != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { cSysData.q_system_message }, false, true);
                }
                OnClickCloseBtn();
                return;
            }
            if (bid > m_myGuildScore)
            {
                cSysData = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220045);
                if (cSysData != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { cSysData.q_system_message }, false, true);
                }
                OnClickCloseBtn();
                return;
            }
            // Only a bid that passes both checks is sent. The request carries the target guild id
            // and the full bid amount.
            MU.Scence.Battle.CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildDeclareWarMessage(m_info.id, bid);
            OnClickCloseBtn();
        }
    }

    //点击增加按钮 每次增加保底积分
    void F_AddBtnHandler()
    {
        int score = int.Parse(m_numL.text);
        if (score > m_max)
        {
            score = m_max;
        }
        m_numL.text = (score + baseScore).ToString();
    }

    //点击减少按钮 每次减少保底积分
    void F_DelBtnHandler()
    {
        // Subtracts one step and floors the result at m_min. For example, 30 with a step of 50
        // becomes 0.
        int score = int.Parse(m_numL.text) - baseScore;
        if (score < m_min)
        {
            score = m_min;
        }
        m_numL.text = score.ToString();
    }

    void CancelBtnHandler()
    {
        OnClickCloseBtn();
    }

    //点击文本 打开键盘
    void F_OpenCostKeyBoardHandler()
    {
        UIManager.GetInstance().F_ShowAlert(EM_AlertType.KeyBordTips, null, (view) =>
        {
            KeyBoard keyBord = view as KeyBoard;
            keyBord.transform.parent = m_numL.transform;
            keyBord.transform.localPosition = new Vector3(-150f, -100f, 0f);
            keyBord.F_Init((t) =>
            {
                if (t >= m_max)
                {
                    t = m_max;
                    m_numL.text = t.ToString();
                }
                else if (t <= m_min)
                {
                    t = m_min;
                    m_numL.text = t.ToString();
                }
                else
                {
                    m_numL.text = t.ToString();
                }
            }, EM_KeyBoardDir.Down);
        });
    }
    #endregion
}
