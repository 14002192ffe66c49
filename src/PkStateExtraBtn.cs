/*
 * Handles the button in the PK state change window. A click requests PK state 3 when the
 * cross-server invade flag is set, otherwise 4, then closes that window. F_ChangeState sets the
 * description and sprite from the same flag.
 */
using UnityEngine;
using MU.Define;
using Core.Panel;
using MU.Scence.Battle;

public class PkStateExtraBtn : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private UIButton m_myselfBtn;
    [SerializeField]
    private UILabel m_desc;
    [SerializeField]
    private UISprite m_infoSprite;
    #endregion

    void Start()
    {
        // Registers onMyselfClick with the button's onClick delegate list when the component
        // starts.
        EventDelegate.Add(m_myselfBtn.onClick, onMyselfClick);
    }

    private void onMyselfClick()
    {
        BattleMgr.GetInstance().V_NetLogic.F_ReqPkState(CrossServerMgr.GetInstance().V_Model.V_InvadeState ? 3 : 4);
        UIManager.GetInstance().F_CloseWin(EM_WinType.WinChangePKState);
    }

    public void F_ChangeState()
    {
        // Reads the invade flag at call time, so this runs again whenever that flag changes.
        if (CrossServerMgr.GetInstance().V_Model.V_InvadeState)
        {
            m_desc.text = Localization.Get("crossServerInvade_desc1");
            m_infoSprite.spriteName = "pkState3";
        }
        else
        {
            m_desc.text = Localization.Get("crossServerInvade_desc2");
            m_infoSprite.spriteName = "pkState4";
        }
    }
}
