/*
 * Shows one ring mastery row and decides whether the player can pick it. F_SetData colours the
 * name and description, sets the lock text and the tip shown on a blocked click, and marks the row
 * as current or not according to the ring model. A row is blocked when the ring is not obtained,
 * the role level is below q_activelev, a fifth job change is required, or q_activelev is 999.
 * Clicking a selectable row passes it to the handler supplied by the parent view, and a row
 * showing a new config for the mastery already chosen in the model clicks itself.
 */
using System;
using UnityEngine;
using MU.Data.Config;
using Core.Timer;
using MU.Base;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Ring;

public class RingMasteryItem : BaseMonoBehaviour
{
    /// <summary>
    /// Tip shown when a blocked row is clicked; when it is empty, the click does nothing.
    /// </summary>
    string m_ShowTip = string.Empty;

    [SerializeField]
    UILabel m_SkillNameL;

    [SerializeField]
    UILabel m_SkillDescL;

    [SerializeField]
    UILabel m_UnLockConL;

    [SerializeField]
    UISprite m_Icon;

    [SerializeField]
    GameObject m_SelectedGO;

    [SerializeField]
    GameObject m_NormalGo;

    [SerializeField]
    GameObject m_CaneSelectRedGo;

    [SerializeField]
    GameObject m_CurrentSelectTipGo;

    [SerializeField]
    GameObject m_CurrentNotSelectTipGo;

    [SerializeField]
    GameObject m_NewGetEffect;

    [SerializeField]
    UILabel m_NotOpenTipL;

    private CRingmastery m_configData = null;

    private Action<RingMasteryItem> m_SelectHandler = null;

    /// <summary>
    /// True only when the ring is obtained, the level and job conditions hold, and q_activelev is
    /// not 999.
    /// </summary>
    private bool m_canSelect = false;

    /// <summary>
    /// Set when F_SetData receives a config whose q_id differs from the previous one; it limits
    /// self-selection to the first display of a config.
    /// </summary>
    private bool changeSelect = false;

    /// <summary>
    /// Copy of the new-get effect, destroyed by its timer or in OnDisable.
    /// </summary>
    private GameObject m_effect = null;

    void Start()
    {
        
    }

    /// <summary>
    /// 选择回调
    /// </summary>
    void OnClick()
    {
        // Does nothing until F_SetData has supplied both a config and a handler.
        if (null != m_configData && null != m_SelectHandler)
        {
            if (m_canSelect)
            {
                m_SelectHandler(this);
            }
            else
            {
                if (!string.IsNullOrEmpty(m_ShowTip))
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { m_ShowTip }, false, true);
                }  
            }
        }
    }

    void OnDisable()
    {
        // Clearing m_configData makes the next F_SetData treat its config as new, so
        // self-selection can run again after re-enabling.
        m_canSelect = false;
        m_ShowTip = string.Empty;
        changeSelect = false;
        m_configData = null;
        TimerHeap.DelTimer(m_timeId);
        if (m_effect != null)
        {
            Destroy(m_effect);
        }
    }

    public void F_SetData(CRingmastery data, Action<RingMasteryItem> handler, bool bHasActive)
    {
        // For example, receiving the same q_id again gives changeSelect false, so refreshing a row
        // that is already shown does not click it again.
        if (m_configData == null || m_configData.q_id != data.q_id)
        {
            changeSelect = true;
        }
        else
        {
            changeSelect = false;
        }
        m_configData = data;
        m_SelectHandler = handler;
        if (null != m_configData)
        {
            m_ShowTip = string.Empty;
            string descTxt = string.Empty;
            string skilNameTxt = string.Empty;
            string skillIcon = m_configData.q_masterypic;
            if (!string.IsNullOrEmpty(skillIcon))
            {
                SetIcon(MU.Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, skillIcon), skillIcon);
            }
            int jobLevel = MU.Common.UtilJob.F_GetJobLevel(MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job);
            int roleLevel = (int)MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
            if (bHasActive)
            {
                // Locked while the role level is below q_activelev, or when q_fifthchange is 1 and
                // the job level is under 5. For example, level 80 with q_activelev 100 is locked.
                if (roleLevel < m_configData.q_activelev || (m_configData.q_fifthchange == 1 && jobLevel < 5))
                {
                    m_canSelect = false;
                    descTxt = "[a8a8a8]";
                    skilNameTxt = "[a8a8a8]";
                    m_NormalGo.GetComponent<UISprite>().spriteName = "mojie_0070";
                    m_CaneSelectRedGo.SetActive(false);
                    NGUITools.SetActive(m_UnLockConL.gameObject, true);
                    m_CurrentSelectTipGo.SetActive(false);
                    m_CurrentNotSelectTipGo.SetActive(false);
                    // The fifth-job text takes priority even when the level is also too low.
                    if (m_configData.q_fifthchange == 1 && jobLevel < 5)
                    {
                        m_UnLockConL.text = Localization.Get("design_ringmastery_fifth");
                        CSystemmessage model = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(228017);
                        if (model != null)
                        {
                            m_ShowTip = model.q_system_message;
                        }
                    }
                    else
                    {
                        m_UnLockConL.text = string.Format(Localization.Get("design_ringmastery_notgetmastery"), m_configData.q_activelev);
                        CSystemmessage model = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(228008);
                        if (model != null)
                        {
                            m_ShowTip = string.Format(model.q_system_message, m_configData.q_activelev);
                        }
                    }
                }
                else
                {
                    m_canSelect = true;

                    if (!RingMgr.GetInstance().v_model.F_IsHasSelectMastery(m_configData.q_ringid))
                    {
                        m_CaneSelectRedGo.SetActive(false);
                    }
                    else
                    {
                        m_CaneSelectRedGo.SetActive(false);
                    }


                    NGUITools.SetActive(m_UnLockConL.gameObject, false);
                    // Marks whether this mastery is the one currently chosen for its ring in the
                    // model.
                    if (RingMgr.GetInstance().v_model.F_ISSelectMasteryByMasteryId(m_configData.q_ringid, m_configData.q_masteryid))
                    {
                        m_CurrentSelectTipGo.SetActive(true);
                        m_CurrentNotSelectTipGo.SetActive(false);
                    }
                    else
                    {
                        m_CurrentSelectTipGo.SetActive(false);
                        m_CurrentNotSelectTipGo.SetActive(true);
                    }
                    // NGUI colour tags, each closed with "[-]" when the texts are assigned below.
                    descTxt = "[fffffe]";
                    skilNameTxt = "[00c0ff]";
                    m_NormalGo.GetComponent<UISprite>().spriteName = "mojie_0071";             
                }

                if (RingMgr.GetInstance().v_model.F_IsNewGet(m_configData.q_id))
                {
                    if (m_NewGetEffect != null)
                    {
                        // The effect is copied under the template's parent at the template's
                        // position, and the template itself is left unchanged.
                        m_effect = NGUITools.AddChild(m_NewGetEffect.transform.parent.gameObject, m_NewGetEffect.gameObject);
                        if (m_effect != null)
                        {
                            m_effect.SetActive(true);
                            m_effect.transform.localPosition = m_NewGetEffect.transform.localPosition;
                            // The callback checks "this" because the row may have been destroyed
                            // before the timer fires.
                            m_timeId = TimerHeap.AddTimer(3 * 1000, 0, () =>
                                {
                                    if (this && m_effect != null)
                                    {
                                        GameObject.Destroy(m_effect);
                                    }
                                }, 0);
                        }
                    }
                    // Removing the id from the new list means the effect plays only once for each
                    // newly obtained mastery.
                    RingMgr.GetInstance().v_model.F_DelNewMasteryIds(m_configData.q_id);
                }
            }
            else
            {
                // When the ring is not obtained, every row is locked, and only mastery 1 of ring
                // 40 gets an unlock hint label.
                m_canSelect = false;
                m_NormalGo.GetComponent<UISprite>().spriteName = "mojie_0070";
                if (m_configData.q_ringid == 40 && m_configData.q_masteryid == 1)
                {
                    NGUITools.SetActive(m_UnLockConL.gameObject, true);
                    m_UnLockConL.text = Localization.Get("design_ringmastery_firstdungeon");
                }
                else
                {
                    NGUITools.SetActive(m_UnLockConL.gameObject, false);
                }
                m_CurrentSelectTipGo.SetActive(false);
                m_CurrentNotSelectTipGo.SetActive(false);
                m_CaneSelectRedGo.SetActive(false);
                descTxt = "[a8a8a8]";
                skilNameTxt = "[a8a8a8]";
                CSystemmessage model = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(228007);
                if (model != null)
                {
                    m_ShowTip = model.q_system_message;
                }
            }
            m_SkillNameL.text = skilNameTxt + m_configData.q_masteryname + "[-]";
            m_SkillDescL.text = descTxt + m_configData.q_statement + "[-]";

            // A q_activelev of 999 overrides the branches above: the row becomes unselectable, its
            // texts and icon are hidden, and the not-open label shows. The blocked-click tip only
            // changes when the ring is obtained.
            if (m_configData.q_activelev == 999)
            {
                m_canSelect = false;
                NGUITools.SetActive(m_UnLockConL.gameObject, false);
                NGUITools.SetActive(m_NotOpenTipL.gameObject, true);
                m_NotOpenTipL.text = Localization.Get("design_ringmastery_notactivemastery");
                m_SkillDescL.text = string.Empty;
                m_SkillNameL.text = string.Empty;
                if (bHasActive)
                {
                    CSystemmessage model = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(228016);
                    if (model != null)
                    {
                        m_ShowTip = model.q_system_message;
                    }
                }
                m_NormalGo.GetComponent<UISprite>().spriteName = "mojie_0075";
                NGUITools.SetActive(m_Icon.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(m_NotOpenTipL.gameObject, false);
                NGUITools.SetActive(m_Icon.gameObject, true);
            }

            // Self-selects only on the first display of a selectable config whose mastery id
            // matches the one stored for its ring. OnClick then routes through the handler so the
            // parent highlights this row.
            if (m_canSelect && changeSelect && RingMgr.GetInstance().v_model.F_GetSelectMasteryId(m_configData.q_ringid) == m_configData.q_masteryid)
            {
                OnClick();
            }
        }
    }

    /// <summary>
    /// Id of the new-get effect timer; it is 0 until a timer is started.
    /// </summary>
    private uint m_timeId = 0;

    public CRingmastery F_GetData()
    {
        return m_configData;
    }

    /// <summary>
    /// Each of the id properties returns 0 when the row has no config, and the parent view uses
    /// that to skip requests.
    /// </summary>
    public int V_RingId
    {
        get
        {
            if (m_configData != null)
            {
                return m_configData.q_ringid;
            }
            return 0;
        }
    }

    public int V_ConfigId
    {
        get
        {
            if (m_configData != null)
            {
                return m_configData.q_masteryid;
            }
            return 0;
        }
    }

    public int V_ConfigKey
    {
        get
        {
            if (m_configData != null)
            {
                return m_configData.q_id;
            }
            return 0;
        }
    }

    /// <summary>
    /// Only toggles the highlight object and leaves m_canSelect unchanged.
    /// </summary>
    public void F_SetSelected(bool v)
    {
        m_SelectedGO.SetActive(v);
    }

    void SetIcon(string iconPath, string iconName)
    {
        MU.Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconPath, false, iconName, null);
    }
}
