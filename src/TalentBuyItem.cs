/*
 * Item icon that also shows an owned/required count, such as 3/5.
 */
using UnityEngine;

public class TalentBuyItem : MU.UI.Base.ItemIconBase {
	[SerializeField]
	UILabel m_numLabel;

	public void F_RefreshNumNable(int pHasNum,int pNum)
    {
		m_numLabel.text = pHasNum+"/"+pNum;
    }
}
