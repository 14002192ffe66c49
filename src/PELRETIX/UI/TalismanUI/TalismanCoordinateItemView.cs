/*
 * One row in the suit list of WinTalismanCoordinates. F_Init looks up the suit config by id and
 * shows its quality-coloured name and the number of equipped pieces against q_value. It alternates
 * the background sprite by the odd flag and can select itself, which reports the suit id back to
 * the parent window.
 */
using UnityEngine;
using MU.Manager;
using MU.Common;
using MU.Scence.Battle;
using Core.Panel;

namespace MU.UI.TalismanUI
{
public class TalismanCoordinateItemView : BaseMonoBehaviour {

    #region UI_Field
    [SerializeField] UILabel m_NameLabel;        //名称
    [SerializeField] UILabel m_CntLbl;           //已有
    [SerializeField] UIToggle m_Toggle;
    [SerializeField] UISprite m_Bg;
    #endregion

    #region CtrlField
    WinTalismanCoordinates m_Parent = null;
    int m_Id = -1;
    #endregion

    #region Public_Functions
    public void F_Init(int suitId, WinTalismanCoordinates parent, bool select, bool odd)
    {
        m_Id = suitId;
        m_Parent = parent;

        // If the suit id has no config, the labels keep their previous text and only the
        // background and selection are updated.
        var cTalismanSuit = DBMgr.GetInstance().V_TalismanDB.F_GetTalismanCoordinate(m_Id);
        if (cTalismanSuit != null)
        {
            var equips = TalismanMgr.GetInstance().V_NetLogic.F_GetSuitsEquipedTalimansCnt();
            // Suits with no equipped pieces have no entry in the dictionary, so the count falls
            // back to 0.
            int equipCnt = 0;
            if (equips.ContainsKey(m_Id))
                equipCnt = equips[m_Id];

            string colorStr = Util.GetColorStr(cTalismanSuit.q_quality);
            m_NameLabel.text = string.Format(colorStr, cTalismanSuit.q_name);
            m_CntLbl.text = string.Format(Localization.Get("design_talisman_tip11"), equipCnt, cTalismanSuit.q_value);
        }

        if (odd)
            m_Bg.spriteName = "tongyong_0061";
        else
            m_Bg.spriteName = "tongyong_0062";


        if (select)
        {
            // Selecting goes through F_SelectItem, so the parent window is told which suit was
            // chosen.
            F_SelectItem(true);
        }
        else
            m_Toggle.value = false;
    }

    public void F_SelectItem(bool bSelect)
    {
        // Acts only for true with a valid id and parent. Passing false does not clear the toggle
        // here.
        if (bSelect && m_Id >= 0 && m_Parent != null)
        {
            m_Parent.F_SelectedOneSuit(m_Id);
            m_Toggle.value = true;
        }
    }
    #endregion
}
}
