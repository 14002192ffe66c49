/*
 * Drives the cross-server declare-war panel. A server answer passed to F_SetData sets the tip,
 * score and time labels, enables or disables the two fight buttons, and shows one of them
 * depending on the page status. It then redraws the guild rows through a scroll list whose load
 * callback fills each AlianceOpenFightItem. F_SetItem keeps a single row highlighted and remembers
 * it in m_SelecteItem. The open-fight and date-fight handlers run a fixed chain of checks on that
 * selection, the player's guild rank and the latest answer, and either show a system message or
 * confirm through a two-button alert before sending a declare request.
 */
using System;
using Core.Panel;
using Core.Timer;
using MU;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.Base;
using UnityEngine;
using System.Collections.Generic;
using MU.Guild;
using Net = MU.Data.Net;

public class PanelAllianceThree : MonoBehaviour
{
    [SerializeField]
    private UILabel m_OpenFightTimeL;
    [SerializeField]
    private UILabel m_FightTimeL;
    [SerializeField]
    private UILabel m_FightLv;
    [SerializeField]
    private ScrollItemList m_AlianceOpenFightScrollItemList;
    [SerializeField]
    private UIButton m_RewardBtn;
    [SerializeField]
    private UIButton m_RewardDistBtn;
    [SerializeField]
    private UIButton m_OpenFightBtn;
    [SerializeField]
    private UIButton m_DateFightBtn;
    [SerializeField]
    private UILabel m_CurrentScoreL;
    [SerializeField]
    private GameObject m_hasRewardRedGo;
    [SerializeField]
    private GameObject m_OpenFightRedGo;
    [SerializeField]
    private UILabel m_TipL;

    [SerializeField]
    private UILabel m_dateAcive;
    [SerializeField]
    private UILabel m_dateDisAcive;
    [SerializeField]
    private UILabel m_openAcive;
    [SerializeField]
    private UILabel m_openDisAcive;

    /// <summary>
    /// Latest panel answer, null until F_SetData first receives one; it is never set back to null,
    /// and handlers that read canDeclecare, bookedGuild or guildScore check it first.
    /// </summary>
    private Net.ResCrossGuildWarDeclarePanelMessage m_myInfo;
    private List<Net.CrossGuildInfo> m_OpenFightList = new List<Net.CrossGuildInfo>();
    /// <summary>
    /// Largest guild count seen so far; it only grows, so after a shorter answer the extra rows are
    /// still reset but OnInitOpenFightItem leaves them unfilled. Example: answers of 8 then 5
    /// guilds reset rows 0 to 7 the second time and fill only 0 to 4.
    /// </summary>
    private int m_ItemCount;
    /// <summary>
    /// Row to scroll to once data arrives, or -1 for none; it is only picked on the first answer
    /// and only when the guild cannot declare.
    /// </summary>
    private int m_CenterIdx = -1;
    /// <summary>
    /// Items filled by OnInitOpenFightItem since the last F_SetData; F_SetItem walks this list to
    /// keep a single highlight.
    /// </summary>
    private List<AlianceOpenFightItem> m_ItemList = new List<AlianceOpenFightItem>();
    /// <summary>
    /// False until the first non-null answer has been applied; it limits the own-guild centering to
    /// that first answer.
    /// </summary>
    private bool hasTip;
    private AlianceOpenFightItem m_SelecteItem;

    /// <summary>
    /// Start can run after F_SetData has already stored an answer, so the button state is derived
    /// again from m_myInfo here; with no answer yet, both fight buttons start disabled.
    /// </summary>
    void Start()
    {
        m_AlianceOpenFightScrollItemList.F_Init();
        m_AlianceOpenFightScrollItemList.F_SetItemLoadCallBack(OnInitOpenFightItem);

        EventDelegate.Add(m_RewardBtn.onClick, F_RewardBtnClickHandler);
        EventDelegate.Add(m_RewardDistBtn.onClick, F_RewardDistBtnClickHandler);
        EventDelegate.Add(m_OpenFightBtn.onClick, F_OpenFightBtnClickHandler);
        EventDelegate.Add(m_DateFightBtn.onClick, F_DateFightBtnHandler);

        m_FightLv.text = Localization.Get("design_crossServer_siege_desc21");
        m_FightTimeL.text = String.Format(Localization.Get("design_crossServer_siege_desc20"),
            Localization.Get("design_crossServer_siege_desc36"));

        if (m_myInfo != null && m_myInfo.canDeclecare == 1)
        {
            F_BtnEnable(true);
        }
        else
        {
            F_BtnEnable(false);
        }
    }

    /// <summary>
    /// Enabling also swaps which of the paired active/inactive labels is shown and the sprite on
    /// both buttons, so label, sprite and clickability always change together. The button the
    /// page's status hides is searched too (includeInactive), or the next panel answer throws.
    /// </summary>
    private void F_BtnEnable(bool isEnable)
    {
        m_OpenFightBtn.isEnabled = isEnable;
        m_DateFightBtn.isEnabled = isEnable;

        if (isEnable)
        {
            NGUITools.SetActive(m_dateAcive.gameObject,true);
            NGUITools.SetActive(m_dateDisAcive.gameObject, false);
            NGUITools.SetActive(m_openAcive.gameObject, true);
            NGUITools.SetActive(m_openDisAcive.gameObject, false);
            m_OpenFightBtn.gameObject.GetComponentInChildren<UISprite>(true).spriteName = "tongyong_0004";
            m_DateFightBtn.gameObject.GetComponentInChildren<UISprite>(true).spriteName = "tongyong_0004";

        }
        else
        {
            NGUITools.SetActive(m_dateAcive.gameObject, false);
            NGUITools.SetActive(m_dateDisAcive.gameObject, true);
            NGUITools.SetActive(m_openAcive.gameObject, false);
            NGUITools.SetActive(m_openDisAcive.gameObject, true);
            m_OpenFightBtn.gameObject.GetComponentInChildren<UISprite>(true).spriteName = "tongyong_0001";
            m_DateFightBtn.gameObject.GetComponentInChildren<UISprite>(true).spriteName = "tongyong_0001";
        }
    }

    void OnDestroy()
    {
        if (m_OpenFightList != null)
        {
            m_OpenFightList.Clear();
            m_OpenFightList = null;
        }

        if (m_ItemList != null)
        {
            m_ItemList.Clear();
        }

        if (m_SelecteItem != null)
        {
            m_SelecteItem = null;
        }
    }

    void OnEnable()
    {
    }

    void Update()
    {
    }

    public void F_SetData(Net.ResCrossGuildWarDeclarePanelMessage vo)
    {
        if (vo != null)
        {
            m_myInfo = vo;

            // On the first answer, when the guild cannot declare, any earlier scroll target is
            // dropped so that the loop below can pick the player's own guild again.
            if (m_myInfo.canDeclecare == 0 && !hasTip)
            {
                m_CenterIdx = -1;
            }

            // A canDeclecare of 1 enables both fight buttons with the desc94 tip; any other value
            // disables them with the desc95 tip.
            if (m_myInfo.canDeclecare == 1)
            {
                m_TipL.text = Localization.Get("design_crossServer_siege_desc94");
                F_BtnEnable(true);
            }
            else
            {
                m_TipL.text = Localization.Get("design_crossServer_siege_desc95");
                F_BtnEnable(false);
            }

            NGUITools.SetActive(m_RewardDistBtn.gameObject, vo.hasReward == 1);

            m_CurrentScoreL.text = String.Format(Localization.Get("design_crossServer_siege_desc38"), vo.guildScore);

            m_OpenFightList = vo.guilds;

            if (m_OpenFightList.Count > m_ItemCount)
            {
                m_ItemCount = m_OpenFightList.Count;
            }

            // Emptied before the rows are reset because OnInitOpenFightItem, the list's load
            // callback, is the only place items are added; otherwise items from the previous
            // answer would stay in the selection walk.
            m_ItemList.Clear();

            // Status 1 shows only the open-fight button, and any other status shows only the
            // date-fight button, so only one of the two click handlers is reachable at a time.
            if (vo.status == 1)
            {
                m_OpenFightTimeL.text = String.Format(Localization.Get("design_crossServer_siege_desc19"),
                    Localization.Get("design_crossServer_siege_desc35"));

                NGUITools.SetActive(m_OpenFightBtn.gameObject,true);
                NGUITools.SetActive(m_DateFightBtn.gameObject,false);
            }
            else
            {
                m_OpenFightTimeL.text = String.Format(Localization.Get("design_crossServer_siege_desc19"),
                    Localization.Get("design_crossServer_siege_desc37"));

                NGUITools.SetActive(m_OpenFightBtn.gameObject, false);
                NGUITools.SetActive(m_DateFightBtn.gameObject,true);
            }

            // The loop runs up to m_ItemCount, not the current list length, and the index guard
            // keeps the guild lookup inside the list. When several rows match the player's guild
            // id, the last one wins.
            for (int i = 0; i < m_ItemCount; i++)
            {
                if (m_myInfo.canDeclecare == 0 && !hasTip)
                {
                    if (i < m_OpenFightList.Count && BattleMgr.GetInstance().V_UserModel != null && BattleMgr.GetInstance().V_UserModel.GetGuildID() == m_OpenFightList[i].id)
                    {
                        m_CenterIdx = i;
                    }
                }

                m_AlianceOpenFightScrollItemList.F_ResetItem(i, true);
            }

            // The scroll waits on a TimerHeap timer, and its callback checks this != null because
            // a destroyed Unity object compares equal to null. The row before the player's guild
            // is passed: own guild at row 5 passes 4, and row 0 passes 0. Clearing m_CenterIdx
            // afterwards stops a later timer from scrolling again.
            if (m_CenterIdx != -1)
            {
                TimerHeap.AddTimer(100, 0, () =>
                {
                    if (this != null && gameObject != null && m_AlianceOpenFightScrollItemList != null)
                    {
                        m_AlianceOpenFightScrollItemList.F_NewChangeIndex(m_CenterIdx > 0 ? m_CenterIdx - 1 : m_CenterIdx);
                        m_CenterIdx = -1;
                    }
                });
            }

            // Red dots are refreshed after canDeclecare is known, because the open-fight dot
            // depends on it; hasTip is set last so the centering checks above still saw the first
            // answer.
            F_SetRed();
            hasTip = true;
        }
    }

    /// <summary>
    /// Linear search of the latest answer's guilds by id. It returns null when there is no answer
    /// or no match, and callers then skip their tip or window.
    /// </summary>
    private Net.CrossGuildInfo F_GetHasDateGuild(long guildId)
    {
        if (m_myInfo != null)
        {
            for (int i = 0; i < m_myInfo.guilds.Count; i++)
            {
                if (m_myInfo.guilds[i].id == guildId)
                {
                    return m_myInfo.guilds[i];
                }
            }
        }

        return null;
    }


    /// <summary>
    /// Load callback for each scroll row. An index past the current list, or a call before any
    /// answer, leaves the row's item untouched and out of m_ItemList. Each filled item gets this
    /// panel as m_parent, plus whether declaring is allowed and the page status.
    /// </summary>
    private void OnInitOpenFightItem(GameObject Obj, int iIndex)
    {
        if (m_OpenFightList != null && iIndex < m_OpenFightList.Count && m_myInfo != null)
        {
            AlianceOpenFightItem vo = Obj.GetComponent<AlianceOpenFightItem>();
            m_ItemList.Add(vo);
            vo.m_parent = this;
            vo.F_SetData(m_OpenFightList[iIndex], m_myInfo.canDeclecare == 1, m_myInfo.status);
        }
    }

    /// <summary>
    /// Does nothing before the first answer. Every listed item other than the given one is
    /// unhighlighted, so if the given item is not in m_ItemList, no row ends up highlighted.
    /// </summary>
    public void F_SetItem(AlianceOpenFightItem item)
    {
        if (m_myInfo == null)
        {
            return;
        }

        if (m_SelecteItem != null)
        {
            m_SelecteItem.F_Selected(false);
        }

        for (int i = 0; i < m_ItemList.Count; i++)
        {
            if (m_ItemList[i] == item)
            {
                m_SelecteItem = item;
                m_SelecteItem.F_Selected(true);
            }
            else
            {
                m_ItemList[i].F_Selected(false);
            }
        }
    }

    /// <summary>
    /// An already open WinAllianceDateGuildInfo is refilled in place; otherwise the window is
    /// opened and filled from its open callback. A guild id not found in the latest answer does
    /// nothing.
    /// </summary>
    public void F_ShowDateGuildInfo(long guildId)
    {
        Net.CrossGuildInfo vo = F_GetHasDateGuild(guildId);

        if (vo != null)
        {
            WinAllianceDateGuildInfo win = UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinAllianceDateGuildInfo) as WinAllianceDateGuildInfo;

            if (win)
            {
                win.F_SetData(vo);
            }
            else
            {
                UIManager.GetInstance().F_ShowWin(MU.Define.EM_WinType.WinAllianceDateGuildInfo, true,
                    (view) =>
                    {
                        win = view as WinAllianceDateGuildInfo;
                        win.F_SetData(vo);
                    });
            }
        }
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// The checks run in this order, and the first failure shows its system message and returns: no
    /// selection or no answer (220069), guild power level above 2 (220034), declaring not allowed
    /// (220035), own guild already booked (220068), target status 2 (220038). Only after all of
    /// them pass is the confirmation alert shown.
    /// </summary>
    private void F_OpenFightBtnClickHandler()
    {
        MU.Data.Config.CSystemmessage msg = null;

        if (m_SelecteItem == null || m_myInfo == null)
        {
            msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220069);
            if (msg != null)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new System.Object[]{msg.q_system_message}, false, true);
            }
            return;
        }

        if (GuildMgr.GetInstance().v_model.V_UserInfo != null && GuildMgr.GetInstance().v_model.V_UserInfo.V_Info != null
            && GuildMgr.GetInstance().v_model.V_UserInfo.V_Info.guildPowerLevel > 2)
        {
            msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220034);
            if (msg != null)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new System.Object[] { msg.q_system_message }, false, true);
            }
            return;
        }

        if (m_myInfo.canDeclecare == 0)
        {
            msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220035);
            if (msg != null)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new System.Object[] { msg.q_system_message }, false, true);
            }
            return;
        }

        if (m_myInfo.bookedGuild > 0)
        {
            msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220068);
            if (msg != null)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new System.Object[] { msg.q_system_message }, false, true);
            }
            return;
        }

        Net.CrossGuildInfo m_vo = m_SelecteItem.F_GetData();

        if (m_vo != null)
        {

            if (m_vo.status == 2)
            {
                msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220038);
                if (msg != null)
                {
                    Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new System.Object[] { msg.q_system_message }, false, true);
                }
                return;
            }

            msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220039);

            UIManager.GetInstance().F_ShowAlert(MU.Define.EM_AlertType.SystemTwoAlert, null,
                (view) =>
                {
                    MU.UI.SystemTwoAlert win = view as MU.UI.SystemTwoAlert;

                    if (win != null && msg != null)
                    {
                        // The confirm text gets the target name after its first dot, plus the
                        // server in brackets. For example, "S1.Wolves" on server "East" becomes
                        // "Wolves(East)"; a name without a dot is used whole.
                        win.F_Refresh(String.Format(msg.q_system_message, (m_vo.guildName.Split('.').Length > 1 ? m_vo.guildName.Split('.')[1] : m_vo.guildName) + "(" + m_vo.serverName + ")"), string.Empty, string.Empty, string.Empty, 0);
                    }
                }, (type, a) =>
                 {
                     // The alert reports its choice as a bool in the first argument. Only true
                     // sends the declare request, with 0 as its second value.
                     if (a != null && a.Length > 0)
                     {
                         bool b = (bool)a[0];

                         if (b)
                         {
                             CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildDeclareWarMessage(m_vo.id, 0);
                         }
                     }
                 });
        }
    }

    private void F_RewardDistBtnClickHandler()
    {
        CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildAwardsDeliveringPanelMessage();
    }

    private void F_RewardBtnClickHandler()
    {
        Core.Panel.UIManager.GetInstance().F_ShowWin(MU.Define.EM_WinType.WinIntegrationRewardAndRank, true);
    }

    /// <summary>
    /// Shares the first three checks with the open-fight handler. When the own guild already holds
    /// a booking, it instead names the booked guild in message 220036, and it shows nothing if that
    /// guild is not in the latest list.
    /// </summary>
    private void F_DateFightBtnHandler()
    {
        MU.Data.Config.CSystemmessage msg = null;

        if (m_SelecteItem == null || m_myInfo == null)
        {           
            msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220069);
            if (msg != null)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new System.Object[]{msg.q_system_message}, false, true);
            }
            return;
        }

        if (GuildMgr.GetInstance().v_model.V_UserInfo != null && GuildMgr.GetInstance().v_model.V_UserInfo.V_Info != null
           && GuildMgr.GetInstance().v_model.V_UserInfo.V_Info.guildPowerLevel > 2)
        {
            msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220034);
            if (msg != null)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new System.Object[] { msg.q_system_message }, false, true);
            }
            return;
        }

        if (m_myInfo.canDeclecare == 0)
        {
            msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220035);
            if (msg != null)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new System.Object[] { msg.q_system_message }, false, true);
            }
            return;
        }

        if (m_myInfo.bookedGuild > 0)
        {
            Net.CrossGuildInfo m_info = F_GetHasDateGuild(m_myInfo.bookedGuild);
            msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220036);
            if (msg != null && m_info != null)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new System.Object[] { String.Format(msg.q_system_message, m_info.guildName.Split('.').Length > 1 ? m_info.guildName.Split('.')[1] : m_info.guildName) }, false, true);
            }
            return;
        }

        Net.CrossGuildInfo m_vo = m_SelecteItem.F_GetData();

        if (m_vo != null)
        {
            // A target with no booking of its own needs a confirmation. A target that is already
            // booked instead opens WinDataFightScore with the own score and that target.
            if (m_vo.bookedGuild <= 0)
            {
                msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220037);
                if (msg != null)
                {
                    UIManager.GetInstance().F_ShowAlert(MU.Define.EM_AlertType.SystemTwoAlert, null,
                        (view) =>
                        {
                            MU.UI.SystemTwoAlert win = view as MU.UI.SystemTwoAlert;

                            if (win != null && msg != null)
                            {
                                win.F_Refresh(msg.q_system_message, string.Empty, string.Empty, string.Empty, 0);
                            }
                        }, (type, a) =>
                          {
                              if (a != null && a.Length > 0)
                              {
                                  bool b = (bool)a[0];

                                  if (b)
                                  {
                                      // Cross global entry 45 holds an underscore-separated
                                      // string. Its first part, parsed as an integer, is both the
                                      // minimum own score and the value sent with the request.
                                      // Example: with a value starting "500_", a guildScore of 420
                                      // shows message 220045, while 600 sends (target id, 500). A
                                      // first part that is not an integer makes int.Parse throw.
                                      MU.Data.Config.CCrossworldGlobal global = MU.Manager.DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(45);

                                      if (global != null)
                                      {
                                          if (m_myInfo.guildScore < int.Parse(global.q_string_value.Split('_')[0]))
                                          {
                                              MU.Data.Config.CSystemmessage m_msg = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(220045);
                                              if (m_msg != null)
                                              {
                                                  Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new System.Object[]{m_msg.q_system_message}, false, true);
                                              }
                                          }
                                          else
                                          {
                                              CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildDeclareWarMessage(m_vo.id, int.Parse(global.q_string_value.Split('_')[0]));
                                          }
                                      }
                                  }
                              }
                          });
                }
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(MU.Define.EM_WinType.WinDataFightScore, true,
                    (view) =>
                    {
                        WinDataFightScore win = view as WinDataFightScore;
                        win.F_SetData(m_myInfo.guildScore, m_vo);
                    });
            }
        }
    }

    /// <summary>
    /// The reward dot mirrors a model flag. The open-fight dot shows its own model flag only while
    /// the latest answer allows declaring, and stays off before any answer.
    /// </summary>
    public void F_SetRed()
    {
        m_hasRewardRedGo.SetActive(CrossServerMgr.GetInstance().V_Model.V_CrossGuildAllianceRed4);

        if (m_myInfo != null && m_myInfo.canDeclecare == 1)
        {
            m_OpenFightRedGo.SetActive(CrossServerMgr.GetInstance().V_Model.V_CrossGuildAllianceRed2);
        }
        else
        {
            m_OpenFightRedGo.SetActive(false);
        }
    }
}
