using Core.Asset;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Tool;
using UnityEngine;

namespace MU.UI.PayFunction
{
	/// <summary>
	/// Tip window of a season reward ring: the ring of a cross-server ladder reward
	/// (CLadderSeasonAwards) or of a titans-war reward (CTitansSeasonAwards), whichever is
	/// given. It shows the ring's icon and name (CRing), its quality frame, and for a titans
	/// ring its title, level and stats (CTitansRing), for a ladder ring its fight power.
	/// </summary>
	public class WinRingTips : Core.Panel.BaseWindow
	{
		[SerializeField]
		private UITexture m_ringIcon;
		[SerializeField]
		private UISprite m_qualitySpr;
		[SerializeField]
		private UILabel m_ringNameL;
		[SerializeField]
		private UILabel m_titleL;
		[SerializeField]
		private UILabel m_LV;
		[SerializeField]
		private UILabel m_attrL;
		[SerializeField]
		private UILabel m_specialAttrL;
		[SerializeField]
		private UILabel m_fightValueL;

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinRingTips;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public void F_SetData(CLadderSeasonAwards ladderAward, CTitansSeasonAwards titansAward)
		{
			int ringId = ladderAward != null ? ladderAward.q_ring_id : (titansAward != null ? titansAward.q_ring_id : 0);
			CRing ring = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(ringId);
			if (ring != null)
			{
				if (m_ringNameL != null)
				{
					m_ringNameL.text = ring.q_name;
				}
				if (m_ringIcon != null && !string.IsNullOrEmpty(ring.q_icon))
				{
					string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RingIcon, ring.q_icon);
					AssetManager.GetInstance().F_GetAsset(iconPath, (obj) =>
					{
						Texture2D texture = obj as Texture2D;
						if (texture != null && m_ringIcon != null)
						{
							m_ringIcon.mainTexture = texture;
						}
					});
				}
			}
			int quality = 1;
			if (titansAward != null)
			{
				CTitansRing attr = DBMgr.GetInstance().V_RingConfigDB.F_GetTitansRing(titansAward.q_ring_attr_id);
				if (attr != null)
				{
					quality = attr.q_quality;
					SetText(m_titleL, attr.q_title);
					SetText(m_LV, attr.q_level);
					SetText(m_attrL, string.IsNullOrEmpty(attr.q_property) ? string.Empty : UtilItem.F_GetCommonAttr(attr.q_property));
					SetText(m_specialAttrL, string.IsNullOrEmpty(attr.q_specialpro) ? string.Empty : UtilItem.F_GetCommonAttr(attr.q_specialpro));
				}
				SetText(m_fightValueL, string.Empty);
			}
			else if (ladderAward != null)
			{
				CLadderRing attr = DBMgr.GetInstance().V_RingConfigDB.F_GetLadderRing(ladderAward.q_ring_attr_id);
				if (attr != null)
				{
					quality = attr.q_quality;
					SetText(m_fightValueL, attr.q_fight.ToString());
				}
				SetText(m_titleL, ladderAward.q_name);
			}
			if (m_qualitySpr != null)
			{
				// Quality 1 (white) has no frame; the others use the quality frames.
				m_qualitySpr.gameObject.SetActive(quality > 1);
				m_qualitySpr.spriteName = "pinzhikuang_0" + (quality - 1);
			}
		}

		static void SetText(UILabel label, string text)
		{
			if (label != null)
			{
				label.text = text ?? string.Empty;
			}
		}
	}
}
