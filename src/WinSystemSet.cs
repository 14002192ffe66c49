/*
 * System settings window built on a tab grid. Awake cuts the tabs down to one when the player is
 * in a Titans battle. Start tags the grid with this window type and chains a guide step onto the
 * open effect's finish. OnDestroy writes the role settings to file and hides the offline guide.
 * V_CheckAutoSell is only ever raised by F_SetAutoSell.
 */
using UnityEngine;
using MU.UI.Common;
using MU.Manager;
using MU.Scence.Battle;
using MU.Define;
using MU.UI;

/// <summary>
/// Class for System set.
/// </summary>

public class WinSystemSet : Core.Panel.BaseWindow {
    #region UI定义

    [SerializeField]
    private TabPanelGrid m_TabBtnList;


    #endregion
    public bool V_CheckAutoSell=false;

    public void F_SetAutoSell()
    {
        V_CheckAutoSell = true;
    }
    public override MU.Define.EM_WinType F_GetWinType()
    {
        return MU.Define.EM_WinType.WinSystemSet;
    }



    protected override void Awake()
    {
        base.Awake();
        if (TitansWarMgr.GetInstance().V_Model.F_IsInTitansBattle())
        {
            TabPanelGrid tp = this.transform.Find("Frame/BtnGrid").GetComponent<TabPanelGrid>();
            if (tp != null)
            {
                // Tabs are removed from the last to the first so RemoveAt never shifts an index
                // not yet visited. With four tabs, indices 3, 2 and 0 are hidden and removed, and
                // the former tab 1 is left alone at index 0, in tab 0's old position.
                int count = tp.V_AllTabBtn.Count - 1;
                //变换了坐标位置
                tp.V_AllTabBtn[1].TabBtn.transform.localPosition = tp.V_AllTabBtn[0].TabBtn.transform.localPosition;
                for (int i = count; i > -1; i--)
                {
                    if (i == 1)
                        continue;
                    tp.V_AllTabBtn[i].TabBtn.gameObject.SetActive(false);
                    tp.V_AllTabBtn.RemoveAt(i);
                }
            }
        }
    }

    protected override void Start() {
        base.Start();
        m_TabBtnList.TabListFormWinType = this.F_GetWinType();
        // OnWinEffectFinish runs each time the window's open effect finishes.
        EventDelegate.Add(this.V_OnEffectFinish, new EventDelegate.Callback(OnWinEffectFinish));
    }

    void OnWinEffectFinish()
    {
        WinUIGuideView wg = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinUIGuideView) as WinUIGuideView;
        // Only guide 38 moves from the open-settings guide on to the auto-buy medicine settings
        // guide.
        if (wg != null && wg.V_GuideId == 38)
        {
            GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.OpenSettingPanelGuide);
            GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.AutoBuyMedicSettingGuide);
        }
    }

    protected override void OnDestroy()
    {
        //write config file for save
        DBMgr.GetInstance().V_SettingConfigDB.F_WriteRoleSettingToFile();
        // Runs before base.OnDestroy so the settings file and guide state are handled while the
        // window still exists.
        GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.GuideOffline60);
        base.OnDestroy();
    }

    public override bool F_CheckCanOpen()
    {
        ShowTopWindowEffect();
        return true;
    }

    /// <summary>
    /// 显示目标tab
    /// </summary>
    /// <param name="pTabIndex"></param>
    public override void F_ShowIndexTab(int pTabIndex)
    {
        // The index is passed straight to the tab grid.
        m_TabBtnList.F_SetStartToShowTab(pTabIndex);
    }
}
