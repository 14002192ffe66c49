/*
 * Lists the chargeable products, meaning every first-charge config entry with q_display above
 * zero, in a scroll list. When a row is chosen, it starts the purchase through PhoneHelper. It
 * also shows gold and bound gold as counters that slide to each new model value over one second,
 * using deltas captured by the property-change handlers and applied in Update. Shine effects that
 * F_PlayAni clones are tracked so they are removed when the panel is disabled or destroyed. On
 * destroy, the panel records today's day of the month in local settings and clears the
 * charge-activity operate tip.
 */
using System;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using UnityEngine;
using MU.UI.Base;
using MU.Tool;
using MU.Scence.Battle;
using MU.Scence.GameLogin;

namespace MU.UI.activity
{
	public class PanelCharge : BaseTabPanel
	{
		[SerializeField]
		private ScrollItemList m_scrollList;

		[SerializeField]
		private UILabel m_gold;

		[SerializeField]
		private UILabel m_bindGold;

		[SerializeField]
		private GameObject m_shineObj;

		[SerializeField]
		private GameObject m_diamond;

		/// <summary>
		/// Rows are added here in display order, so a scroll index maps straight to its config
		/// entry.
		/// </summary>
		private List<CFirstCharge> m_toShowList;

		private CFirstCharge m_current;

		private int m_index;

		/// <summary>
		/// Filled by loadCallEnd in row load order; F_Choose compares positions in this list with
		/// the chosen index.
		/// </summary>
		private List<ChargeItem> m_chargeItemList = new List<ChargeItem>();

		/// <summary>
		/// Shine clones from F_PlayAni, kept so DestroyEff can remove any that their timer has not
		/// yet destroyed.
		/// </summary>
		private List<GameObject> toDestroyList = new List<GameObject>();

		private float m_curretGold;

		private float m_currentBind;

		/// <summary>
		/// Gold change per second that Update applies while m_goldTime is below one second.
		/// </summary>
		private float m_deltaGold;

		private float m_deltaBind;

		private float m_goldTime;

		private float m_bindTime;

		private List<FlyToGold> m_flyList = new List<FlyToGold>();

		protected override void Awake()
		{
			base.Awake();
			this.m_shineObj.SetActive(false);
		}

		protected override void OnDestroy()
		{
			base.UnBindModel(EM_Property.GOLD, new StandardDelegate(this.OnGoldChange));
			base.UnBindModel(EM_Property.BINDGOLD, new StandardDelegate(this.OnBindGoldChange));
			this.DestroyEff();
			int day = DateTime.Now.Day;
			// The day is saved as a string built from the day-of-month number.
			DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ChargeDate, day + string.Empty);
			FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.ChargeActivity, false);
			base.OnDestroy();
		}

		public override void F_StartLoadAsset()
		{
			base.F_StartLoadAsset();
			this.m_chargeItemList.Clear();
			Dictionary<int, CFirstCharge> v_FirstChargeDic = DBMgr.GetInstance().V_FirstChargeDB.V_FirstChargeDic;
			this.m_toShowList = new List<CFirstCharge>();
			this.m_scrollList.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(this.loadCallEnd));
			int num = 0;
			foreach (CFirstCharge current in v_FirstChargeDic.Values)
			{
				if (current.q_display > 0)
				{
					this.m_toShowList.Add(current);
					// num counts only displayed entries, so row indices stay contiguous and line
					// up with m_toShowList even when some config entries are skipped.
					this.m_scrollList.F_ResetItem(num++, true);
				}
			}
			ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(30003, 16);
			this.m_scrollList.F_UpdateItemList();
		}

		private void Start()
		{
			base.Init(BattleMgr.GetInstance().V_UserModel);
			base.BindModel(EM_Property.GOLD, new StandardDelegate(this.OnGoldChange));
			base.BindModel(EM_Property.BINDGOLD, new StandardDelegate(this.OnBindGoldChange));
			// The counters start from the current model values, so later changes animate from
			// these instead of from zero.
			this.m_curretGold = (float)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
			this.m_currentBind = (float)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);
			this.m_deltaBind = 0f;
			this.m_deltaGold = 0f;
			this.m_gold.text = (int)this.m_curretGold + string.Empty;
			this.m_bindGold.text = (int)this.m_currentBind + string.Empty;
			this.m_scrollList.F_UpdateItemList();
		}

		private void DestroyEff()
		{
			for (int i = 0; i < this.toDestroyList.Count; i++)
			{
				if (this.toDestroyList[i] != null)
				{
					UnityEngine.Object.Destroy(this.toDestroyList[i]);
				}
			}
			this.toDestroyList.Clear();
		}

		private void OnDisable()
		{
			this.DestroyEff();
		}

		private void Update()
		{
			for (int i = 0; i < this.m_flyList.Count; i++)
			{
				FlyToGold flyToGold = this.m_flyList[i];
				flyToGold.V_CurrentTime += Time.deltaTime;
				if (flyToGold.V_CurrentTime >= flyToGold.V_StartTime && flyToGold.V_Target != null)
				{
					// A fly item moves only after its start delay and is destroyed one second
					// after that.
					flyToGold.V_Target.transform.position += flyToGold.V_Velocity * Time.deltaTime;
				}
				if (flyToGold.V_CurrentTime > flyToGold.V_StartTime + 1f)
				{
					UnityEngine.Object.Destroy(flyToGold.V_Target);
				}
			}
			if (this.m_goldTime < 1f)
			{
				this.m_goldTime += Time.deltaTime;
				// Spreads the change over one second; for example, when gold goes from 100 to 160
				// the delta is 60, so after half a second the label shows 130.
				this.m_curretGold += Time.deltaTime * this.m_deltaGold;
			}
			else
			{
				// After the second ends, the counter snaps to the model value to remove drift left
				// by frame timing.
				this.m_curretGold = (float)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
			}
			if (this.m_bindTime < 1f)
			{
				this.m_bindTime += Time.deltaTime;
				this.m_currentBind += Time.deltaTime * this.m_deltaBind;
			}
			else
			{
				this.m_currentBind = (float)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);
			}
			this.m_gold.text = (int)this.m_curretGold + string.Empty;
			this.m_bindGold.text = (int)this.m_currentBind + string.Empty;
		}

		public void F_PlayAni(GameObject pTarget, bool pHasBind)
		{
			GameObject gameObject = NGUITools.AddChild(this.m_shineObj.transform.parent.gameObject, this.m_shineObj);
			this.toDestroyList.Add(gameObject);
			gameObject.transform.position = pTarget.transform.position;
			// The clone is placed on the target and then raised 50 local units above it.
			gameObject.transform.localPosition += new Vector3(0f, 50f);
			gameObject.SetActive(true);
			TimerHeap.AddTimer(1500u, 0, delegate
			{
				// The timer fires after 1500 ms and destroys the clone only if the panel still
				// exists.
				if (this)
				{
					UnityEngine.Object.Destroy(gameObject);
				}
			}, 0);
		}

		private void OnGoldChange(params object[] pParams)
		{
			long num = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
			// The delta is measured from the value currently displayed, so a change that arrives
			// mid-animation continues smoothly from where the counter is.
			this.m_deltaGold = (float)num - this.m_curretGold;
			this.m_goldTime = 0f;
		}

		private void OnBindGoldChange(params object[] pParams)
		{
			long num = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);
			this.m_deltaBind = (float)num - this.m_currentBind;
			this.m_bindTime = 0f;
		}

		public void F_Choose(int pIndex, CFirstCharge pFirstCharge)
		{
			VersionManager.AddImportantEvent(ImportantEvent.Purchase, new object[]
			{
				pIndex
			});
			this.m_index = pIndex;
			this.m_current = pFirstCharge;
			for (int i = 0; i < this.m_chargeItemList.Count; i++)
			{
				if (this.m_index == i)
				{
					this.m_chargeItemList[i].F_Choose(true);
				}
				else
				{
					this.m_chargeItemList[i].F_Choose(false);
				}
			}
			if (this.m_current != null)
			{
				long v_ID = BattleMgr.GetInstance().V_UserModel.V_ID;
				// Integer division: q_diamonds of 980 gives 98, and any remainder below 10 is
				// dropped.
				int num = this.m_current.q_diamonds / 10;
				// All identifiers after the amount are passed as strings, built by joining with an
				// empty string.
				PhoneHelper.GetInstance().F_Charge(pFirstCharge.q_product_ID, pFirstCharge.q_product_name, num, SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.serverId + string.Empty, BattleMgr.V_ServerTime + string.Empty, v_ID + string.Empty, pFirstCharge.q_id + string.Empty);
			}
		}

		private void loadCallEnd(GameObject pGo, int pIndex)
		{
			ChargeItem component = pGo.GetComponent<ChargeItem>();
			if (component != null)
			{
				component.F_MsgIn(this.m_toShowList[pIndex], pIndex);
				this.m_chargeItemList.Add(component);
			}
		}
	}
}
