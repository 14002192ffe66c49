/*
 * Shows a guild level-up tip. F_InitTipsInfo clones the level-up effect prefab under an effect
 * parent, which OnEnable keeps hidden until then, and reveals that parent. It then schedules
 * OnCloseWin three seconds later, which closes the tip through the UI manager and destroys this
 * object.
 */
using UnityEngine;
using MU.Define;
using Core;
using Core.Panel;

public class GuildLevelUpTips : BaseTips
{
    #region inspector
    [SerializeField]
    private GameObject m_EffParent = null;

    [SerializeField]
    private GameObject m_LevelUpEffect = null;
    #endregion
    public override void F_InitTipsInfo(object[] pPar)
    {
        var pSkillProjector = GameObject.Instantiate(m_LevelUpEffect);
        pSkillProjector.SetActive(true);
        pSkillProjector.name = "LevelUpEffect";
        // The clone is parented first and then has its local position, rotation and scale reset,
        // so it sits exactly at the parent's origin.
        pSkillProjector.transform.parent = m_EffParent.transform;
        pSkillProjector.transform.localPosition = Vector3.zero;
        pSkillProjector.transform.localEulerAngles = Vector3.zero;
        pSkillProjector.transform.localScale = Vector3.one;
        m_EffParent.SetActive(true);
        // Invoke finds the method by its name string, so renaming OnCloseWin would leave the tip
        // open with no compile error.
        Invoke("OnCloseWin", 3f);
    }
    public void OnEnable()
    {
        m_EffParent.SetActive(false);
    }
    
    protected override void OnCloseToDo()
    {

    }

    public override EM_NewTipsShowType F_GetShowTipsType()
    {
        return EM_NewTipsShowType.Replace;
    }

    /// <summary>
    /// 返回当前tips类型
    /// </summary>
    public override EM_TipsType F_GetTipsType()
    {
        return EM_TipsType.GuildLevelUpTips;
    }
    void OnCloseWin()
    {
        UIManager.GetInstance().F_CloseTips(EM_TipsType.GuildLevelUpTips);
        // Unity's overloaded comparison is false once this object has been destroyed, so Destroy
        // is only called on a live object.
        if (this != null)
            GameObject.Destroy(gameObject);
    }

}
