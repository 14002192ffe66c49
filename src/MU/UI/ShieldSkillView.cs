/*
 * Small shield skill icon. From a skill id and learned level it looks up the config, using level 1
 * when the skill is unlearned. It tints the icon and shows the lock mark by comparing the shield
 * level with the config's requirement. On click it opens the skill tips window with that config
 * and the unlock state.
 */
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;
namespace MU.UI
{
  public class ShieldSkillView : BaseMonoBehaviour
  {
    [SerializeField]
    private UISprite m_Icon;
    [SerializeField]
    private GameObject m_LockMark;
    private CShieldSkill m_Cfg;
    private bool m_HasUnlock;
    private bool m_HasLearn;
    private void SetIcon(string iconName)
    {
      if (!string.IsNullOrEmpty(iconName))
      {
        string _AtlasStr = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, iconName);
        AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, _AtlasStr, false, iconName);
      }
    }
    public void F_Refresh(int id, int lv)
    {
      // A level of 0 or less counts as unlearned; a learned skill always counts as unlocked.
      m_HasLearn = lv > 0;
      m_HasUnlock = true;
      if (m_HasLearn)
      {
        m_Cfg = DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldSkillCfg(id, lv);
        m_Icon.color = Color.white;
      }
      else
      {
        m_Cfg = DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldSkillCfg(id, 1);
        // A missing level 1 config leaves nothing to show.
        if (null == m_Cfg)
        {
          return;
        }
        m_HasUnlock = BattleMgr.GetInstance().V_UserModel.V_ShieldLv >= m_Cfg.q_shield_level;
        if (m_HasUnlock)
        {
          m_Icon.color = Color.black;
        }
        else
        {
          m_Icon.color = Color.white;
        }
      }
      // A learned lookup can also return null; then the icon and lock mark keep their old state.
      if (null == m_Cfg)
      {
        return;
      }
      SetIcon(m_Cfg.q_icon_id);
      m_LockMark.SetActive(!m_HasUnlock);
    }
    public void F_RefreshUnlock()
    {
      // Once unlocked, the state is not checked again until the next F_Refresh.
      if (m_HasUnlock)
      {
        return;
      }
      if (null != m_Cfg)
      {
        m_HasUnlock = BattleMgr.GetInstance().V_UserModel.V_ShieldLv >= m_Cfg.q_shield_level;
        if (m_HasUnlock)
        {
          m_Icon.color = Color.black;
        }
        else
        {
          m_Icon.color = Color.white;
        }
        m_LockMark.SetActive(!m_HasUnlock);
      }
    }
    private void OnClick()
    {
      if (null == m_Cfg)
      {
        return;
      }
      UIManager.GetInstance().F_ShowWin(EM_WinType.WinShieldSkillTips, true, v =>
      {
        // The callback receives the opened window, and the cast guards against any other type.
        WinShieldSkillTips _win = v as WinShieldSkillTips;
        if (null != _win)
        {
          _win.F_Refresh(m_Cfg, m_HasUnlock);
        }
      }
      );
    }
  }
}
