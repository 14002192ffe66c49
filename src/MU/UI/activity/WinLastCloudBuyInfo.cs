/*
 * Fills a reward-info window from a ResYunBuyLastDataMessage. F_Refresh sends the player's own
 * rewards to m_Grid2 and the last big-reward entries to m_Grid1. Each list entry becomes a new
 * instance of a prefab, placed under its grid and refreshed through its item component, and each
 * grid is repositioned once after its loop.
 */
using Core.Panel;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Base;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.activity
{
	public class WinLastCloudBuyInfo : BaseWindow
	{
		[SerializeField]
		private UIGrid m_Grid1;

		[SerializeField]
		private GameObject m_BuyItemPrefab;

		[SerializeField]
		private UIGrid m_Grid2;

		[SerializeField]
		private GameObject m_ItemPrefab;

		[SerializeField]
		private GameObject m_NoneMark;

		protected override void Start()
		{
			base.Start();
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinLastCloudBuyInfo;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		private void SetMyReward(List<ItemInfo> lst)
		{
			// An empty reward list only shows m_NoneMark and adds no icons; otherwise the mark is
			// hidden before the icons are built.
			if (lst.Count < 1)
			{
				m_NoneMark.SetActive(true);
				return;
			}
			m_NoneMark.SetActive(false);
			for (int i = 0; i < lst.Count; i++)
			{
				GameObject val = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)(object)m_ItemPrefab);
				if ((UnityEngine.Object)(object)null != (UnityEngine.Object)(object)val)
				{
					val.SetActive(true);
					// Setting transform.parent keeps the world transform, so local position and
					// scale are reset afterwards to put the cell at the grid's origin and size
					// before Reposition lays it out.
					val.transform.parent = ((Component)(object)m_Grid2).transform;
					val.transform.localPosition = Vector3.zero;
					val.transform.localScale = Vector3.one;
					ItemIconBase component = val.GetComponent<ItemIconBase>();
					if ((UnityEngine.Object)(object)null != (UnityEngine.Object)(object)component)
					{
						component.F_Refresh(lst[i]);
						component.F_SetNum(lst[i].num);
					}
				}
			}
			m_Grid2.Reposition();
		}

		private void SetBigRewards(string itemTxt, List<YunBuyCount> infos)
		{
			for (int i = 0; i < infos.Count; i++)
			{
				GameObject val = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)(object)m_BuyItemPrefab);
				if ((UnityEngine.Object)(object)null != (UnityEngine.Object)(object)val)
				{
					val.SetActive(true);
					val.transform.parent = ((Component)(object)m_Grid1).transform;
					val.transform.localPosition = Vector3.zero;
					val.transform.localScale = Vector3.one;
					LastCloudBuyItem component = val.GetComponent<LastCloudBuyItem>();
					if ((UnityEngine.Object)(object)null != (UnityEngine.Object)(object)component)
					{
						string pJobName = infos[i].name;
						// Every row gets the same itemTxt; only the name, count and job come from
						// each YunBuyCount. An empty infos list leaves m_Grid1 with no rows and
						// shows no mark.
						component.F_Refresh(itemTxt, pJobName, infos[i].num, infos[i].job);
					}
				}
			}
			m_Grid1.Reposition();
		}

		public void F_Refresh(ResYunBuyLastDataMessage info)
		{
			SetMyReward(info.selfRward);
			SetBigRewards(info.lastBigReward, info.lastBigRewardPlayer);
		}
	}
}
