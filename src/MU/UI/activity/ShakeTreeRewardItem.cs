/*
 * Shows one shake-tree reward slot, built from an award config whose q_award_item has the form
 * "id#count#bind". A special sprite marks rare awards. A click opens an equipment or item tip for
 * the slot's item. The two id checks let the panel find which slot matches a reward from the
 * server.
 */
using System;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
	public class ShakeTreeRewardItem : ItemIconBase
	{
		[SerializeField]
		private GameObject m_speSprite;

		private CTreeAwards m_RewardData;

		public void F_SetSpeShow(bool pIsShow)
		{
			this.m_speSprite.SetActive(pIsShow);
		}

		public void UpdateData(CTreeAwards cTreeAwards)
		{
			base.gameObject.SetActive(true);
			this.m_RewardData = cTreeAwards;
			// For example, "1001#5#1" shows item 1001 with count 5 as bound, since only a third
			// field of 1 sets bind.
			string[] array = cTreeAwards.q_award_item.Split(new char[]
			{
				'#'
			});
			int q_equipid = int.Parse(array[0]);
			bool bind = int.Parse(array[2]) == 1;
			int pNum = int.Parse(array[1]);
			CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(q_equipid, 0);
			CItemBase cItemBase;
			// Either branch ends by passing the config id to F_Refresh.
			if (UtilItem.GetItemIsEquip(q_equipid))
			{
				cItemBase = new CEquipItem(itemConfig);
			}
			else
			{
				cItemBase = new CPackItem(itemConfig);
			}
			base.F_Refresh(cItemBase.V_Cfg.q_id);
			base.F_SetNum(pNum);
			base.F_SetBind(bind);
			// A q_rare of 1 shows the special sprite and also makes F_EqualsBigRewardId true.
			this.F_SetSpeShow(cTreeAwards.q_rare == 1);
		}

		public void F_Clear()
		{
			base.gameObject.SetActive(false);
		}

		protected override void OnClick()
		{
			// m_Cfg is set by the base icon, and a slot with no item opens no tip.
			if (this.m_Cfg != null)
			{
				if (UtilItem.F_IsEquip(this.m_Cfg))
				{
					CEquipItem pItem = new CEquipItem(this.m_Cfg);
					UtilTip.F_ShowTip(pItem, new object[]
					{
						EM_ItemTipType.EquipShow
					});
				}
				else
				{
					CPackItem pItem2 = new CPackItem(this.m_Cfg);
					UtilTip.F_ShowTip(pItem2, new object[]
					{
						EM_ItemTipType.ItemOnlyShow
					});
				}
			}
		}

		public bool F_EqualsBigRewardId(int awardId)
		{
			// Adds the rare condition to F_EqualsRewardId, so every big-reward match is also a
			// plain match.
			return this.m_RewardData != null && this.m_RewardData.q_id == awardId && this.m_RewardData.q_rare == 1;
		}

		public bool F_EqualsRewardId(int awardId)
		{
			return this.m_RewardData != null && this.m_RewardData.q_id == awardId;
		}
	}
}
