/*
 * Entry for one shield skill in a skill list. F_Refresh takes a config, shows its name, level and
 * icon, sets a learned, locked or unlocked-but-unlearned look, and parses the items the skill
 * costs. A red dot appears when the skill is unlocked, below its max level and every cost item is
 * held in the needed amount. The dot is rechecked when one of those items changes in the bag.
 * Selecting the entry passes its config to the parent WinShieldSkill.
 */
using System;
using System.Collections.Generic;
using Core.MVC;
using Core.Panel;
using MU.Bag;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;
namespace MU.UI
{
  public class ShieldSkillItemView : View
  {
    [SerializeField]
    private UISprite m_Icon;
    [SerializeField]
    private UILabel m_NameLabel;
    [SerializeField]
    private GameObject m_LockMark;
    [SerializeField]
    private UILabel m_SourceLabel;
    [SerializeField]
    private GameObject m_SelectMark;
    [SerializeField]
    private UILabel m_LvLabel;
    [SerializeField]
    private UILabel m_TipLabel;
    [SerializeField]
    private GameObject m_DeblockEff;
    [SerializeField]
    private GameObject m_Dot;
    /// <summary>
    /// Maps an item id to the count needed, filled from q_item on each F_Refresh.
    /// </summary>
    private Dictionary<int, int> m_CastItemInfos = new Dictionary<int, int>();
    private CShieldSkill m_Cfg;
    /// <summary>
    /// Must be set through F_SetHasLearn before F_Refresh, because both F_Refresh and RefreshMark
    /// read it.
    /// </summary>
    private bool m_HasLearn;
    private WinShieldSkill m_Parent;
    private void Start()
    {
      // Removed again in OnDestroy, so no callback reaches a destroyed entry.
      EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
    }
    protected override void OnDestroy()
    {
      EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnBagItemChange);
      base.OnDestroy();
    }
    private void SetIcon(string iconName)
    {
      if (!string.IsNullOrEmpty(iconName))
      {
        string _AtlasStr = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, iconName);
        AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, _AtlasStr, false, iconName);
      }
    }
    /// <summary>
    /// Learned: shield_Tip4 at max level, otherwise shield_Tip2 with the level. Not learned and
    /// shield level too low: lock mark and shield_Tip1 with the required level. Not learned but
    /// unlocked: black icon and shield_Tip3.
    /// </summary>
    private void RefreshMark()
    {
      if (m_HasLearn)
      {
        m_LockMark.SetActive(false);
        m_Icon.color = Color.white;
        m_TipLabel.gameObject.SetActive(true);
        string tip = Localization.Get("shield_Tip4");
        if (m_Cfg.q_skill_level < m_Cfg.q_max_level)
        {
          tip = string.Format(Localization.Get("shield_Tip2"), m_Cfg.q_skill_level);
        }
        m_TipLabel.text = tip;
      }
      else
      {
        int shieldLv = BattleMgr.GetInstance().V_UserModel.V_ShieldLv;
        bool isUnLock = (shieldLv >= m_Cfg.q_shield_level);
        m_LockMark.SetActive(!isUnLock);
        if (!isUnLock)
        {
          m_LvLabel.gameObject.SetActive(false);
          m_TipLabel.gameObject.SetActive(true);
          m_TipLabel.text = string.Format(Localization.Get("shield_Tip1"), m_Cfg.q_shield_level);
          m_Icon.color = Color.white;
        }
        else
        {
          m_Icon.color = Color.black;
          m_TipLabel.text = string.Format(Localization.Get("shield_Tip3"), m_Cfg.q_skill_level);
          m_TipLabel.gameObject.SetActive(true);
        }
      }
    }
    private void DelayHideDeblockEff()
    {
      m_DeblockEff.SetActive(false);
    }
    public void F_ShowDeblockEff()
    {
      m_DeblockEff.SetActive(true);
      // Invoke looks the method up by name, so renaming DelayHideDeblockEff would leave the effect
      // showing; it hides after 2 seconds.
      Invoke("DelayHideDeblockEff", 2.0f);
    }
    public void F_SetHasLearn(bool hasLearn)
    {
      m_HasLearn = hasLearn;
    }
    public void F_SetParent(WinShieldSkill parent)
    {
      m_Parent = parent;
    }
    public void F_Refresh(CShieldSkill cfg)
    {
      if (null == cfg)
      {
        return;
      }
      m_Cfg = cfg;
      m_NameLabel.text = cfg.q_name;
      m_LvLabel.gameObject.SetActive(true);
      // An unlearned skill shows its level as 0, for example "0/5".
      int _Lv = cfg.q_skill_level;
      if (!m_HasLearn)
      {
        _Lv = 0;
      }
      m_LvLabel.text = string.Format("{0}/{1}", _Lv, cfg.q_max_level);
      SetIcon(cfg.q_icon_id);
      RefreshMark();
      m_CastItemInfos.Clear();
      // The format is "id_count" pairs joined by ';', so "1001_3;1002_5" gives 1001→3 and 1002→5.
      // Pairs without '_' are skipped, a repeated id keeps its last count, and non-numeric parts
      // make int.Parse throw.
      if (!string.IsNullOrEmpty(cfg.q_item))
      {
        string[] _TempArr = cfg.q_item.Split(';');
        foreach (string _TempStr in _TempArr)
        {
          string[] _TempArr2 = _TempStr.Split('_');
          if (_TempArr2.Length > 1)
          {
            int _DefId = int.Parse(_TempArr2[0]);
            int _Num = int.Parse(_TempArr2[1]);
            m_CastItemInfos[_DefId] = _Num;
          }
        }
      }
      CheckCastItemEnough();
    }
    private void CheckCastItemEnough()
    {
      if (null != m_Cfg)
      {
        int shieldLv = BattleMgr.GetInstance().V_UserModel.V_ShieldLv;
        bool isUnLock = (shieldLv >= m_Cfg.q_shield_level);
        if (!isUnLock)
        {
          m_Dot.SetActive(false);
          return;
        }
        if (m_Cfg.q_skill_level >= m_Cfg.q_max_level)
        {
          m_Dot.SetActive(false);
          return;
        }
      }
      // With no cost items the loop never runs, so the dot is shown.
      bool _Enough = true;
      foreach (int _key in m_CastItemInfos.Keys)
      {
        int _targetNum = m_CastItemInfos[_key];
        int _curNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(_key);
        if (_curNum < _targetNum)
        {
          _Enough = false;
          break;
        }
      }
      m_Dot.SetActive(_Enough);
    }
    /// <summary>
    /// Deselecting only hides the mark; only selecting notifies the parent.
    /// </summary>
    public void F_SetSelect(bool select)
    {
      m_SelectMark.SetActive(select);
      if (select && null != m_Parent)
      {
        m_Parent.F_SetSelectInfo(m_Cfg);
      }
    }
    private void OnClick()
    {
      F_SetSelect(true);
    }
    private void OnBagItemChange(params object[] args)
    {
      // The count is rechecked only when the changed item is one this skill costs.
      if (args.Length > 2)
      {
        int _modelId = (int)args[2];
        if (m_CastItemInfos.ContainsKey(_modelId))
        {
          CheckCastItemEnough();
        }
      }
    }
  }
}
