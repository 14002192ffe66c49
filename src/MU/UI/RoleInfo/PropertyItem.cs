using UnityEngine;

namespace MU.UI.RoleInfo
{
	/// <summary>
	/// One "attribute name  value" row (title attributes in the get-title window). Hidden rows are
	/// left out of their table's layout.
	/// </summary>
	public class PropertyItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UILabel m_ValueLabel;

		public bool V_bVisible
		{
			get { return gameObject.activeSelf; }
			set
			{
				if (gameObject.activeSelf != value)
				{
					gameObject.SetActive(value);
				}
			}
		}

		public void F_Init(string pName, string pValue)
		{
			if (m_NameLabel != null)
			{
				m_NameLabel.text = pName;
			}
			if (m_ValueLabel != null)
			{
				m_ValueLabel.text = pValue;
			}
		}
	}
}
