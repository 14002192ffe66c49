using UnityEngine;

namespace MU.UI.Compound
{
	/// <summary>
	/// The cost text of the chosen compound recipe (its q_txt) under the recipe's slots; an empty
	/// text hides the tip.
	/// </summary>
	public class WingCompoundCastTips : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_DescLabel;

		public void F_SetDesc(string pTxt)
		{
			bool show = !string.IsNullOrEmpty(pTxt);
			if (m_DescLabel != null)
			{
				m_DescLabel.text = show ? pTxt : string.Empty;
			}
			gameObject.SetActive(show);
		}
	}
}
