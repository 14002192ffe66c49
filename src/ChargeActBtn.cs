/*
 * Shows a recharge entry button whose sprite and click target follow the activity model. Start
 * subscribes onRefreshBtn to the first-charge and combined-charge events, and OnDestroy
 * unsubscribes the same two. onRefreshBtn writes m_state, which onChargeClick reads to pick the
 * window to open.
 */
using Core.MVC;
using MU.Define;
using MU.Scence.Battle.Model;
using UnityEngine;
using MU.Scence.Battle;
using Core.Panel;
using MU.Scence;

public class ChargeActBtn : View
{
    #region mo
    [SerializeField]
    UISprite m_back;
    [SerializeField]
     UIButton m_chargeBtn;
    [SerializeField]
    UISprite m_redIcon;
    #endregion

    /// <summary>
    /// 0 opens the charge activity window and 1 opens the first-charge window; only onRefreshBtn
    /// sets it.
    /// </summary>
    int m_state = 0;

    void Start()
    {
        Init(MU.Scence.Battle.ActivityMgr.GetInstance().V_Model);
        BindModel(EM_ActivityEvent.FirstCharge, onRefreshBtn);
        BindModel(EM_ActivityEvent.CombineCharge, onRefreshBtn);
        // Refresh once so the button is correct before any bound event fires.
        onRefreshBtn();
        EventDelegate.Add(m_chargeBtn.onClick, onChargeClick);
    }

    void onChargeClick()
    {
        switch (m_state)
        {
            case 0:
                VersionManager.AddImportantEvent(ImportantEvent.Recharge);
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinChargeActivity,true);
                break;
                case 1:
                   UIManager.GetInstance().F_ShowWin(EM_WinType.WinFirstCharge,true);
                break;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        UnBindModel(EM_ActivityEvent.FirstCharge, onRefreshBtn);
        UnBindModel(EM_ActivityEvent.CombineCharge, onRefreshBtn);
    }

    void onRefreshBtn(params object[] pParam)
    {
        ActivityModel mo = ActivityMgr.GetInstance().V_Model;
        // Reset first, so a refresh that skips the first-charge branch falls back to state 0.
        m_state = 0;
        // First charge takes priority: when its state is not 2 and the feature is open, state 1 is
        // set and the combined-charge sprite check is skipped.
        if (mo.V_FirstChargeState != 2)
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.FirstChargeActivity))
            {
                m_state = 1;
                m_back.spriteName = "mainui_icon_0013";
                return;
            }
          
        }
        // Both sprite choices here keep state 0, so the click opens the charge activity window
        // either way.
        if (mo.V_CombineChargeInfo.V_OutofTime == false && FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.CombineChargeActivity))
        {
            m_back.spriteName = "mainui_icon_0064";
        }
        else
        {
            m_back.spriteName = "mainui_icon_0062";
        }
       
       
    }
     
}
