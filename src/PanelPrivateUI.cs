/*
 * Shows and edits the reminder settings held in the SystemSettingMgr model: a row of per-id
 * toggles, a pooled list of reminder rows, a remaining-time label and four ShunDisturb time
 * labels. Start binds the model's RemindOpen and ShunDisturb events and then draws everything from
 * the model, and OnRemindOpen reruns the same three refresh methods. Toggle clicks write through
 * the model and send each change with F_ChangeSystemSetting. F_ShowRenewals blocks edits while
 * reminders are closed or their time is lost. The ShunDisturb labels are pushed to the model and
 * the server only when the panel is destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Core.Panel;

using MU.Define;
using MU.UI;
using MU.Data.Config;

using MU.Scence.Battle;

public class PanelPrivateUI : BaseTabPanel
{
    [SerializeField]
    private UILabel m_TimeLabel;
    [SerializeField]
    private UIScrollView m_ScrollView;
    [SerializeField]
    private UIGrid m_UIGrid;
    [SerializeField]
    private GameObject m_Grid;
    [SerializeField]
    private GameObject m_RemindObj;

    /// <summary>
    /// Rows are indexed like the model's reminder list, reused when present, replaced in place when
    /// null, and hidden rather than destroyed when the list shrinks.
    /// </summary>
    private List<GameObject> m_ItemList = new List<GameObject>();

    /// <summary>
    /// Two pairs of two-digit numbers: indices 0 and 1 form the left pair and 2 and 3 the right
    /// pair. OnDestroy, SetShunDisturbTxt and both time alerts index into exactly these four
    /// labels.
    /// </summary>
    [SerializeField]
    private List<UILabel> m_TimeList = new List<UILabel>(); 
    /// <summary>
    /// Parallel to m_ConfigBtns by index, so F_RefreshConfigBtn needs at least as many buttons as
    /// ids. The state of id 0 also decides whether the time alerts may open.
    /// </summary>
    [SerializeField]
    private List<int> m_ConfigIds = new List<int>();  
    [SerializeField]
    private List<MyUIToggle> m_ConfigBtns = new List<MyUIToggle>();

    /// <summary>
    /// Set by OpenLeftTimeNum and OpenRightTimeNum to choose which label pair the alert edits.
    /// </summary>
    private bool m_bLeftTime = true;

    public PanelPrivateUI() { }

    private void Start()
    {
        Init(SystemSettingMgr.GetInstance().V_Model);

        BindModel(EM_SettingEventType.RemindOpen, OnRemindOpen);
        BindModel(EM_SettingEventType.ShunDisturb, OnShunDisturb);

        // This runs before the refreshes. If the stored string is empty, the labels keep their
        // designed text.
        SetShunDisturbTxt();

        F_RefreshConfigBtn();
        F_RefreshActivityList();
        F_RefreshLostTime();
    }

    protected override void OnDestroy()
    {
        //save the shungDisturb
        if (SystemSettingMgr.GetInstance().V_Model.V_IsRemindOpen && !SystemSettingMgr.GetInstance().V_Model.V_TimeLost )
        {
            // The labels are joined as "a:b;c:d". For example, 22, 00, 08, 00 gives "22:00;08:00",
            // which is the same format SetShunDisturbTxt splits. This only runs while reminders
            // are open and their time is not lost.
            string timeText = string.Empty;
            timeText += m_TimeList[0].text + ":";
            timeText += m_TimeList[1].text + ";";
            timeText += m_TimeList[2].text + ":";
            timeText += m_TimeList[3].text;

            // The model and the server are updated only when the joined text differs from the
            // stored value, so closing the panel without edits sends nothing.
            if (!string.IsNullOrEmpty(timeText) && SystemSettingMgr.GetInstance().V_Model.V_ShunDisturb != timeText)
            {
                SystemSettingMgr.GetInstance().V_Model.V_ShunDisturb = timeText;
                SystemSettingMgr.GetInstance().V_NetLogic.F_ChangeSystemSetting(100, timeText);

            }
        }

        base.OnDestroy();
    }

    public void OnRemindOpen(params object[] args)
    {
        F_RefreshConfigBtn();
        F_RefreshActivityList();
        F_RefreshLostTime();
    }

    public void OnShunDisturb(params object[] args)
    {
        SetShunDisturbTxt();
    }

    /// <summary>
    /// Returns only the largest nonzero unit, truncated. For example, 90061 seconds gives "1" plus
    /// the day text, 3700 gives "1" plus the hour text, and anything under 60 seconds, or zero or
    /// less, gives an empty string.
    /// </summary>
    private string GetLeftTimeText(int secs)
    {
        string retTimeStr = string.Empty;
        TimeSpan retTime = new TimeSpan(0, 0, secs);

        if (retTime.Days > 0)
        {
            retTimeStr = retTime.Days.ToString() + Localization.Get("ItemTip_Static_Day");
            return retTimeStr;
        }
        else if (retTime.Hours > 0)
        {
            retTimeStr = retTime.Hours.ToString() + Localization.Get("ItemTip_Static_Hour");
            return retTimeStr;
        }
        else if (retTime.Minutes > 0)
        {
            retTimeStr = retTime.Minutes.ToString() + Localization.Get("ItemTip_Static_Minute");
            return retTimeStr;
        }

        return retTimeStr;
    }

    private void SetShunDisturbTxt()
    {
        string shunDisturb = SystemSettingMgr.GetInstance().V_Model.V_ShunDisturb;

        if (string.IsNullOrEmpty(shunDisturb))
        {
            return;
        }


        List<string> shunDisturbNum = new List<string>();
        // Splits on ';' and then on ':', keeps only pieces with exactly two parts and flattens
        // them in order. For example, "22:00;08:00" becomes 22, 00, 08, 00.
        string[] shunSplit = shunDisturb.Split(new char[] { ';' });
        for (int i = 0; i < shunSplit.Length; i++)
        {
            string[] pair = shunSplit[i].Split(new char[] { ':' });

            if (pair.Length == 2)
            {
                for (int j = 0; j < pair.Length; j++)
                {
                    shunDisturbNum.Add(pair[j]);
                }
            }
        }

        // The labels change only when the parsed count equals the label count. A malformed or
        // partial string leaves all four untouched.
        if (shunDisturbNum.Count == m_TimeList.Count)
        {
            for (int i = 0; i < m_TimeList.Count; i++)
            {
                m_TimeList[i].text = shunDisturbNum[i];
            }
        }
    }

    public void F_RefreshLostTime()
    {
        string resultStr = string.Empty;

        // V_LostTime and the server time are subtracted as seconds. A positive difference is
        // formatted through GetLeftTimeText, and zero or less shows the over-time text.
        int lastSecs = SystemSettingMgr.GetInstance().V_Model.V_LostTime - BattleMgr.V_ServerTime;

        if (SystemSettingMgr.GetInstance().V_Model.V_IsRemindOpen)
        {
            if (lastSecs > 0)
            {
                resultStr = string.Format(Localization.Get("systemsetting_lefttime"), GetLeftTimeText(lastSecs));
            }
            else
            {
                resultStr = Localization.Get("systemsetting_hasovertime");
            }
        }
        // When reminders are closed, resultStr stays empty, so the label is cleared.
        m_TimeLabel.text = resultStr;
    }

    public void F_RefreshActivityList()
    {
        RemindItem item  = null;
        int curObjCount = m_ItemList.Count;
        // Rows show their stored per-id state only while reminders are open and not lost.
        // Otherwise every row is shown inactive.
        bool openState = SystemSettingMgr.GetInstance().V_Model.V_IsRemindOpen && !SystemSettingMgr.GetInstance().V_Model.V_TimeLost;
        // curObjCount is captured before the loop so the check after the loop can tell whether the
        // pool size differed from the reminder count.
        List<CSystemsetting> m_remindList = SystemSettingMgr.GetInstance().V_Model.F_GetAllRemind();

        for (int i = 0; i < m_remindList.Count; i++)
        {
            //no UIitem
            if (i >= m_ItemList.Count || m_ItemList[i] == null)
            {
                GameObject remindObj = UnityEngine.Object.Instantiate(m_RemindObj) as GameObject;
                remindObj.SetActive(true);
                // The clone is put under m_Grid and its local transform is reset, so the grid
                // positions it rather than keeping the template's offset.
                remindObj.transform.parent = m_Grid.transform;
                remindObj.transform.localPosition = Vector3.zero;
                remindObj.transform.localScale = Vector3.one;
                remindObj.transform.localRotation = Quaternion.identity;

                item = remindObj.GetComponent<RemindItem>();
                // If the clone has no RemindItem, it is still pooled but left uninitialised.
                if (null != item)
                {
                    item.F_Init(m_remindList[i].q_id, m_remindList[i].q_name, m_remindList[i].q_circle, m_remindList[i].q_time);
                    if (openState)
                    {
                        item.F_Active(SystemSettingMgr.GetInstance().V_Model.F_GetRemindState(m_remindList[i].q_id));
                    }
                    else
                    {
                        item.F_Active(false);
                    }
                    item.F_SetScrollView(m_ScrollView);
                }
                //init extend list
                if (i >= m_ItemList.Count)
                {
                    m_ItemList.Add(remindObj);
                }
                else
                {
                    m_ItemList[i] = remindObj;
                }
            }
            else
            {
                m_ItemList[i].SetActive(true);
                // A reused row got its scroll view when it was created, so only its data and
                // active state are refreshed.
                item = m_ItemList[i].GetComponent<RemindItem>();

                item.F_Init(m_remindList[i].q_id, m_remindList[i].q_name, m_remindList[i].q_circle, m_remindList[i].q_time);
                if (openState)
                {
                    item.F_Active(SystemSettingMgr.GetInstance().V_Model.F_GetRemindState(m_remindList[i].q_id));
                }
                else
                {
                    item.F_Active(false);
                }
            }
        }
        // The grid is repositioned only when the count changed. For example, 5 pooled rows and 3
        // reminders hides rows 3 and 4. With 3 pooled rows and 5 reminders, two rows are added and
        // none are hidden, but the grid is still repositioned.
        if (curObjCount != m_remindList.Count)
        {
            curObjCount = m_remindList.Count;
            for (int i = curObjCount; i < m_ItemList.Count; i++)
            {
                m_ItemList[i].SetActive(false);
            }
            m_UIGrid.repositionNow = true;
            m_ScrollView.ResetPosition();
        }
    }

    //refresh config ui
    public void F_RefreshConfigBtn()
    {
        for (int i = 0; i < m_ConfigIds.Count; i++)
        {
            // Both the Set call and the value field are given the model's state for the id.
            m_ConfigBtns[i].Set(SystemSettingMgr.GetInstance().V_Model.F_GetRemindState(m_ConfigIds[i]));
            m_ConfigBtns[i].value = SystemSettingMgr.GetInstance().V_Model.F_GetRemindState(m_ConfigIds[i]);
        }
    }

    public int GetButtonConfigId(GameObject Obj)
    {
        // The index is the part of the object name after the first underscore. For example,
        // "Tog_2" maps to m_ConfigIds[2]. A name without an underscore, or an index at or past the
        // count, gives 0. Non-numeric text makes int.Parse throw.
        string[] index = Obj.name.Split(new char[] { '_' });
        if (index.Length > 1)
        {
            int i = int.Parse(index[1]);
            if (i < m_ConfigIds.Count)
                return m_ConfigIds[i];
        }
        return 0;
    }

    //buttonUI
    public void OnConfigTogBtnClick(bool val, MyUIToggle Toggle)
    {
        // While the free notice time has run out, the VIP window opens, no setting changes and the
        // toggle shows the stored state again.
        if (BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_FreeNoticeTimeLost())
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipPrivate, false, null, true, false, false);
            Toggle.Set(SystemSettingMgr.GetInstance().V_Model.F_GetRemindState(GetButtonConfigId(Toggle.gameObject)));
            return;
        }

        int id = GetButtonConfigId(Toggle.gameObject);

        // Turning on goes through F_ShowRenewals first. If that returns true, the toggle is reset
        // to off and nothing is stored. Otherwise the change is sent as "id;1" only when it
        // differs from the model.
        if (val)
        {
            if (!F_ShowRenewals(val))
            {
                if (val != SystemSettingMgr.GetInstance().V_Model.F_GetRemindState(id))
                {
                    SystemSettingMgr.GetInstance().V_Model.F_ChangeRemindState(id, val);
                    SystemSettingMgr.GetInstance().V_NetLogic.F_ChangeSystemSetting(1, string.Format("{0};{1}", id, val ? "1" : "0"));
                }
            }
            else
            {
                Toggle.Set(false);
            }
        }
        else if (SystemSettingMgr.GetInstance().V_Model.V_IsRemindOpen && !SystemSettingMgr.GetInstance().V_Model.V_TimeLost && val != SystemSettingMgr.GetInstance().V_Model.F_GetRemindState(id))
        {
            SystemSettingMgr.GetInstance().V_Model.F_ChangeRemindState(id, val);
            SystemSettingMgr.GetInstance().V_NetLogic.F_ChangeSystemSetting(1, string.Format("{0};{1}", id, val ? "1" : "0"));
        }
    }

    public void OpenLeftTimeNum()
    {
        // The alert opens only when F_ShowRenewals returns false and config id 0 is on. It is
        // seeded with int.Parse of the labels, so they must hold integer text.
        if (!F_ShowRenewals(true) && SystemSettingMgr.GetInstance().V_Model.F_GetRemindState(m_ConfigIds[0]))
        {
            m_bLeftTime = true;

            // With m_bLeftTime set to true just above, this method edits labels 0 and 1.
            int iFirst = 0;
            int iSecond = 1;

            if (!m_bLeftTime)
            {
                iFirst = 2;
                iSecond = 3;
            }

            UIManager.GetInstance().F_ShowAlert(EM_AlertType.DataNumAlert, null,
                (BaseAlert view) =>
                {
                    DateNumAlert da = view as DateNumAlert;
                    da.F_Init(int.Parse(m_TimeList[iFirst].text), int.Parse(m_TimeList[iSecond].text),
                        new Action<int, int>(
                            (int num1, int num2) =>
                            {
                                // Values under 10 are zero-padded to two digits, so 7 becomes "07"
                                // and 15 stays "15". The labels alone change here, and OnDestroy
                                // saves them later.
                                if (num1 < 10)
                                {
                                    m_TimeList[iFirst].text = "0" + num1;
                                }
                                else
                                {
                                    m_TimeList[iFirst].text = string.Empty + num1;
                                }

                                if (num2 < 10)
                                {
                                    m_TimeList[iSecond].text = "0" + num2;
                                }
                                else
                                {
                                    m_TimeList[iSecond].text = string.Empty + num2;
                                }
                            }
                        )
                    );
                }, null, true, false
            );
        }
    }

    public void OpenRightTimeNum()
    {
        if (!F_ShowRenewals(true) && SystemSettingMgr.GetInstance().V_Model.F_GetRemindState(m_ConfigIds[0]))
        {
            // With m_bLeftTime set to false, the indices switch to 2 and 3, so this alert edits
            // the right pair.
            m_bLeftTime = false;

            int iFirst = 0;
            int iSecond = 1;

            if (!m_bLeftTime)
            {
                iFirst = 2;
                iSecond = 3;
            }

            UIManager.GetInstance().F_ShowAlert(EM_AlertType.DataNumAlert, null,
                (BaseAlert view) =>
                {
                    DateNumAlert da = view as DateNumAlert;
                    da.F_Init(int.Parse(m_TimeList[iFirst].text), int.Parse(m_TimeList[iSecond].text), 
                        new Action<int, int>(
                            (int num1, int num2) =>
                            {
                                // The same two-digit padding as the left pair applies, and nothing
                                // is saved until OnDestroy.
                                if (num1 < 10)
                                {
                                    m_TimeList[iFirst].text = "0" + num1;
                                }
                                else
                                {
                                    m_TimeList[iFirst].text = string.Empty + num1;
                                }

                                if (num2 < 10)
                                {
                                    m_TimeList[iSecond].text = "0" + num2;
                                }
                                else
                                {
                                    m_TimeList[iSecond].text = string.Empty + num2;
                                }
                            }
                        )
                    );
                }, null, true, false
            );
        }
    }


    //check bin show renewals
    public bool F_ShowRenewals(bool bOpen)
    {
        // When reminders are closed or their time is lost, this passes bOpen to F_OpenRemind and
        // returns true. Callers treat true as "do not apply the edit".
        if (!SystemSettingMgr.GetInstance().V_Model.V_IsRemindOpen || SystemSettingMgr.GetInstance().V_Model.V_TimeLost)
        {
            SystemSettingMgr.GetInstance().V_Model.F_OpenRemind(bOpen);

            return true;
        }
        // In every other case it returns false with no side effect, and the caller's edit goes
        // ahead.
        return false;

    }
}
