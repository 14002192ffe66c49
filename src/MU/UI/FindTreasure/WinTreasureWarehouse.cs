/*
 * Treasure warehouse window. A scroll list holds a fixed number of slots equal to the model's
 * warehouse capacity, read at Start. On each warehouse change, slots that now hold items are
 * marked filled and slots that held items before but not now are marked empty, then the list
 * refreshes. OnInitItem binds loaded slots to model items. Every frame the tidy button is enabled
 * or disabled from its cooldown group.
 */
using MU.Base.CoolDown;
using MU.Data.Net;
using MU.Define;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.FindTreasure
{
    public class WinTreasureWarehouse : Core.Panel.BaseWindow
    {
        [SerializeField]
        private ScrollItemList m_ScrollItemList;
        [SerializeField]
        private UIButton m_btnTidyWarehouse;
        [SerializeField]
        private GameObject m_TidyWarehouse_bt_a;
        [SerializeField]
        private GameObject m_TidyWarehouse_bt_g;
        [SerializeField]
        private UISprite m_btnTidyWarehouse_sp;
        [SerializeField]
        private UIButton m_btnOneKey;

        /// <summary>
        /// Count of filled slots after the last change, capped at m_ItemNumMax. The next change
        /// uses it to empty only slots that were filled before.
        /// </summary>
        private int m_ItemNum = 0;
        /// <summary>
        /// Slot capacity, read once at Start.
        /// </summary>
        private int m_ItemNumMax = 0;

        #region overRide methods
        protected override void Awake()
        {
            base.Awake();

            Init(FindTreasureMgr.GetInstance().v_model);

            // Bound in Awake, before Start sets m_ItemNumMax. A change handled before then marks
            // no slots and leaves m_ItemNum at 0.
            BindModel(EM_FindTreasureEventType.WarehouseItemChange, new Core.MVC.Notifier.StandardDelegate(F_OnWarehouseItemChange));
        }

        protected override void Start()
        {
            base.Start();

            m_ItemNumMax = FindTreasureMgr.GetInstance().v_model.V_WarehouseItemNum;

            m_ScrollItemList.F_Init();

            // Creates every slot up front in the unfilled state.
            for (int i = 0; i < m_ItemNumMax; i++)
            {
                m_ScrollItemList.F_AddItem(false);
            }

            m_ScrollItemList.F_UpdateItemList();

            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);

            // Applies the model's current contents once, after the load callback is set.
            F_OnWarehouseItemChange();
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTreasureWarehouse;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }
        #endregion overRide method

        public void F_OnWarehouseItemChange(params object[] arg)
        {
            var itemList = FindTreasureMgr.GetInstance().v_model.V_WarehouseItemList;
            for (int i = 0; i < itemList.Count; i++)
            {
                // Items beyond capacity get no slot.
                if (i < m_ItemNumMax)
                    m_ScrollItemList.F_ResetItem(i, true);
            }
            // Example: going from 5 items to 3 resets slots 3 and 4 to empty; going from 3 to 5
            // skips this loop.
            for (int i = itemList.Count; i < m_ItemNum; i++)
            {
                m_ScrollItemList.F_ResetItem(i, false);
            }
            m_ItemNum = itemList.Count;
            if (m_ItemNum > m_ItemNumMax)
                m_ItemNum = m_ItemNumMax;
            m_ScrollItemList.F_UpdateItemList();
        }

        private void OnInitItem(GameObject Obj, int iIndex)
        {
            // Slots past the model list are not bound here.
            if (iIndex < FindTreasureMgr.GetInstance().v_model.V_WarehouseItemList.Count)
            {
                TreasureWarehouseItem item = Obj.GetComponent<TreasureWarehouseItem>();
                item.F_Init(FindTreasureMgr.GetInstance().v_model.V_WarehouseItemList[iIndex]);
            }
        }

        #region UnityMethod

        void Update()
        {
            // Polled each frame, so the button re-enables as soon as the cooldown time left
            // reaches 0.
            CBaseCDInfo btnClearCDInfo = MU.CoolDown.CoolDownMgr.GetInstance().F_GetBtnGroupCDInfo(EM_BtnCDGroup.FindTreasureSortBtn);
            float lastTime = btnClearCDInfo.F_GetLastCDTime();

            if (lastTime <= 0)
            {
                EnableClearBtn(true);
            }
            else
            {
                EnableClearBtn(false);
            }
        }
        #endregion


        #region Other Method

        /// <summary>
        /// Turns off both the UIButton and its BoxCollider, so the button neither changes look nor
        /// gets clicks. It also tints the sprite and shows one of the two child objects while
        /// hiding the other.
        /// </summary>
        private void EnableClearBtn(bool pEnable)
        {
            m_btnTidyWarehouse.enabled = pEnable;
            m_btnTidyWarehouse.GetComponent<BoxCollider>().enabled = pEnable;

            if (!pEnable)
            {
                m_btnTidyWarehouse_sp.color = Color.black;
                m_TidyWarehouse_bt_a.SetActive(false);
                m_TidyWarehouse_bt_g.SetActive(true);
            }
            else
            {
                m_btnTidyWarehouse_sp.color = Color.white;
                m_TidyWarehouse_bt_a.SetActive(true);
                m_TidyWarehouse_bt_g.SetActive(false);
            }
        }
        #endregion
        
        public void OnClickGrowup()
        {
        }

        public void OnClickTidy()
        {
            FindTreasureMgr.GetInstance().v_net.SendReqTidyStorageMessage();
            // Starts the cooldown right after sending, and Update then disables the button until
            // it ends.
            MU.CoolDown.CoolDownMgr.GetInstance().F_ClickBtnCoolDownGroup(EM_BtnCDGroup.FindTreasureSortBtn);
        }

        public void OnClickOneKey()
        {
            // m_ItemNum is the capped count from the last warehouse change.
            if(m_ItemNum <= 0)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("findTreasure_no_item") }, false, true);
                return;
            }

            // Index -1 is sent instead of a single grid index.
            FindTreasureMgr.GetInstance().v_net.SendReqGetItemMessage(-1);
        }
    }
}
