/*
 * Drives one siege target entry. UpdateView turns server HP into a percent label, a slider, a
 * dead-state mask and an icon tint, and on an early update it resolves the entry's world points
 * from config strings. When the local side defends and HP drops, an attack flag stays raised for
 * three seconds, and Update shows or hides the attack effect from that flag every frame. A click
 * moves the player to a chosen point, and the move-end event, subscribed only while enabled,
 * switches auto fight on if the player stopped within 7.3 units of it. Gate entries 1 and 2 write
 * their points into the panel's static wall vectors, and the other entries read them when picking
 * a destination.
 */
using MU;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

public class CrossServerAllianceItemInfo : MonoBehaviour
{
    [SerializeField]
    UILabel m_NameL;
    [SerializeField]
    UILabel m_ProgressL;
    [SerializeField]
    UISlider m_HpSlider;
    [SerializeField]
    GameObject m_HasSkillMaskGo;
    [SerializeField]
    UILabel m_killDescL;
    [SerializeField]
    UIButton m_ClickBtn;
    [SerializeField]
    UISprite m_iconS;
    [SerializeField]
    public GameObject m_AttackEffect;

    /// <summary>
    /// -1 means no HP has been seen yet, so the first UpdateView always counts as a change;
    /// OnDisable sets it back so the next update after re-enabling repaints everything.
    /// </summary>
    long m_currentHp = -1;
    /// <summary>
    /// Destination of the last click, compared with the player's position when movement ends.
    /// </summary>
    Vector3 m_currentPos = Vector3.zero;
    /// <summary>
    /// Zero means the entry's points are not resolved yet; UpdateView fills them in only while this
    /// is still zero.
    /// </summary>
    Vector3 m_pos = Vector3.zero;
    /// <summary>
    /// Second point for gate entries; the player walks to it when it is closer in z than m_pos.
    /// </summary>
    Vector3 m_pos1 = Vector3.zero;
    /// <summary>
    /// Revive point, set only for gate entries on the defending side; it stays zero when config
    /// entry 66 is missing or has fewer than two entries.
    /// </summary>
    Vector3 m_pos2 = Vector3.zero;
    /// <summary>
    /// Set by a click and cleared at the next move end, so only moves started from this entry can
    /// switch auto fight on.
    /// </summary>
    bool _isTrace = false;
    bool m_isWall = false;
    /// <summary>
    /// Read every frame by Update; raised by SetAttacEffectShow and lowered by SetAttacEffectHide
    /// or OnEnable.
    /// </summary>
    bool _isAttacked = false;

    /// <summary>
    /// pos is the entry index from 1 to 4, and only 1 and 2 count as gates. Nothing below runs
    /// unless hpValue differs from the stored HP. Example: HP 2500 of 10000 shows "25%" and a
    /// slider at 0.25.
    /// </summary>
    public void UpdateView(int pos, long hpValue, long hpMax, bool isDefend)
    {
        m_isWall = pos < 3;
        if (m_currentHp != hpValue)
        {
            long hpLast = m_currentHp;
            m_currentHp = hpValue;
            if (hpMax > 0)
            {
                // Integer division truncates, so 999 of 10000 shows "9%"; a zero maximum takes the
                // else branch and displays full health.
                m_ProgressL.text = (m_currentHp * 100 / hpMax) + "%";
                m_HpSlider.value = m_currentHp * 1.0f / hpMax;
            }
            else
            {
                m_ProgressL.text = "100%";
                m_HpSlider.value = 1.0f;
            }
            
            // An entry counts as dead when HP is zero and the maximum is positive; with a zero
            // maximum it stays in the live display.
            m_HasSkillMaskGo.SetActive(m_currentHp == 0 && hpMax > 0);
            m_iconS.color = (m_currentHp == 0 && hpMax != 0) ? Color.black : Color.white;
            NGUITools.SetActive(m_killDescL.gameObject, m_currentHp == 0 && hpMax > 0, false);
            NGUITools.SetActive(m_HpSlider.gameObject, !(m_currentHp == 0 && hpMax != 0), false);
            if (isDefend)
            {
                // On death, a pending hide is run at once, so the effect does not linger for the
                // rest of the three seconds.
                if (m_currentHp <= 0)
                {
                    if (IsInvoking("SetAttacEffectHide"))
                    {
                        CancelInvoke("SetAttacEffectHide");
                        SetAttacEffectHide();
                    }
                }
                else
                {
                    // Only a drop from a known positive HP counts as a hit, so the first update
                    // (hpLast -1) never starts the effect. While a hide is pending, more drops do
                    // not extend the three seconds.
                    if (hpLast > 0 && m_currentHp < hpLast)
                    {
                        if (!IsInvoking("SetAttacEffectHide"))
                        {
                            SetAttacEffectShow();
                            Invoke("SetAttacEffectHide", 3.0f);
                        }
                    }
                }
            }
            

            // This block sits inside the HP-change branch, so points are resolved on the first HP
            // change and are not re-read after that.
            if (m_pos == Vector3.zero)
            {
                CCrossworldGlobal temp = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(50);
                if (temp != null)
                {
                    // The value holds ';'-separated entries. Gate entries each hold two
                    // '|'-separated points. A point is '_'-separated, and its fields 1 and 2 are
                    // the grid x and y; for example "p_12_34" becomes grid (12, 34), which is then
                    // converted to world space.
                    string[] str = temp.q_string_value.Split(';');
                    if (pos < 3)
                    {
                        // Entry index is pos - 1, so gate 1 reads the first entry and gate 2 the
                        // second.
                        string[] strPosition = str[pos - 1].Split('|');
                        //防御方看城门和里程碑全部在里程碑位置 进攻方 第一个点是城门的位置 第二个点是里程碑的位置
                        if (isDefend)
                        {
                            m_pos = MU.Entity.EntityPos.F_Grid2World(new Vector2(float.Parse(strPosition[1].Split('_')[1]), float.Parse(strPosition[1].Split('_')[2])));
                            m_pos1 = MU.Entity.EntityPos.F_Grid2World(new Vector2(float.Parse(strPosition[0].Split('_')[1]), float.Parse(strPosition[0].Split('_')[2])));
                            //进攻复活超级传送点
                            CCrossworldGlobal temp1 = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(66);
                            string[] revivePoints = null;
                            if (temp1 != null)
                            {
                                revivePoints = temp1.q_string_value.Split(';');
                            }

                            // The defending side publishes m_pos1, its second point, as the wall
                            // vector; the attacking branch below publishes m_pos.
                            if (pos == 1)
                            {
                                //左边点
                                PanelCrossServerAlianceDungeonInfo.V_WallOneVec = m_pos1;
                                // At least two revive entries are required even though gate 1 uses
                                // only index 0.
                                if (revivePoints != null && revivePoints.Length > 1)
                                {
                                    m_pos2 = MU.Entity.EntityPos.F_Grid2World(new Vector2(float.Parse(revivePoints[0].Split('_')[1]), float.Parse(revivePoints[0].Split('_')[2])));
                                }
                            }
                            else if (pos == 2)
                            {
                                //右边城门
                                PanelCrossServerAlianceDungeonInfo.V_WallTwoVec = m_pos1;
                                if (revivePoints != null && revivePoints.Length > 1)
                                {
                                    m_pos2 = MU.Entity.EntityPos.F_Grid2World(new Vector2(float.Parse(revivePoints[1].Split('_')[1]), float.Parse(revivePoints[1].Split('_')[2])));
                                }
                            }
                        }
                        else
                        {
                            m_pos = MU.Entity.EntityPos.F_Grid2World(new Vector2(float.Parse(strPosition[0].Split('_')[1]), float.Parse(strPosition[0].Split('_')[2])));
                            m_pos1 = MU.Entity.EntityPos.F_Grid2World(new Vector2(float.Parse(strPosition[1].Split('_')[1]), float.Parse(strPosition[1].Split('_')[2])));
                            if (pos == 1)
                            {
                                PanelCrossServerAlianceDungeonInfo.V_WallOneVec = m_pos;
                            }
                            else if (pos == 2)
                            {
                                PanelCrossServerAlianceDungeonInfo.V_WallTwoVec = m_pos;
                            }
                        }
                    }
                    else
                    {
                        // Entries 3 and 4 are single points read from the same ';' list, at
                        // indexes 2 and 3.
                        m_pos = MU.Entity.EntityPos.F_Grid2World(new Vector2(float.Parse(str[pos - 1].Split('_')[1]), float.Parse(str[pos - 1].Split('_')[2])));
                    }
                }
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // Registered once, in Start, so repeated enable cycles do not add more click handlers.
        EventDelegate.Add(m_ClickBtn.onClick, ClickBtnHandler);
    }
    void OnEnable()
    {
        _isAttacked = false;
        // OnDisable removes the handler again. Delegates compare by target and method, so removing
        // a new instance detaches the one added here.
        BattleMgr.GetInstance().V_AllViewMgr.V_UserView.GetUserMotor().OnMoveEnd += new VoidDelegate(OnMoveToNPCEnd);
    }

    void OnDisable()
    {
        m_currentHp = -1;
        BattleMgr.GetInstance().V_AllViewMgr.V_UserView.GetUserMotor().OnMoveEnd -= new VoidDelegate(OnMoveToNPCEnd);
    }

    /// <summary>
    /// Auto fight is paused for the move by setting AutoFightMove and calling PreChangeState10. If
    /// auto fight is off, auto skill use is switched off instead. The destination is then chosen
    /// and stored in m_currentPos for the distance check at move end.
    /// </summary>
    void ClickBtnHandler()
    {
        MU.Scence.Battle.EntityView.UserView UserView = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
        if (BattleMgr.GetInstance().V_UserModel.V_AutoFightState)
        {
            UserView.AutoFightMove = true;
            UserView.V_AutoFightView.PreChangeState10();
        }
        else if (BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoUseSkill)
        {
            BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoUseSkill = false;
        }
        _isTrace = true;
        if (m_isWall)
        {
            // For gates, the point whose z is closer to the player's z wins, and a tie goes to
            // m_pos.
            if (Mathf.Abs(UserView.V_EntityPos.V_World.z - m_pos.z) <= Mathf.Abs(UserView.V_EntityPos.V_World.z - m_pos1.z))
            {
                if (CrossServerMgr.GetInstance().V_Model.V_IsAllianceDefend)
                {
                    // Defenders then take the nearer of m_pos and the revive point by
                    // straight-line distance; a tie goes to m_pos2. If m_pos2 was never set, it is
                    // compared as the world origin.
                    if (Vector3.Distance(UserView.V_EntityPos.V_World, m_pos2) > Vector3.Distance(UserView.V_EntityPos.V_World, m_pos))
                    {
                        m_currentPos = m_pos;
                        UserView.F_Move(m_pos);
                    }
                    else
                    {
                        m_currentPos = m_pos2;
                        UserView.F_Move(m_pos2);
                    }
                }
                else
                {
                    m_currentPos = m_pos;
                    UserView.F_Move(m_pos);
                }
            }
            else
            {
                m_currentPos = m_pos1;
                UserView.F_Move(m_pos1);
            }
        }
        else
        {
            // For the other targets, the nearer wall vector is used only when V_WallHasRelive is
            // set and the player's z is at or below both wall vectors' z. A distance tie picks
            // wall two. In every other case the player walks to m_pos.
            if (PanelCrossServerAlianceDungeonInfo.V_WallHasRelive)
            {
                if (UserView.V_EntityPos.V_World.z <= PanelCrossServerAlianceDungeonInfo.V_WallOneVec.z)
                {
                    if (UserView.V_EntityPos.V_World.z <= PanelCrossServerAlianceDungeonInfo.V_WallTwoVec.z)
                    {
                        if (Vector3.Distance(UserView.V_EntityPos.V_World, PanelCrossServerAlianceDungeonInfo.V_WallOneVec) < Vector3.Distance(UserView.V_EntityPos.V_World, PanelCrossServerAlianceDungeonInfo.V_WallTwoVec))
                        {
                            m_currentPos = PanelCrossServerAlianceDungeonInfo.V_WallOneVec;
                            UserView.F_Move(PanelCrossServerAlianceDungeonInfo.V_WallOneVec);
                        }
                        else
                        {
                            m_currentPos = PanelCrossServerAlianceDungeonInfo.V_WallTwoVec;
                            UserView.F_Move(PanelCrossServerAlianceDungeonInfo.V_WallTwoVec);
                        }
                        return;
                    }
                }
            }
            m_currentPos = m_pos;
            UserView.F_Move(m_pos);
        }
    }

    /// <summary>
    /// The motor raises this on every move end while the entry is enabled. _isTrace limits it to
    /// moves started by a click, and it is cleared whether or not auto fight is switched on.
    /// </summary>
    void OnMoveToNPCEnd()
    {
        if (_isTrace)
        {
            float dis = Vector3.Distance(BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_EntityPos.V_World, m_currentPos);
            // A player who stops 7.3 units or more from the target does not get auto fight
            // switched on.
            if (dis < 7.3f)
            {
                BattleMgr.GetInstance().V_UserModel.V_AutoFightState = true;
            }
            _isTrace = false;
        }
    }

    void SetAttacEffectShow()
    {
        _isAttacked = true;
    }

    void SetAttacEffectHide()
    {
        if (this.gameObject == null)
        {
            return;
        }
        _isAttacked = false;
    }

    /// <summary>
    /// The dead-state mask overrides the attack flag: while the mask is active the effect is hidden
    /// even during an attack. The activeSelf checks keep SetActive from being called on every
    /// frame.
    /// </summary>
    void Update()
    {
        if (_isAttacked)
        {
            if (m_HasSkillMaskGo.activeSelf)
            {
                if (m_AttackEffect.activeSelf)
                {
                    m_AttackEffect.SetActive(false);
                }
                return;
            }
            if (!m_AttackEffect.activeSelf)
            {
                m_AttackEffect.SetActive(true);
            }
        }
        else
        {
            if (m_AttackEffect.activeSelf)
            {
                m_AttackEffect.SetActive(false);
            }
        }
    }
}
