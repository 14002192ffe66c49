/*
 * Draws one day row of a return-reward list. F_Refresh labels the row with day index + 1, fills
 * its grid once with ReturnItem cells for the award items, and keeps the activity id and index for
 * claiming. Two RefreshButtonState overloads map the award state byte to the visible markers; the
 * overload with an invest flag also picks between the not-adopt and not-invest markers for state
 * 0. OnClickAdopt requests activity info with the row index plus one as a byte.
 */
using System;
using System.Collections.Generic;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
	public class PanelReturnCell : BaseMonoBehaviour
	{
		[SerializeField]
		private GameObject m_NotAdopt;

		[SerializeField]
		private GameObject m_HasGetMark;

		[SerializeField]
		private GameObject m_CanGetMark;

		[SerializeField]
		private GameObject m_CanNotGetMark;

		[SerializeField]
		private UILabel m_DayLabel;

		[SerializeField]
		private UIGrid m_Grid;

		[SerializeField]
		private GameObject m_ItemCell;

		[SerializeField]
		private GameObject m_NotInvest;

		private UILabel m_LabelNotAdopt;

		private int ACTIVITYID;

        private EM_FunctionType m_Type;

		private int m_RewardIndex;

		private void Awake()
		{
			// Cached once here; it can be null if m_NotAdopt has no UILabel, which both state
			// methods check before writing text.
			this.m_LabelNotAdopt = this.m_NotAdopt.GetComponent<UILabel>();
		}

		private void Start()
		{
		}

		public void F_Refresh(AwardShowBean vAwardShowBean, int pActivityId, int vIndex)
		{
			this.ACTIVITYID = pActivityId;
			this.m_RewardIndex = vIndex;
			// The day shown is one-based: index 0 displays day 1 in the localized format.
			this.m_DayLabel.text = string.Format(Localization.Get("design_merge_desc6"), vIndex + 1);
			// Cells are added only while the grid has exactly one child, so a later call leaves
			// the existing cells unchanged and updates only the label and the stored id and index.
			if (this.m_Grid.transform.childCount == 1)
			{
				List<ItemInfo> awardInfo = vAwardShowBean.awardInfo;
				int vJob = BattleMgr.GetInstance().V_UserModel.V_Job;
				for (int i = 0; i < awardInfo.Count; i++)
				{
					ItemInfo itemInfo = awardInfo[i];
					bool flag = true;
					if (flag || this.m_Type == EM_FunctionType.MageAll)
					{
						// Each cell is parented to the grid and reset to unit scale and zero
						// position before Reposition lays it out.
						GameObject gameObject = UnityEngine.Object.Instantiate(this.m_ItemCell);
						ReturnItem returnItem = gameObject.GetComponent<ReturnItem>();
						returnItem.transform.parent = this.m_Grid.transform;
						returnItem.transform.localScale = Vector3.one;
						returnItem.transform.localPosition = Vector3.zero;
						returnItem.gameObject.SetActive(true);
						int itemId = itemInfo.itemModelId;
						returnItem.F_Refresh(itemId);
						returnItem.F_SetBind(itemInfo.isBind == 1);
						returnItem.F_SetNum(itemInfo.num);
						returnItem.UpdateStar(itemInfo);
					}
				}
				this.m_Grid.Reposition();
			}
		}

		public void RefreshButtonState(AwardShowBean vAwardShowBean)
		{
			byte award = vAwardShowBean.award;
			// 0 shows the not-adopt label with diff filled in, 1 the can-get mark and 2 the
			// has-got mark; other values change nothing.
			switch (award)
			{
			case 0:
				this.m_NotAdopt.SetActive(true);
				if (this.m_LabelNotAdopt != null)
				{
					this.m_LabelNotAdopt.text = string.Format(Localization.Get("design_return_desc9"), vAwardShowBean.diff);
				}
				this.m_HasGetMark.SetActive(false);
				this.m_CanGetMark.SetActive(false);
				this.m_CanNotGetMark.SetActive(false);
				break;
			case 1:
				this.m_NotAdopt.SetActive(false);
				this.m_HasGetMark.SetActive(false);
				this.m_CanGetMark.SetActive(true);
				this.m_CanNotGetMark.SetActive(false);
				break;
			case 2:
				this.m_NotAdopt.SetActive(false);
				this.m_HasGetMark.SetActive(true);
				this.m_CanGetMark.SetActive(false);
				this.m_CanNotGetMark.SetActive(false);
				break;
			default:
				break;
			}
		}

		public void RefreshButtonState(AwardShowBean vAwardShowBean, bool vIsInvest)
		{
			byte award = vAwardShowBean.award;
			switch (award)
			{
			case 0:
				// For state 0, the invest flag picks between the not-adopt label and the
				// not-invest marker. States 1 and 2 also hide m_NotInvest, which the other
				// overload never touches.
				if (vIsInvest)
				{
					if (this.m_LabelNotAdopt != null)
					{
						this.m_LabelNotAdopt.text = string.Format(Localization.Get("design_return_desc9"), vAwardShowBean.diff);
					}
					this.m_NotAdopt.SetActive(true);
					this.m_NotInvest.SetActive(false);
				}
				else
				{
					this.m_NotAdopt.SetActive(false);
					this.m_NotInvest.SetActive(true);
				}
				this.m_HasGetMark.SetActive(false);
				this.m_CanGetMark.SetActive(false);
				this.m_CanNotGetMark.SetActive(false);
				break;
			case 1:
				this.m_NotInvest.SetActive(false);
				this.m_NotAdopt.SetActive(false);
				this.m_HasGetMark.SetActive(false);
				this.m_CanGetMark.SetActive(true);
				this.m_CanNotGetMark.SetActive(false);
				break;
			case 2:
				this.m_NotInvest.SetActive(false);
				this.m_NotAdopt.SetActive(false);
				this.m_HasGetMark.SetActive(true);
				this.m_CanGetMark.SetActive(false);
				this.m_CanNotGetMark.SetActive(false);
				break;
			default:
				break;
			}
		}

		public void OnClickAdopt()
		{
			// The byte cast truncates: index 0 sends 1, but index 255 wraps to 0.
			byte activityId = (byte)(this.m_RewardIndex + 1);
			ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(this.ACTIVITYID, activityId);
		}
	}
}
