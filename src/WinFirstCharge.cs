/*
 * First-charge reward window. Start wires the charge and claim buttons, sets their visibility from
 * the activity model's first-charge state, subscribes to that state's change event (released in
 * OnDestroy) and requests activity info for id 30001. Rewards come from that id's activity-open
 * config: each job-fitting entry clones the template item, and the clones are centred in one row.
 * Claiming sends a request and closes the window; charging opens the charge activity window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Data.Net;
using MU.Data.Config;
using MU.Common;
using MU.Scence.Battle;
using static Core.MVC.Notifier;

public class WinFirstCharge : BaseWindow
{
    [SerializeField]
    private FirstChargeItem m_chargeItem;
    [SerializeField]
    private UIButton m_chargeBtn;
    [SerializeField]
    private UIButton m_getBtn;

    /// <summary>
    /// The spacing between reward items and the width of each; one step between item centres is 78
    /// + 26 = 104.
    /// </summary>
    private float m_gap = 26f;
    private float m_wide = 78f;

    public override EM_WinType F_GetWinType()
    {
        return EM_WinType.WinFirstCharge;
    }
    public override bool F_CheckCanOpen()
    {
        return true;
    }

    protected override void OnDestroy()
    {
        UnBindModel(EM_ActivityEvent.FirstCharge, refreshFirstCharge);
        base.OnDestroy();
    }

    protected override void Start()
    {
        base.Start();
        EventDelegate.Add(m_chargeBtn.onClick, onChargeClick);
        EventDelegate.Add(m_getBtn.onClick, onGetClick);
        // Applied once right away so the buttons match the current state before any change event
        // arrives.
        refreshFirstCharge();
        Init(ActivityMgr.GetInstance().V_Model);
        BindModel(EM_ActivityEvent.FirstCharge, refreshFirstCharge);
        CActivities cfg = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(30001);
        if (cfg != null)
        {
            string msg = cfg.q_items_show;
            if (!string.IsNullOrEmpty(msg))
            {
                refreshAward(msg);
            }
        }
        // Sent after the binding above, so a state change that follows the reply can reach
        // refreshFirstCharge.
        ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(30001, (byte)16);
    }

    private void refreshFirstCharge(params object[] pParam)
    {
        int state = ActivityMgr.GetInstance().V_Model.V_FirstChargeState;
        // State 0 shows only the charge button, 1 shows only the claim button and 2 hides both;
        // any other value leaves the buttons as they were.
        switch (state)
        {
            case 0:
                m_chargeBtn.gameObject.SetActive(true);
                m_getBtn.gameObject.SetActive(false);
                break;
            case 1:
                m_chargeBtn.gameObject.SetActive(false);
                m_getBtn.gameObject.SetActive(true);
                break;
            case 2:
                m_chargeBtn.gameObject.SetActive(false);
                m_getBtn.gameObject.SetActive(false);
                break;
        }
    }

    private void onChargeClick()
    {
        UIManager.GetInstance().F_ShowWin(EM_WinType.WinChargeActivity, true, delegate(BaseWindow view)
        {
            MU.UI.activity.WinChargeActivity win = view as MU.UI.activity.WinChargeActivity;
            if (null != win)
            {
                win.F_ShowCharge();
            }
        }, true, false, false);
    }

    public override void F_OnCloseToDo()
    {
        base.F_OnCloseToDo();
    }

    private void onGetClick()
    {
        ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(30001, (byte)0);
        // The window closes right after the claim request is sent, without waiting for its reply.
        F_OnCloseToDo();
    }

    private void refreshAward(string pInfo)
    {
        List<FirstChargeItem> lst = new List<FirstChargeItem>();
        int job = BattleMgr.GetInstance().V_UserModel.V_Job;
        // Each entry is read as itemId_num_bind_jobs, split first on ';' and then on '_'.
        string[] strArrItems = pInfo.Split(new char[] { ';' });    // 分离多个道具,尾道具不需要分离，为空
        int isSpe = 0;
        for (int i = 0; i < strArrItems.Length; i++)
        {
            string[] strArr = strArrItems[i].Split(new char[] { '_' });
            int itemId = int.Parse(strArr[0]);
            int num = int.Parse(strArr[1]);
            int bind = int.Parse(strArr[2]);
            string Jobs = strArr[3];
            bool Is = UtilJob.IsFitJob(Jobs, job);
            if (Is)
            {
                FirstChargeItem item = GameObject.Instantiate(m_chargeItem.gameObject).GetComponent<FirstChargeItem>();
                item.transform.parent = m_chargeItem.transform.parent;
                item.transform.localScale = Vector3.one;
                item.gameObject.SetActive(true);
                item.F_Refresh(DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(itemId, 0));
                item.F_SetNum(num);
                item.F_SetBind(bind > 0);
                // Only the first entry that fits the job gets the special display.
                if (isSpe == 0)
                {
                    isSpe++;
                    item.F_SetSpeShow(true);
                }
                lst.Add(item);
            }
        }
        int count = lst.Count;
        float start = 0f;
        // This centres the row on x = 0. With 3 items, start = -104 * 1 = -104, which gives x =
        // -104, 0 and 104; with one item, start is 0.
        start = -(m_wide + m_gap) * ((count - 1) / 2f);
        for (int i = 0; i < lst.Count; i++)
        {
            lst[i].transform.localPosition = new Vector3(start + i * (m_wide + m_gap), 0f);
        }
    }
}
