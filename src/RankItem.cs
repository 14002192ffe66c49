/********************************************************************
	purpose:	排行榜类型item
*********************************************************************/
using UnityEngine;
using MU.UI.Rank;
using MU.Scence.Battle;

public class RankItem : BaseMonoBehaviour
{
    [SerializeField]
    private UIToggle m_toggle;
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_title2;
    [SerializeField]
    private UIScrollView m_resetScroll;
    [SerializeField]
    private PanelRank m_panel;

    /// <summary>
    /// Stays -1 until F_MsgIn assigns a rank type index.
    /// </summary>
    private int m_index = -1;

    protected override void Awake()
    {
        base.Awake();
        // The handler fires on both check and uncheck but acts only when the toggle is on.
        EventDelegate.Add(m_toggle.onChange, onToggleChange);
    }

    void onToggleChange()
    {
        if (m_toggle.value)
        {
            m_panel.F_ResetInfo();
            m_panel.F_SetCurrent(m_index);
            m_resetScroll.ResetPosition();

            // Once the panel and scroll are reset, requests rank data for this type with the
            // arguments 0 and 20.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqRankInfo(m_index, 0, 20);
        }
    }

    public void F_MsgIn(int pIndex)
    {
        m_index = pIndex;

        // Both labels use the same key, built by appending the index; for example, index 3 gives
        // design_rank_type3.
        m_title.text = Localization.Get("design_rank_type" + pIndex);
        m_title2.text = Localization.Get("design_rank_type" + pIndex);
    }

    public void F_Choose()
    {
        // If the toggle was off, turning it on raises onToggleChange, which also requests the
        // data.
        m_toggle.value = true;
    }
}
