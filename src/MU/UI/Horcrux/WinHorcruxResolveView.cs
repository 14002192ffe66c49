/*
 * Lets the player pick resolve materials from the bag and shows the low, mid, high and extra
 * amounts the picks would yield. Picks live in the static V_removeIds dictionary keyed by item id;
 * each bag slot gets add and remove callbacks, and every change recomputes the amounts and the id
 * list sent with the request. Start builds 60 slots, loads the bag's resolve materials and
 * preselects those the manager marks as default. The resolve button asks for confirmation when a
 * picked item is reported as needed by a horcrux, otherwise it sends the request and closes;
 * OnDestroy clears the picks.
 */
using UnityEngine;
using Core.Panel;
using System;
using MU.UI.Base;
using MU.Data.Config;
using MU.Manager;
using MU.Tool;
using MU.Define;
using MU.Property;
using MU.Bag;
using Core.Timer;
using System.Collections.Generic;
using MU.Common;
using MU.Scence.Battle;
namespace MU.UI.Horcrux {
	public class WinHorcruxResolveView : BaseWindow
	{
		[SerializeField] private ScrollItemList m_horcruxItemBagList;
		
		[SerializeField] private UILabel m_lowIcionNumL;
		[SerializeField] private UILabel m_midIcionNumL;
		[SerializeField] private UILabel m_highIcionNumL;
		[SerializeField] private UILabel m_extraCoinNumL;
		[SerializeField] private UIButton m_resolveBtn;
		
        private int m_lowNum = 0;
        private int m_midNum = 0;
        private int m_highNum = 0;
        private int m_extraNum = 0;
		private List<CItemBase> itemInBagList;
		private List<long> m_removeIds = new List<long>();
		/// <summary>
		/// Static, so picks outlive any one instance until OnDestroy clears them.
		/// </summary>
		public static Dictionary<long, CItemBase> V_removeIds = new Dictionary<long, CItemBase>();
		//临时添加会碎片记录
        private void AddremoveId(CItemBase item)
        {
            // Dictionary.Add throws if the same item id is added twice, so each item can be picked
            // only once.
            V_removeIds.Add(item.V_ID, item);
			F_UpdateCanGet();
        }

		//临时删除会碎片记录
        private void DeleteremoveId(CItemBase item)
        {
            V_removeIds.Remove(item.V_ID);
			F_UpdateCanGet();
        }
		/// <summary>
		/// 刷新，获取分割可得
		/// </summary>
		private void F_UpdateCanGet()
		{
			// Totals are rebuilt from all picks on every change, so adding and removing stay
			// consistent.
			m_lowNum = 0;
               m_midNum = 0;
               m_highNum = 0;
               m_extraNum = 0;

			m_removeIds.Clear();
			CItemBase item = null;
			foreach (var v in V_removeIds)
			{
				item = v.Value;
				// Items without a q_value add nothing and are left out of the request list.
				if (item != null && item.V_Cfg != null && !string.IsNullOrEmpty(item.V_Cfg.q_value))
				{
					
					m_removeIds.Add(item.V_ID);
					// q_value is type_amount: type 1 to 4 picks the low, mid, high or extra total
					// and the amount is multiplied by the stack size, so 2_15 on a stack of 4 adds
					// 60 to mid; other types add nothing but the item still joins the request
					// list.
					string[] str = item.V_Cfg.q_value.Split('_');
                   if (str[0] == "1")
                   {
                       m_lowNum += (int)((int.Parse(str[1])) * item.V_Num);
                   }
                   else if (str[0] == "2")
                   {
                       m_midNum += (int)((int.Parse(str[1])) * item.V_Num);
                   }
                   else if (str[0] == "3")
                   {
                       m_highNum += (int)((int.Parse(str[1])) * item.V_Num);
                   }
                   else if (str[0] == "4")
                   {
                       m_extraNum += (int)((int.Parse(str[1])) * item.V_Num);
                   }
				}
			}

			m_lowIcionNumL.text = MU.Common.Util.F_CostToDotString(m_lowNum);
               m_midIcionNumL.text = MU.Common.Util.F_CostToDotString(m_midNum);
               m_highIcionNumL.text = MU.Common.Util.F_CostToDotString(m_highNum);
               m_extraCoinNumL.text = MU.Common.Util.F_CostToDotString(m_extraNum);
		}
		protected override void Start()
		{
			base.Start();
				EventDelegate.Add(m_resolveBtn.onClick, F_ResolveBtnHandler);
			
			m_horcruxItemBagList.F_SetItemLoadCallBack(onInititem);
			

			// Sixty slots are added before the list is loaded; onInititem reads the bag list, so
			// it has to be set before slots are reset.
			for (int i = 0; i < 60; ++i)
			{
				m_horcruxItemBagList.F_AddItem(false);
			}

               UpdateShowList();
			F_UpdateCanGet();


		}

		private void UpdateShowList()
		{




			itemInBagList = BagMgr.GetInstance().V_BagModel.F_GetAllPackItemByType((int)EM_ItemType.ResolueMaterial);
			if (itemInBagList != null)
			{

				for (int i = 0; i < itemInBagList.Count; ++i)
				{

					// Default-resolve materials are preselected, and each one recalculates the
					// totals.
					if (HorcruxMgr.F_GetInstance().V_model.F_IsDefalutResolve(itemInBagList[i].V_ModelID))
					{
						AddremoveId(itemInBagList[i]);
					}


					m_horcruxItemBagList.F_ResetItem(i, true);
				}

			}



		}

		protected override void OnDestroy()
		{

               base.OnDestroy();
               // Clearing the static picks keeps them from carrying over into the next opening of
               // the window.
               V_removeIds.Clear();
               m_removeIds.Clear();
		}

		/// <summary>
		/// 检测能否打开
		/// </summary>
		/// <returns></returns>
		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		/// <summary>
		/// 返回WinType
		/// </summary>
		/// <returns></returns>
		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinHorcruxResolveView;
		}
		
		
		
		
		protected override void OnClickCloseBtn()
		{
			base.OnClickCloseBtn();

			
		}
		
		#region Init

		private void onInititem(GameObject obj, int index)
		{
			HorcruxBagItem item = obj.GetComponent<HorcruxBagItem>();
			if (item != null)
			{
				// Slots with an index inside the bag list get the item and the pick callbacks;
				// others get null data.
				if (itemInBagList != null && itemInBagList.Count > index)
				{
					item.F_SetData(itemInBagList[index], AddremoveId, DeleteremoveId);
				}
				else
				{
					item.F_SetData(null);
				}
			}
		}

		#endregion

		private void F_ResolveBtnHandler()
		{
			

			// With nothing picked the button does nothing.
			if (V_removeIds.Count > 0)
			{

                var itemNum = V_removeIds.GetEnumerator();
                CHorcruxBase hb = null;
                while (itemNum.MoveNext())
                {
                    // Stops at the first picked item the manager reports as needed by a horcrux
                    // and asks for confirmation naming that horcrux and the item in its quality
                    // color.
                    hb = HorcruxMgr.F_GetInstance().V_model.F_ChckItemResolveIsNeed(itemNum.Current.Value.V_ModelID);
                    if (hb != null)
                    {
                        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (BaseAlert view) =>
                            {

                                SystemTwoAlert alert = view as SystemTwoAlert;
                                if (alert != null)
                                {
                                    alert.F_Refresh(string.Format(Localization.Get("design_horcrux_fenjie_check"), hb.q_name, string.Format(MU.Common.Util.GetColorStr(itemNum.Current.Value.V_Cfg.q_quality_lv), itemNum.Current.Value.V_Cfg.q_name)));
                                }


                            }, delegate(EM_AlertType type, object[] results) {

                                // Confirming sends the picked ids and closes; any other answer
                                // leaves the window open.
                                if (results != null && results.Length > 0)
                                {
                                    bool choseSure = (bool)results[0];
                                    if (choseSure)
                                    {
                                        HorcruxMgr.F_GetInstance().V_net.F_ReqHorcruxResolveMessage(m_removeIds);
                                        this.OnClickCloseBtn();
                                    }
                                }

                            }, true, false);
                        break;
                    }
                }
                itemNum.Dispose();

                // hb stays null only when no picked item was reported as needed, so the request
                // goes out without confirmation.
                if (hb == null)
                {
                    HorcruxMgr.F_GetInstance().V_net.F_ReqHorcruxResolveMessage(m_removeIds);
                    this.OnClickCloseBtn();
                }

			}
			
			
			
			
		}
		
		
	}
}
