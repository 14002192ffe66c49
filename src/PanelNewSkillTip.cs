/*
 * Shows a floating tip announcing a newly gained skill, filled from one of four config types, then
 * animates it in, holds it, animates it out and destroys it. Each F_Refresh overload sets the name
 * and description, starts the entry tween, and schedules a timer that turns on the effect and sets
 * the final icon. The timer callback is guarded so it does nothing once the panel is destroyed.
 * The tween chain runs F_StartAnim, then FlyOut after a three-second wait, then F_EndAnim, which
 * may add the skill to a shortcut slot using m_modelId before destroying the object.
 */
using UnityEngine;
using MU.Define;
using Core.Panel;
using MU.Tool;
using MU.Manager;
using MU.Skill;
using MU.Data.Config;
using Core.Timer;
using MU.Scence.Plot;
using MU.Property;
using MU.Base.DB;

public class PanelNewSkillTip : Core.Panel.BaseFloatingPanel
{
    [SerializeField]
    private UISprite
		m_Icon;

    [SerializeField]
    private UILabel
		m_NameLabel;

    [SerializeField]
    private UILabel
		m_DescLabel;

    [SerializeField]
    private TweenAlpha
		m_AlphaTween;

	[SerializeField]
	private TweenTransform
		m_TransTween;
	
	[SerializeField]
	private Transform
		m_Pos1;

	[SerializeField]
	private Transform
		m_Pos2;
	
	[SerializeField]
	private Transform
		m_Pos3;

	[SerializeField]
	private GameObject
		m_EffectObj;

    /// <summary>
    /// Skill model id passed to the shortcut logic in F_EndAnim.
    /// </summary>
    private int m_modelId;

    public override EM_FloatGroupType F_GetFloatType()
    {
        return EM_FloatGroupType.NewSkill;
    }

    public override void F_InitFloatingInfo(object[] par)
    {
        // An empty array shows nothing; any first argument that is not one of the three checked
        // types is cast to CBaseHorseSkill, which throws if it is not one.
        if (par.Length > 0)
        {
            object data = par[0];
            if (data is CSkillItem)
            {
                F_Refresh((CSkillItem) par[0]);
            }
            else if (data is CGeniusSkill)
            {
                F_Refresh((CGeniusSkill)par[0]);
            }
            else if (data is CShieldSkill)
            {
                F_Refresh((CShieldSkill)par[0]);
            }
            else
            {
                F_Refresh((CBaseHorseSkill)par[0]);
            }
        }
    }

    public void F_Refresh(CSkillItem item)
    {
        // When the job show lookup returns a nonzero model, the round icon of that model's level-1
        // skill is shown first, and the timer later swaps in the item's own icon.
        int skillModel = DBMgr.GetInstance().V_JobShowConfigDB.F_GetJobShow(item.V_ModelID);
        if (skillModel != 0)
        {
            CSkillModel cfg = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(skillModel, 1);
            if (null != cfg)
            {
                string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, cfg.q_icon_round);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconPath);
            }
        }
        else
        {
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, item.F_GetIconPath());
        }
        
        m_modelId = item.V_ModelID;
        m_DescLabel.text = item.V_SkillModelCfg.q_tips;
		m_NameLabel.text = Localization.Get("design_changejob_skillup") + item.V_SkillModelCfg.q_skillName;

		F_StartAnim();
		TimerHeap.AddTimer(400, 0, () =>
        {
            // A destroyed Unity object compares as false, so the callback is skipped if the tip
            // was closed before the timer fires.
            if (this)
            {
                m_EffectObj.SetActive(true);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, item.F_GetIconPath());
            }
        });
    }

	public void F_Refresh(MU.Data.Config.CGeniusSkill item)
	{
        if (item == null || string.IsNullOrEmpty(item.q_skill_replace))
        {
			GameObject.Destroy(this.gameObject);
			return;
		}
        // The replace string holds two model ids separated by '|' or '_': "101_102" gives 101 as
        // the icon shown first and 102 as the skill named, described, shown after the delay and
        // sent to the shortcut.
        string[] parStr = item.q_skill_replace.Split(new char[] { '|', '_' });
        int modelID1 = int.Parse(parStr[0]);
        int modelID2 = int.Parse(parStr[1]);
        CSkillModel cfg1 = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(modelID1, 1);
        CSkillModel cfg2 = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(modelID2, 1);

        // Missing config for either id destroys the tip without animating.
        if (cfg1 == null || cfg2 == null)
        {
            GameObject.Destroy(this.gameObject);
            return;
        }
        if (modelID1 != 0)
        {
            string iconPath1 = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, cfg1.q_icon_round);
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconPath1);
        }
        m_modelId = int.Parse(parStr[1]);
        m_DescLabel.text = cfg2.q_tips;
        m_NameLabel.text = Localization.Get("design_changejob_skillup") + cfg2.q_skillName;

        F_StartAnim();
        string iconPathNew = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, cfg2.q_icon_round);
        TimerHeap.AddTimer(400, 0, () =>
        {
            if (this)
            {
                m_EffectObj.SetActive(true);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconPathNew);
            }
        });
    }

    public void F_Refresh(CBaseHorseSkill item)
	{
        if (item == null)
        {
			GameObject.Destroy(this.gameObject);
			return;
		}
      
        m_DescLabel.text = item.cfg.q_skill_des;
        m_NameLabel.text = Localization.Get("ZuoQiSkillTip_13") + item.cfg.q_name;

        F_StartAnim();
        string iconPathNew = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, item.cfg.q_icon_id);
        TimerHeap.AddTimer(400, 0, () =>
        {
            if (this)
            {
                m_EffectObj.SetActive(true);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconPathNew);
            }
        });
    }

    public void F_Refresh(CShieldSkill cfg)
    {
        if (cfg == null)
        {
            GameObject.Destroy(this.gameObject);
            return;
        }
     
        m_DescLabel.text = cfg.q_desc;
        m_NameLabel.text = string.Format(Localization.Get("shield_NewSkill") ,cfg.q_name);

        F_StartAnim();
        string iconPathNew = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, cfg.q_icon_id);
        TimerHeap.AddTimer(400, 0, () =>
        {
            if (this)
            {
                m_EffectObj.SetActive(true);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconPathNew);
            }
        });
    }

    private void F_StartAnim()
    {
		m_TransTween.from = m_Pos1;
		m_TransTween.to = m_Pos2;
		m_TransTween.enabled = true;
		// The third argument registers the handler for one finish only, so it does not fire again
		// when FlyOut reuses the same tween.
		EventDelegate.Add(m_TransTween.onFinished, delegate ()
		{
			m_TransTween.enabled = false;
			Invoke("FlyOut", 3.0f);
		}, true);
    }

	private void FlyOut()
	{
		// Resets the tween so it plays again from the start with the new endpoints, Pos2 to Pos3.
		m_TransTween.ResetToBeginning();
		m_TransTween.from = m_Pos2;
		m_TransTween.to = m_Pos3;
		m_TransTween.enabled = true;

		EventDelegate.Add(m_TransTween.onFinished, delegate ()
		{
			m_TransTween.enabled = false;
			F_EndAnim();
		}, true);
	}

    private void F_EndAnim()
    {
        CancelInvoke("_StartMove");
        // During a plot no shortcut is added; a position of 0 or less also adds none.
        if (!PlotManager.GetInstance().V_InPlot)
        {
            int pos = SkillMgr.GetInstance().V_SkillModel.F_GetNewSkillPos(m_modelId);
            if (pos > 0)
            {
                SkillMgr.GetInstance().V_SkillLogic.F_SendAddShortCutSkill(pos, m_modelId);
            }
        }
        GameObject.Destroy(this.gameObject);
    }

    private void F_Close()
    {
        F_EndAnim();
    }

    public void OnBtnClick()
    {
        // Cancels the pending three-second wait and flies out at once.
        CancelInvoke("FlyOut");
        FlyOut();
    }
}
