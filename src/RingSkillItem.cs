/*
 * Drives one skill cell in the cross-server ring panel. F_Init must run first: it stores the data
 * and parent panel, loads the icon from the skill config, and sets the name, lock and unlock-level
 * visuals plus a new-skill effect. A click then marks the cell selected, hides that effect,
 * reports the model id to the parent, hides the ring model and opens the skill tip window fed with
 * the same config, lock flag and parent.
 */
using Core.Panel;
using MU.Base.Ring;
using MU.Define;
using MU.Tool;
using MU.UI.Tip;
using UnityEngine;
public class RingSkillItem : BaseMonoBehaviour
{
	[SerializeField]
	private UILabel m_SkillNameLabel;
	[SerializeField]
	private UILabel m_SkillUnlockLabel;
	[SerializeField]
	private UISprite m_Icon;
	[SerializeField]
	private GameObject m_UnLockObj;
	[SerializeField]
	private GameObject m_LockObj;
	[SerializeField]
	private GameObject m_Selected;
	[SerializeField]
	private GameObject m_NewSkillEffect;

	/// <summary>
	/// Created lazily from the m_NewSkillEffect prefab on the first init that flags the skill as
	/// new, then reused on later inits.
	/// </summary>
	private GameObject m_NewSkillEffectObj;

	private GameObject m_NewUnLockEffectObj;

	private MU.UI.Ring.RingCrossServer m_Parent;

	private RingCrossSerSkillData m_Data;

	private int m_ModelId;

	private void Start()
	{
	}

    public void F_Init(RingCrossSerSkillData data, MU.UI.Ring.RingCrossServer p)
    {
        this.m_Parent = p;
        this.m_ModelId = data.V_ModelId;
        this.m_Data = data;
        if (data.cfg != null)
        {
            string q_icon = data.cfg.q_icon;
            if (!string.IsNullOrEmpty(q_icon))
            {
                string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, q_icon);
                this.SetIcon(path, q_icon);
            }
            this.m_SkillNameLabel.text = data.cfg.q_name;
        }
        this.m_UnLockObj.SetActive(!data.V_IsLock);
        this.m_LockObj.SetActive(data.V_IsLock);
        if (data.V_IsLock)
        {
            this.m_SkillUnlockLabel.gameObject.SetActive(true);
            // The {0} in the localized pattern receives the config's required level.
            this.m_SkillUnlockLabel.text = string.Format(Localization.Get("design_invade_ring_desc16"), data.cfg.q_need_level);
        }
        else
        {
            this.m_SkillUnlockLabel.gameObject.SetActive(false);
        }
        if (data.V_IsNewActive)
        {
            if (this.m_NewSkillEffectObj == null)
            {
                this.m_NewSkillEffectObj = NGUITools.AddChild(base.gameObject, this.m_NewSkillEffect);
            }
            this.m_NewSkillEffectObj.SetActive(data.V_IsNewActive);
        }
        else if (this.m_NewSkillEffectObj != null)
        {
            this.m_NewSkillEffectObj.SetActive(data.V_IsNewActive);
        }
    }

	public void F_SetSelected(bool v)
	{
		this.m_Selected.SetActive(v);
	}

	private void SetIcon(string iconPath, string iconName)
	{
		MU.Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(this.m_Icon, iconPath, false, iconName, null);
	}

    private void OnClick()
    {
        // Only this cell's marker is switched on here; nothing in this method clears other cells.
        this.F_SetSelected(true);
        if (this.m_NewSkillEffectObj != null)
        {
            this.m_NewSkillEffectObj.SetActive(false);
        }
        if (this.m_Parent != null)
        {
            this.m_Parent.F_OnSkillItemSelected(this.m_ModelId);
            this.m_Parent.F_ShowRingModel(false);
        }
        // The callback reads m_Data and m_Parent when the window is ready, so it uses whatever
        // F_Init last stored.
        UIManager.GetInstance().F_ShowWin(EM_WinType.InvadeSkillTips, true, delegate(BaseWindow v)
        {
            (v as MU.UI.Tip.InvadeSkillTips).F_Refresh(this.m_Data.cfg, this.m_Data.V_IsLock, this.m_Parent);
        }, true, false, false);
    }
}
