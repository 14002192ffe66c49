/*
 * A level button that stores its VIP config record and swaps between a normal look and a selected
 * look.
 */
using UnityEngine;
using MU.Define;
using MU.Data.Config;

namespace MU.UI {
public class VipLevelBtn : BaseMonoBehaviour {

	[SerializeField]
	private UILabel m_VipLevel;
	
	[SerializeField]
	private UISprite m_NormalSpr;
	
	[SerializeField]
	private UISprite m_SelectSpr;
	
	[SerializeField]
	private UILabel m_SelVipLevel;
	
	public CVip m_VipRec;
	
	public void F_InitItemInfo(CVip rec)
	{
		m_VipRec = rec;
		m_VipLevel.text = string.Format("VIP {0}",rec.q_level);
		m_SelVipLevel.text = string.Format("VIP {0}",rec.q_level);
		m_SelVipLevel.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Passing true shows the normal sprite and label, and false shows the selected ones; the two
	/// pairs are always set opposite.
	/// </summary>
	public void F_SetBgIconActive(bool pActive)
	{
		m_NormalSpr.gameObject.SetActive(pActive);
		m_SelectSpr.gameObject.SetActive(!pActive);
		m_VipLevel.gameObject.SetActive(pActive);
		m_SelVipLevel.gameObject.SetActive(!pActive);
	}
}
}
