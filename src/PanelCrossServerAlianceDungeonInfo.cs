/*
 * Siege info panel with a target tab and a rank tab. Start binds the two model events and requests
 * panel info, and Update requests data again for the visible tab once a second. UpdatePanelInfo
 * chooses which of the four target entries to show for stages 1 to 3, sets the stage texts, and
 * passes HP for all four entries to CrossServerAllianceItemInfo. UpdateRankInfo refreshes the rank
 * list rows. The static wall fields are shared with those entries and reset in OnDestroy, and
 * F_Refresh runs a separate one-second countdown label on TimerHeap.
 */
using System;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using MU.Common;
using MU.Data;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

public class PanelCrossServerAlianceDungeonInfo : BaseTabPanel
{
    [SerializeField]
    private UIToggle m_ToggleTarget;
    [SerializeField]
    private UIToggle m_ToggleRank;
    [SerializeField]
    private GameObject m_RootTarget;
    [SerializeField]
    private GameObject m_RootRank;
    [SerializeField]
    private UILabel m_ActiveTypeTargetL;
    [SerializeField]
    private UILabel m_DisActiveTypeTargetL;
    [SerializeField]
    private UILabel m_OverTime;
    /// <summary>
    /// Seconds left on the countdown; OnTimer lowers it once per tick.
    /// </summary>
    private int m_CDTime;
    private int m_type;

    [SerializeField]
    CrossServerAllianceItemInfo m_Item1;
    [SerializeField]
    CrossServerAllianceItemInfo m_Item2;
    [SerializeField]
    CrossServerAllianceItemInfo m_Item3;
    [SerializeField]
    CrossServerAllianceItemInfo m_Item4;
    [SerializeField]
    UILabel m_HasKillNumTip;
    [SerializeField]
    UILabel m_HasKillNumL;
    [SerializeField]
    UILabel m_StateTipL;
    [SerializeField]
    GameObject m_StateGo;
    [SerializeField]
    GameObject m_LastBgGo;

    [SerializeField]
    ScrollItemList m_RankListS;

    /// <summary>
    /// Replaced by each rank update; F_OnInitItem reads rows from it by index.
    /// </summary>
    List<GuildWarRank> m_rankList = new List<GuildWarRank>();

    /// <summary>
    /// TimerHeap id of the countdown; 0 means no timer is running.
    /// </summary>
    private uint m_Timer;


    /// <summary>
    /// True only after stage 1 while both gates still have HP; target entries read it to send
    /// players to a gate.
    /// </summary>
    public static bool V_WallHasRelive = false;
    /// <summary>
    /// Written by gate entries 1 and 2 during UpdateView and read by the other entries on click.
    /// </summary>
    public static Vector3 V_WallOneVec = Vector3.zero;
    public static Vector3 V_WallTwoVec = Vector3.zero;
    /// <summary>
    /// Time of the last request. Start and both tab clicks reset it, so the next automatic poll
    /// comes a full second after a manual request.
    /// </summary>
    float frameCount;

    /// <summary>
    /// Largest row count seen so far. It never shrinks, so rows beyond a shorter list are switched
    /// off.
    /// </summary>
    private int m_ShowRankCount = 0;

    /// <summary>
    /// Init must run before BindModel. The rank list is initialised before its load callback is
    /// set.
    /// </summary>
    void Start()
    {
        Init(CrossServerMgr.GetInstance().V_Model);
        m_RankListS.F_Init();
        m_RankListS.F_UpdateItemList();
        m_RankListS.F_SetItemLoadCallBack(F_OnInitItem);
        BindModel(EM_CrossServerAllianceEventType.UpdateGuildWarRankInfo, UpdateRankInfo);
        BindModel(EM_CrossServerAllianceEventType.UpdateGuildWarPanelInfo, UpdatePanelInfo);
        CrossServerMgr.GetInstance().V_NetLogic.F_ReqGuildWarPanelInfo();
        frameCount = Time.time;
        MU.Scence.Battle.EntityView.UserView UserView = MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
        if(UserView != null)
        {
            UserView.F_CrossServerAlliaceChangeNameColor();
        }
    }

    /// <summary>
    /// Switching tabs requests that tab's data at once instead of waiting for the next poll.
    /// </summary>
    public void OnClickButtonTarget()
    {
        m_ToggleTarget.value = true;
        m_RootTarget.SetActive(true);
        m_RootRank.SetActive(false);
        CrossServerMgr.GetInstance().V_NetLogic.F_ReqGuildWarPanelInfo();
        frameCount = Time.time;
    }

    public void OnClickButtonRank()
    {
        m_ToggleRank.value = true;
        m_RootTarget.SetActive(false);
        m_RootRank.SetActive(true);
        CrossServerMgr.GetInstance().V_NetLogic.F_ReqGuildWarRankInfo();
        frameCount = Time.time;
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// Called for each row the list loads; an index past the current list leaves that row as it is.
    /// </summary>
    void F_OnInitItem(GameObject Obj, int iIndex)
    {
        if (m_rankList != null)
        {
            if (m_rankList.Count > iIndex)
            {
                CrossServerAllianceRankInfo mShowItemData = Obj.GetComponent<CrossServerAllianceRankInfo>();
                mShowItemData.F_SetData(m_rankList[iIndex]);
            }
        }
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// The statics are reset so the next panel does not route players to stale wall points. The
    /// defend flag is cleared before the name colour is refreshed.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        V_WallHasRelive = false;
        V_WallOneVec = Vector3.zero;
        V_WallTwoVec = Vector3.zero;
        UnBindModel(EM_CrossServerAllianceEventType.UpdateGuildWarRankInfo, UpdateRankInfo);
        UnBindModel(EM_CrossServerAllianceEventType.UpdateGuildWarPanelInfo, UpdatePanelInfo);
        if (m_rankList != null)
        {
            m_rankList.Clear();
            m_rankList = null;
        }
        CrossServerMgr.GetInstance().V_Model.V_IsAllianceDefend = false;
        MU.Scence.Battle.EntityView.UserView UserView = MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
        if (UserView != null)
        {
            UserView.F_CrossServerAlliaceChangeNameColor();
        }
        m_ShowRankCount = 0;
        ClearTimer();
    }

    /// <summary>
    /// ClearTimer runs first, so m_Timer is always 0 and the inner check always passes. Example:
    /// cdTime 3 shows 3 right away, then 2, 1 and 0 on ticks 1000 ms apart, and the next tick
    /// brings it to -1, which clears and hides the label.
    /// </summary>
    public void F_Refresh(int cdTime)
    {
        ClearTimer();
        m_CDTime = cdTime;
        if (m_CDTime > 0)
        {
            if (m_Timer == 0)
            {
                m_OverTime.text = MU.Common.Util.F_Time2CNString(m_CDTime);
                m_Timer = TimerHeap.AddTimer(0, 1000, OnTimer);
            }

            NGUITools.SetActive(m_OverTime.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(m_OverTime.gameObject, false);
        }
    }

    private void OnTimer()
    {
        // Unity's overloaded null checks stop a tick that arrives after the panel is destroyed
        // from touching its objects.
        if (this != null && gameObject != null && m_OverTime != null)
        {
            m_CDTime--;
            if (m_CDTime < 0)
            {
                ClearTimer();
                return;
            }
            m_OverTime.text = MU.Common.Util.F_Time2CNString(m_CDTime);
        }
    }

    private void ClearTimer()
    {
        TimerHeap.DelTimer(m_Timer);
        if (m_OverTime != null)
        {
            NGUITools.SetActive(m_OverTime.gameObject, false);
            m_OverTime.text = string.Empty;
        }
        m_Timer = 0;
    }

    /// <summary>
    /// Destroying the panel's object runs OnDestroy, which resets the shared statics.
    /// </summary>
    private void OnEventQuitDungeonMessage(params object[] arg1)
    {
        UnityEngine.Object.Destroy(gameObject);
    }


    private void OnHandleDungeonMessage(params object[] arg1)
    {
    }

    /// <summary>
    /// Polls every second of game time, and only for the tab that is visible.
    /// </summary>
    void Update()
    {
        if (Time.time - frameCount >= 1)
        {
            frameCount = Time.time;
            if (m_RootRank.activeSelf)
            {
                CrossServerMgr.GetInstance().V_NetLogic.F_ReqGuildWarRankInfo();
            }
            else
            {
                CrossServerMgr.GetInstance().V_NetLogic.F_ReqGuildWarPanelInfo();
            }
        }
    }

    /// <summary>
    /// Example: with 10 rows shown before and 7 ranks now, m_ShowRankCount stays 10, rows 0 to 6
    /// are switched on and rows 7 to 9 off, and F_UpdateItemList then redraws them.
    /// </summary>
    void UpdateRankInfo(params object[] args)
    {
        if (args.Length < 1)
        {
            return;
        }
        ResGuildWarRankInfo info = args[0] as ResGuildWarRankInfo;
        if(info != null)
        {
            m_rankList = info.ranks;
            m_ShowRankCount = m_rankList.Count >= m_ShowRankCount ? m_rankList.Count : m_ShowRankCount;
            for (int i = 0; i < m_ShowRankCount; i++)
            {
                if (i < m_rankList.Count)
                {
                    m_RankListS.F_ResetItem(i, true);
                }
                else
                {
                    m_RankListS.F_ResetItem(i, false);
                }
            }
            m_RankListS.F_UpdateItemList();
        }
    }

    void UpdatePanelInfo(params object[] args)
    {
        if (args.Length < 1)
        {
            return;
        }
        ResGuildWarPanelInfo info = args[0] as ResGuildWarPanelInfo;
        if (info != null)
        {
            // Set here, before the entries update, so clicks after this message see the current
            // value.
            V_WallHasRelive = info.stage > 1 && info.leftDoor > 0 && info.rightDoor > 0;

            // defendOrAssault 1 is the value passed to the entries as isDefend. In that case the
            // camera's Y rotation is set from the int value of config entry 56 when the two
            // differ.
            if (info.defendOrAssault == 1)
            {
                m_ActiveTypeTargetL.text = Localization.Get("design_crossServer_siege_desc58");
                m_DisActiveTypeTargetL.text = Localization.Get("design_crossServer_siege_desc58");
                if (null != BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr)
                {
                    CCrossworldGlobal cv = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(56);
                    if (cv != null)
                    {
                        if (BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.m_rotationY != cv.q_int_value)
                        {
                            BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.m_rotationY = cv.q_int_value;
                        }
                    }
                }
            }
            else
            {
                m_ActiveTypeTargetL.text = Localization.Get("design_crossServer_siege_desc61");
                m_DisActiveTypeTargetL.text = Localization.Get("design_crossServer_siege_desc61");
            }
            // Stage 1 shows both gate entries and the extra background, and moves the state block
            // to y -54.
            if (info.stage == 1)
            {
                m_Item1.gameObject.SetActive(true);
                m_Item2.gameObject.SetActive(true);
                m_Item3.gameObject.SetActive(false);
                m_Item4.gameObject.SetActive(false);
                m_LastBgGo.SetActive(true);
                m_StateGo.transform.localPosition = new Vector3(m_StateGo.transform.localPosition.x, -54, m_StateGo.transform.localPosition.z);
                m_StateTipL.text = Localization.Get("design_crossServer_siege_desc60");
                // A gate counts as destroyed when its HP is zero and its maximum is positive.
                // Example: left gate 0 of 5000 and right gate 3000 of 5000 gives 1 of 2.
                int destroyedGates = 0;
                if (info.leftDoor == 0 && info.rightDoor == 0 && info.leftDoorMax > 0 && info.rightDoorMax > 0)
                {
                    destroyedGates = 2;
                }
                else if ((info.leftDoor == 0 && info.leftDoorMax > 0) || (info.rightDoor == 0 && info.rightDoorMax > 0))
                {
                    destroyedGates = 1;
                }

                if (info.defendOrAssault == 1)
                {
                    m_HasKillNumTip.text = string.Format(Localization.Get("design_crossServer_siege_desc59"), destroyedGates, 2);
                }
                else
                {
                    m_HasKillNumTip.text = string.Format(Localization.Get("design_crossServer_siege_desc62"), destroyedGates, 2);
                }
            }
            else if (info.stage == 2)
            {
                m_Item1.gameObject.SetActive(false);
                m_Item2.gameObject.SetActive(false);
                m_Item3.gameObject.SetActive(true);
                m_Item4.gameObject.SetActive(false);
                m_LastBgGo.SetActive(false);
                m_StateGo.transform.localPosition = new Vector3(m_StateGo.transform.localPosition.x, 17, m_StateGo.transform.localPosition.z);
                if (info.defendOrAssault == 1)
                {
                    m_StateTipL.text = Localization.Get("design_crossServer_siege_desc91");
                    m_HasKillNumTip.text = string.Format(Localization.Get("design_crossServer_siege_desc90"), info.middle == 0 && info.middleMax > 0 ? 1 : 0, 1);
                }
                else
                {
                    m_StateTipL.text = Localization.Get("design_crossServer_siege_desc91");
                    m_HasKillNumTip.text = string.Format(Localization.Get("design_crossServer_siege_desc92"), info.middle == 0 && info.middleMax > 0 ? 1 : 0, 1);
                }
            }
            else if (info.stage == 3)
            {
                m_Item1.gameObject.SetActive(false);
                m_Item2.gameObject.SetActive(false);
                m_Item3.gameObject.SetActive(false);
                m_Item4.gameObject.SetActive(true);
                m_LastBgGo.SetActive(false);
                m_StateGo.transform.localPosition = new Vector3(m_StateGo.transform.localPosition.x, 17, m_StateGo.transform.localPosition.z);
                if (info.defendOrAssault == 1)
                {
                    m_StateTipL.text = Localization.Get("design_crossServer_siege_desc64");
                    m_HasKillNumTip.text = string.Format(Localization.Get("design_crossServer_siege_desc63"), info.boss == 0 && info.bossMax > 0 ? 1 : 0, 1);
                }
                else
                {
                    m_StateTipL.text = Localization.Get("design_crossServer_siege_desc66");
                    m_HasKillNumTip.text = string.Format(Localization.Get("design_crossServer_siege_desc65"), info.boss == 0 && info.bossMax > 0 ? 1 : 0, 1);
                }

            }

            // All four entries are updated whether or not they are visible, so hidden gate entries
            // still resolve their points and publish the wall vectors.
            m_Item1.UpdateView(1, info.leftDoor, info.leftDoorMax, info.defendOrAssault == 1);
            m_Item2.UpdateView(2, info.rightDoor, info.rightDoorMax, info.defendOrAssault == 1);
            m_Item3.UpdateView(3, info.middle, info.middleMax, info.defendOrAssault == 1);
            m_Item4.UpdateView(4, info.boss, info.bossMax, info.defendOrAssault == 1);
        }
    }
}
