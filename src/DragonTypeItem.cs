/*
 * Drives one dragon entry in a grade list. F_Refresh stores the grade config and optional player
 * info, derives the current and max step, and passes them to SetExpData. SetExpData either shows
 * the max-level marker or draws a partial radial fill and rotates the level effect to match. It
 * also toggles the connector bars to the next entry, unless F_SetLast has marked this entry as the
 * final one. The remaining public setters toggle the selection, red dot, unlock effect and next
 * bar without touching the refresh state.
 */
using Core.Asset;
using Core.Panel;
using Core.Sound;
using MU;
using MU.Common;
using MU.Data;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.UI;
using MU.UI.Base;
using MU.UI.Tip;
using Pathfinding;
using UnityEngine;

public class DragonTypeItem : MonoBehaviour
{
    public UISprite m_LevelFilled;
    public GameObject m_Selected;
    public GameObject m_MaxLevel;
    public GameObject m_BarActive;
    public GameObject m_BarDisactive;
    [SerializeField]
    private GameObject m_LevelEff;
    /// <summary>
    /// Initial up and forward vectors of the effect, captured in Awake so that each fill rotation
    /// starts from the original orientation instead of stacking on the previous one.
    /// </summary>
    private Vector3 m_rangeEffectStartPosUp;
    private Vector3 m_rangeEffectStartPosForward;
    [SerializeField]
    private GameObject m_DotObj;
    [SerializeField]
    private UISprite m_DragonHeadIcon;
    [SerializeField]
    private GameObject m_UnlockEffect;
    [HideInInspector]
    public int V_CurStep;
    [HideInInspector]
    public int V_MaxStep;
    private float maxExp;
    private float currentExp;
    /// <summary>
    /// Set only by F_SetLast; once it is true, SetExpData no longer changes either connector bar.
    /// </summary>
    private bool isLastItem;
    private CDragonGrade m_CurCfg;
    private PlayerDragonInfo m_DragonInfo;

    public CDragonGrade V_CurCfg
    {
        get
        {
            return this.m_CurCfg;
        }
    }

    /// <summary>
    /// Returns 0 when F_Refresh received no player info.
    /// </summary>
    public int V_DragonID
    {
        get
        {
            if (m_DragonInfo != null)
            {
                return m_DragonInfo.dragonId;
            }
            return 0;
        }
    }

    private void Awake()
    {
        if (m_LevelEff != null)
        {
            m_rangeEffectStartPosUp = this.m_LevelEff.transform.up;
            m_rangeEffectStartPosForward = this.m_LevelEff.transform.forward;
        }
    }

    public bool F_IsFullLv()
    {
        // Compares against the max step read from the grade table for this dragon.
        return this.V_CurStep >= this.V_MaxStep;
    }

    public void F_Refresh(CDragonGrade cfg, PlayerDragonInfo pInfo = null)
    {
        if (cfg == null)
        {
            return;
        }
        m_CurCfg = cfg;
        m_DragonInfo = pInfo;

        // Without player info the entry shows step 1 and an empty bar (0 out of 100).
        if (pInfo == null)
        {
            V_CurStep = 1;
        }
        else
        {
            V_CurStep = pInfo.grade;
        }

        V_MaxStep = DBMgr.GetInstance().V_EragonGradeDB.F_GetMaxStep(cfg.q_dragon_id);
        if (pInfo == null)
        {
            SetExpData(0, 100);
        }
        else
        {
            // The bar fraction is grade over max step, so grade 3 of 6 fills half the bar.
            this.SetExpData(pInfo.grade, this.V_MaxStep);
        }

        if(m_DragonHeadIcon != null)
        {
            m_DragonHeadIcon.spriteName = cfg.q_head_icon;
            m_DragonHeadIcon.MakePixelPerfect();
        }
    }

    private void SetExpData(long current, long max)
    {
        this.currentExp = current;
        this.maxExp = max;
        // At or above max, the value is clamped, the fill is hidden and the max marker is shown,
        // and both bars are activated on entries that are not last.
        if (this.currentExp >= this.maxExp)
        {
            this.currentExp = this.maxExp;
            m_MaxLevel.SetActive(true);
            m_LevelFilled.gameObject.SetActive(false);
            if (!this.isLastItem)
            {
                m_BarActive.SetActive(true);
                m_BarDisactive.SetActive(true);
            }
        }
        else
        {
            this.m_MaxLevel.SetActive(false);
            if (!this.isLastItem)
            {
                this.m_BarActive.SetActive(false);
                this.m_BarDisactive.SetActive(true);
            }
            float exp = this.currentExp / this.maxExp;
            // A fraction of exactly 0, such as grade 0, hides the fill instead of drawing an empty
            // ring.
            if (exp <= 0f || exp >= 1f)
            {
                this.m_LevelFilled.gameObject.SetActive(false);
            }
            else
            {
                this.m_LevelFilled.fillAmount = exp;
                this.m_LevelFilled.gameObject.SetActive(true);
                if (this.m_LevelEff != null)
                {
                    // Rotates the effect by -360 times the fraction around the stored forward
                    // axis; a fraction of 0.5 gives -180 degrees.
                    this.m_LevelEff.transform.rotation = Quaternion.AngleAxis((float)(360f * -exp), this.m_rangeEffectStartPosForward) * Quaternion.Euler(this.m_rangeEffectStartPosUp);
                }
            }
        }
    }

    public void F_ShowNextBar(bool show)
    {
        this.m_BarActive.SetActive(show);
    }

    public void F_SetSelected(bool isSelected)
    {
        this.m_Selected.gameObject.SetActive(isSelected);
    }

    /// <summary>
    /// Hides both bars and sets the flag so later refreshes leave them hidden; F_ShowNextBar can
    /// still show the active bar afterwards.
    /// </summary>
    public void F_SetLast()
    {
        this.isLastItem = true;
        this.m_BarActive.SetActive(false);
        this.m_BarDisactive.SetActive(false);
    }

    public void F_ShowRedDot(bool show)
    {
        this.m_DotObj.SetActive(show);
    }

    public void F_SetCanUnlock(bool show)
    {
        this.m_UnlockEffect.SetActive(show);
    }
}
