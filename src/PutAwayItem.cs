/*
 * One row of a listed item, showing its icon, name and price. Its check button requests detail for
 * the id stored by F_SetId, so F_SetId must run before any click; until then the id is 0.
 */
using UnityEngine;
using MU.Define;
using MU.UI.Common;
using MU.UI;


using MU.Scence.Battle;


public class PutAwayItem : MonoBehaviour {

    [SerializeField]
    private MU.UI.AngmarItem m_item;
    [SerializeField]
    private UILabel m_nameLabel;
    [SerializeField]
    private UILabel m_priceLabel;


	private long m_ItemId;

	[SerializeField]
	private UIButton m_checkBtn;
	private void Start()
	{
		EventDelegate.Add(m_checkBtn.onClick, onCheckClick);
	}

	public void F_SetId(long pId)
	{
		m_ItemId = pId;
	}
	private void onCheckClick()
	{
		 AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQueryDetailMessage(m_ItemId, 0);
		 
	}
    public void F_MsgIn(int pId, int pPrice)
    {
        m_item.F_MsgIn(pId, 1);
	    m_nameLabel.text = m_item.F_GetName();
        // Negative prices show "<1", zero shows "0", and positive prices show their digits, so -5
        // displays as "<1".
        string priceStr = "0";
        if (pPrice < 0)
        {
            priceStr = "<1";
        }
        else if (pPrice > 0)
        {
            priceStr = pPrice + string.Empty;
        }

		m_priceLabel.text = priceStr + string.Empty;
    }
	
}
