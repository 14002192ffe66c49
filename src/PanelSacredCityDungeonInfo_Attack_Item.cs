using MU.Common;

/// <summary>
/// PanelSacredCityDungeonInfo_Attack_Item
/// 圣殿攻略信息_Attack条目
/// </summary>
public class PanelSacredCityDungeonInfo_Attack_Item : UnityEngine.MonoBehaviour {
	/// <summary>
	/// 排名文本
	/// </summary>
	public UILabel m_LabelRank;

	/// <summary>
	/// 玩家名文本
	/// </summary>
	public UILabel m_LabelName;

	/// <summary>
	/// 输出文本
	/// </summary>
	public UILabel m_LabelAttack;

	/// <summary>
	/// 刷新
	/// </summary>
	/// <param name="vRank"></param>
	/// <param name="vName"></param>
	/// <param name="vAttack"></param>
	/// <param name="vIsMySelf"></param>
	public void Refresh(int vRank, string vName, long vAttack, bool vIsMySelf) {
		// The player's own row is wrapped in NGUI colour tags: [00ff00] turns it green and [-]
		// restores the previous colour. The tags only take effect when the label has encoding
		// enabled.
		m_LabelRank.text = vIsMySelf ? "[00ff00]" + vRank + "[-]" : vRank.ToString ();
		m_LabelName.text = vIsMySelf ? "[00ff00]" + vName + "[-]" : vName;
		m_LabelAttack.text = vIsMySelf ? "[00ff00]" + Util.getShowStringByNum(vAttack) + "[-]" : Util.getShowStringByNum(vAttack);
	}

	private void Update() {
	}
}
