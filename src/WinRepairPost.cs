/*
 * Repair post window. Start clears the post text, and opening always succeeds after the
 * second-level window effect plays.
 */
using UnityEngine;

/// <summary>
/// Class for post local update.
/// </summary>
public class WinRepairPost : Core.Panel.BaseWindow {
    #region UI定义
    [SerializeField]
    private UILabel m_PostText;
    #endregion

    protected override void Start() {
        base.Start();
        m_PostText.text = string.Empty;
    }

    public override MU.Define.EM_WinType F_GetWinType() {
        return MU.Define.EM_WinType.WinRepairPost;
    }
    
    public override bool F_CheckCanOpen() {
        ShowSecondLevelWindowEffect();
        return true;
    }
}
