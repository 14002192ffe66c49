using MU.Data.Net;
using UnityEngine;

/// <summary>
/// One sacred person of the sacred-city dungeon panel (PanelDungeonFunctionSacred): the monster
/// model m_DefaultConfigId it stands for, its HP bar and HP text, greyed out once it has fallen.
/// PanelDungeonFunctionSacred hands it each AthenaMonsterInfoBean of its model by SendMessage.
/// </summary>
public class PanelDungeonFunctionSacredItem : MonoBehaviour
{
    /// <summary>Monster model id of the sacred person this entry shows.</summary>
    public int m_DefaultConfigId;

    [SerializeField]
    private UISlider m_HpSlider;
    [SerializeField]
    private UILabel m_HpLabel;
    [SerializeField]
    private UISprite m_Head;

    private AthenaMonsterInfoBean m_Info;

    public AthenaMonsterInfoBean V_Info
    {
        get { return m_Info; }
    }

    public void OnHandleAthenaMonsterInfoBean(AthenaMonsterInfoBean pInfo)
    {
        m_Info = pInfo;
        float percent = pInfo.maxHp > 0 ? Mathf.Clamp01((float)pInfo.hp / pInfo.maxHp) : 0f;
        m_HpSlider.value = percent;
        m_HpLabel.text = string.Format("{0}%", Mathf.CeilToInt(percent * 100f));
        bool dead = pInfo.hp <= 0;
        Color c = dead ? new Color32(0x45, 0x45, 0x45, 255) : new Color32(0xff, 0xff, 0xff, 255);
        m_Head.color = c;
    }
}
