using UnityEngine;
using MU.Data.Config;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.MonsterBook
{
	/// <summary>
	/// One book of a map in the collect window: its name, its attribute text, the frame of its
	/// type, and whether the player has collected it (an uncollected book is greyed and marked).
	/// </summary>
	public class CollectSubBookItem : BaseMonoBehaviour
	{
		static readonly string SPRITE_NORMAL = "tujian_s_0001";
		static readonly string SPRITE_BETTER = "tujian_s_0002";
		static readonly string SPRITE_BOSS = "tujian_s_0003";

		[SerializeField]
		UILabel m_lblName;
		[SerializeField]
		UILabel m_lblProperty;
		[SerializeField]
		UISprite m_bg;
		[SerializeField]
		UISprite m_pic;
		/// <summary>Shown while the book is not collected.</summary>
		[SerializeField]
		GameObject m_notGetMark;

		int m_id;
		bool m_isGet;

		public int V_Id
		{
			get { return m_id; }
		}

		public bool V_IsGet
		{
			get { return m_isGet; }
		}

		public void F_InitItems(int id)
		{
			m_id = id;
			CBooksBase config = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(id);
			if (config == null)
			{
				gameObject.SetActive(false);
				return;
			}
			User user = BattleMgr.GetInstance().V_UserModel;
			m_isGet = user != null && user.V_MonsterBookIdList.IndexOf(id) != -1;

			if (m_lblName != null)
			{
				m_lblName.text = config.q_name;
			}
			if (m_lblProperty != null)
			{
				m_lblProperty.text = GetPropertyText(config);
			}
			if (m_bg != null)
			{
				m_bg.spriteName = GetSpriteByType(config.q_type);
			}
			if (m_pic != null)
			{
				if (!string.IsNullOrEmpty(config.q_resourse))
				{
					m_pic.spriteName = config.q_resourse;
				}
				m_pic.color = m_isGet ? Color.white : Color.black;
			}
			if (m_notGetMark != null)
			{
				m_notGetMark.SetActive(!m_isGet);
			}
		}

		/// <summary>
		/// Boss books list every non-zero "attr_value" pair of q_attr (joined by ';'); the others
		/// show their single attribute type and the value after '_'.
		/// </summary>
		string GetPropertyText(CBooksBase config)
		{
			if (string.IsNullOrEmpty(config.q_attr))
			{
				return string.Empty;
			}
			if (config.q_type == 3)
			{
				string desc = string.Empty;
				string[] pairs = config.q_attr.Split(';');
				for (int i = 0; i < pairs.Length; i++)
				{
					string[] kv = pairs[i].Split('_');
					int val;
					if (kv.Length < 2 || !int.TryParse(kv[1], out val) || val == 0)
					{
						continue;
					}
					desc += GetPropertyType(int.Parse(kv[0])) + "+" + kv[1] + "\n";
				}
				return desc;
			}
			string[] parts = config.q_attr.Split('_');
			return GetPropertyType(config.q_attr_type) + "+" + (parts.Length > 1 ? parts[1] : parts[0]);
		}

		string GetSpriteByType(int type)
		{
			switch (type)
			{
				case 2:
					return SPRITE_BETTER;
				case 3:
					return SPRITE_BOSS;
				default:
					return SPRITE_NORMAL;
			}
		}

		string GetPropertyType(int type)
		{
			switch (type)
			{
				case 1:
					return Localization.Get("script_EquipSecondSubBookItem_desc0");
				case 2:
					return Localization.Get("script_EquipSecondSubBookItem_desc1");
				case 3:
					return Localization.Get("script_EquipSecondSubBookItem_desc2");
				default:
					return Localization.Get("script_EquipSecondSubBookItem_desc3");
			}
		}
	}
}
