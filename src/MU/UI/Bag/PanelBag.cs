/*
 * Bag tab panel that binds to the bag model, refreshes the equipment view on inheritance events
 * and offers a one-click sale of unwanted items. Start binds the model and the sell button and
 * schedules an app-evaluation check 1.3 seconds later; OnDestroy unbinds the same event.
 * onSoldOutClick scans every pack item, collects sellable ones under auto-sell and equipment
 * rules, then either shows a system message or opens the sell window.
 */
using static Core.MVC.Notifier;
using UnityEngine;
using System.Collections.Generic;
using MU.Manager;
using MU.Data.Config;
using MU.Common;
using MU.Define;
using Core.Panel;
using MU.Scence.Battle.Model;
using MU.Scence.Battle;
using MU.Property;
using MU.AppEvaluate;

namespace MU.UI.Bag
{
    public class PanelBag:BaseTabPanel
    {
        [SerializeField]
        private BagEquipManager BagEquipManager;

        [SerializeField]
        private Transform m_Pos1;
        [SerializeField]
        private Transform m_Pos2;

        [SerializeField]
        private UIButton m_soldOutBtn;
        // 界面是显示储存中间还是装备中间
        private bool m_IsShowStorage;
        public BagModel V_Model
        {
            get
            {
                // Null when nothing is bound yet or the bound model is not a BagModel.
                return _bindModel as BagModel;
            }
        }

        protected override void OnDestroy()
        {
            // A new delegate over the same method equals the one bound in Start, so this removes
            // it.
            UnBindModel(EM_BagEventType.InEquipHeritItem, new StandardDelegate(F_RreshEquipment));
            base.OnDestroy();
        }

        void OnEnable()
        {
            // Direct cast: throws if the returned window is not a WinBag; a null window passes.
            WinBag bag = (WinBag)Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinBag);
            if (bag != null)
            {
                bag.F_ShowBagPack(true);
                bag.F_SetGoldInfoShow(true);
                bag.F_ShowClearUpBtn(true);
            }
        }

        void Start()
        {
            Init(MU.Bag.BagMgr.GetInstance().V_BagModel);
            BindModel(EM_BagEventType.InEquipHeritItem, new StandardDelegate(F_RreshEquipment));
            EventDelegate.Add(m_soldOutBtn.onClick, onSoldOutClick);
            // Invoked by name 1.3 seconds after Start, so renaming CheckEquipItems breaks this
            // call without a compile error.
            Invoke("CheckEquipItems", 1.3f);
        }

       

        public override void F_StartLoadAsset()
        {
            base.F_StartLoadAsset();
           BagEquipManager.F_ShowRole();
        }

        void onSoldOutClick()
        {
            Dictionary<int, CItemBase> allItemDict = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
            List<CItemBase> sellItemList = new List<CItemBase>();
            foreach(var item in allItemDict.Values)
            {

                if (item.V_IsEquip)
                {
                    CEquipItem tempEquip = item as CEquipItem; 
                    // Equipment with strengthening proficiency, any gem or a wash is never offered
                    // for sale.
                    if(tempEquip.V_StrengthProficientVal > 0 || tempEquip.V_GemInfo.Count > 0 || tempEquip.V_IsWashed)
                    {
                        continue;
                    }

                    bool isCanSell = DBMgr.GetInstance().V_AutoSellDB.F_IsItemCanAutoSell(item);
                    if(isCanSell)
                    {
                        // 是否当前职业装备
                        bool isCurJobEqu = UtilJob.F_JudgeCurJobProfession(tempEquip.V_Cfg.q_job_limit, BattleMgr.GetInstance().V_UserModel.V_Job);
                        // Equipment for the current job is sold only when an item is worn in the
                        // same slot and this one's base score is not higher; with that slot empty
                        // it is kept.
                        if (isCurJobEqu)
                        {
                            var dictEquip = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
                            EM_EquWearType euqType = (EM_EquWearType)tempEquip.V_Cfg.q_kind;

                            if (dictEquip.ContainsKey(euqType))
                            {
                                int wearEquE = dictEquip[euqType].V_BaseScore;
                                if (tempEquip.V_BaseScore <= wearEquE)
                                {
                                    sellItemList.Add(item);
                                }
                            }
                        }
                        else
                        {
                            // Equipment for other jobs is sold whenever auto-sell allows it.
                            sellItemList.Add(item);
                        }
                    }
                   
                    
                }
                else
                {
                    // Non-equipment items depend only on the auto-sell rule.
                    bool isCanSell = DBMgr.GetInstance().V_AutoSellDB.F_IsItemCanAutoSell(item);
                    if(isCanSell)
                    {
                        sellItemList.Add(item);
                    }
                }
            }

            // When nothing qualifies, a configured system message is shown as a tip if its config
            // exists, and the sell window is not opened.
            if(sellItemList.Count == 0)
            {
                //弹系统消息
                CSystemmessage massageCfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(106033);
                if(massageCfg != null)
                {
                    object[] args = new object[] { massageCfg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args);
                }
                return;
            }
            // The collected list only decides whether the window opens; it is not passed to the
            // window.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSoldOut, true, view => {
                if (view != null)
                {
                    WinSoldOut soldWin = view as WinSoldOut;
                    soldWin.F_Refresh();
                }
            });
        }

        /// <summary>
        /// 刷新装备界面
        /// </summary>
        /// <param name="pArgs"></param>
        void F_RreshEquipment(params object[] pArgs)
        {
            // Expects the item as the first event argument; an empty array or another type throws.
            CItemBase item = (CItemBase)pArgs[0];
            if (BagEquipManager != null)
            {
                BagEquipManager.F_RreshEquipView(item);
            }
        }

        void CheckEquipItems()
        {
            AppEvaluateMgr.GetInstance().F_EvaluteApp(EM_AppEvaluateType.GetEquip);
        }
    }
}
