/*
 * Displays the guild store's items in a scroll list and lets members with power level 1 or 2 enter
 * a management mode where they select items and destroy them. The selection filters for quality
 * and step come from two dropdowns. Start runs F_Init, which creates the slots, builds the
 * dropdowns and clears selection, and then runs F_Refresh. Each store message from the guild model
 * (item info, add, remove) runs F_Refresh again, which shows one slot per item in the model's
 * GuildStore. Selection is kept in each model item's v_bSel flag and is copied to the row views
 * through GuildStoreItem.F_Sel.
 */
using MU.Base.Guild;
using MU.Guild;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Guild
{
    public class WinGuildStoreView : Core.Panel.BaseWindow
    {
        /// <summary>
        /// Init attaches the window to the guild model first, so the BindModel calls below register
        /// their handlers on that model.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            Init(MU.Guild.GuildMgr.GetInstance().v_model);

            this.BindModel(Define.EM_GuildModelMsg.ResGSItemInfosMessage, ResGSItemInfo);
            this.BindModel(Define.EM_GuildModelMsg.ResGSItemAddMessage, ResGSItemAdd);
            this.BindModel(Define.EM_GuildModelMsg.ResGSItemRemoveMessage, ResGSItemRemove);
            this.BindModel(MU.Define.EM_GuildModelMsg.ResMemberInfoChangedMessage, ResMemberInfoChanged);
        }
        /// <summary>
        /// F_Init must run before F_Refresh, because F_Refresh shows and hides slots that F_Init
        /// creates.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            this.F_Init();
            F_Refresh();
        }

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinGuildStore;
        }

        /// <summary>
        /// Always allows opening; it only plays the second-level window effect.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        void ResGSItemInfo(params object[] obj)
        {
            F_Refresh();
        }

        void ResGSItemAdd(params object[] obj)
        {
            F_Refresh();
        }

        void ResGSItemRemove(params object[] obj)
        {
            F_Refresh();
        }

        /// <summary>
        /// Member changes only affect the donate score, so only that label is updated and the list
        /// is not rebuilt.
        /// </summary>
        void ResMemberInfoChanged(params object[] p)
        {
            m_ScoreNum.text = "" + GuildMgr.GetInstance().v_model.V_UserInfo.V_Info.donatePoint;
        }

        /// <summary>
        /// Puts the window into its starting state: hidden slots, donate mode, closed dropdowns and
        /// no selected items.
        /// </summary>
        public void F_Init()
        {
            m_ScrollItemList.F_Init();
            // The scroll list gets a fixed 100 slots, all created hidden; F_Refresh only switches
            // slots inside this range on or off.
            for (int i = 0; i < 100; i++)
            {
                m_ScrollItemList.F_AddItem(false);
            }
            m_ScrollItemList.F_UpdateItemList();
            // The scroll list calls OnInitItem with a slot and its index when that slot loads, so
            // the row is filled with the matching store item.
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);

            this.m_DonateUI.SetActive(true);
            this.m_ManagerUI.SetActive(false);

            m_QualityList.SetActive(false);
            m_OrderList.SetActive(false);

            GuildStore gs = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildStore;
            // Clears selection left in the shared model by an earlier visit, so management mode
            // starts with nothing selected.
            for (int i = 0; i < gs.v_StoreItemList.Count; ++i)
            {
                gs.v_StoreItemList[i].v_bSel = false;
            }

            InitQualityAndOrderItems();

            V_bManager = false;
        }

        /// <summary>
        /// Shows one slot per store item and hides any slots left over from the previous count,
        /// then scrolls back to the top.
        /// </summary>
        public void F_Refresh()
        {
            GuildStore gs = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildStore;

            for (int i = 0; i < gs.v_StoreItemList.Count; ++i)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }
            // m_iItemNum still holds the previous count here; for example, with 7 items before and
            // 5 now, slots 0–4 are shown and slots 5 and 6 are hidden.
            if (gs.v_StoreItemList.Count < m_iItemNum)
            {
                int iStartIndex = gs.v_StoreItemList.Count;
                for (int i = gs.v_StoreItemList.Count; i < m_iItemNum; ++i)
                {
                    // Each pass hides slot i, starting from iStartIndex.
                    m_ScrollItemList.F_ResetItem(i, false);
                }
            }
            m_ScrollItemList.F_UpdateItemList();
            m_ScrollItemList.F_ChangeIndex(0);

            // Must come after the hide loop, which needs the old count to know how many slots to
            // hide.
            m_iItemNum = gs.v_StoreItemList.Count;

            // Capacity reads as the GuildText prefix followed by used/limit, for example prefix +
            // "5/40".
            m_StoreCapacity.text = GuildText.v_CangKuRongLiang + m_iItemNum + "/" + gs.v_StoreCapacity;
            m_ScoreNum.text = "" + GuildMgr.GetInstance().v_model.V_UserInfo.V_Info.donatePoint;
        }

        /// <summary>
        /// Slots whose index is past the item count are left as they are; F_Refresh keeps them
        /// hidden.
        /// </summary>
        void OnInitItem(GameObject Obj, int iIndex)
        {
            GuildStoreItem item = Obj.GetComponent<GuildStoreItem>();
            GuildStore gs = GuildMgr.GetInstance().v_model.V_GuildStore;
            if (iIndex < gs.v_StoreItemList.Count)
            {
                item.F_Init(gs.v_StoreItemList[iIndex]);
            }
        }

        /// <summary>
        /// Switches to management mode only when the current member's guildPowerLevel is 1 or 2;
        /// otherwise it shows system tip 162006 and leaves the UI unchanged.
        /// </summary>
        public void F_StoreManager()
        {
            bool bCanManager = false;

            MU.Base.Guild.GuildMember gm = GuildMgr.GetInstance().v_model.V_UserInfo;
            // V_UserInfo may be null, which counts as not allowed.
            if (gm != null)
            {
                if (gm.V_Info.guildPowerLevel == 1 || gm.V_Info.guildPowerLevel == 2)
                {
                    bCanManager = true;
                }
            }

            if (bCanManager)
            {
                this.m_DonateUI.SetActive(false);
                this.m_ManagerUI.SetActive(true);

                GuildStore gs = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildStore;
                for (int i = 0; i < gs.v_StoreItemList.Count; ++i)
                {
                    // Only selectable items are cleared here; non-selectable items keep whatever
                    // flag they had.
                    if (gs.v_StoreItemList[i].v_bCanSel)
                    {
                        gs.v_StoreItemList[i].v_bSel = false;
                        // F_GetItem can return null for a slot whose object does not exist, so
                        // only live rows are updated.
                        GameObject Obj = m_ScrollItemList.F_GetItem(i);
                        if (Obj != null)
                        {
                            GuildStoreItem item = Obj.GetComponent<GuildStoreItem>();
                            item.F_Sel(false);
                        }
                    }
                    V_bManager = true;
                }
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowSystemMsgTips(162006);
            }
        }

        /// <summary>
        /// Opens the donate window.
        /// </summary>
        public void F_StoreDonate()
        {
            Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinGuildDonate, true);
        }

        /// <summary>
        /// Returns to donate mode and clears the flag on every item, selectable or not, along with
        /// any live row view.
        /// </summary>
        public void F_ExitManager()
        {
            this.m_DonateUI.SetActive(true);
            this.m_ManagerUI.SetActive(false);

            GuildStore gs = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildStore;
            for (int i = 0; i < gs.v_StoreItemList.Count; ++i)
            {
                gs.v_StoreItemList[i].v_bSel = false;
                GameObject Obj = m_ScrollItemList.F_GetItem(i);
                if (Obj != null)
                {
                    GuildStoreItem item = Obj.GetComponent<GuildStoreItem>();
                    item.F_Sel(false);
                }
                V_bManager = false;
            }
        }

        /// <summary>
        /// Asks for confirmation before destroying the selected items; if no selectable item is
        /// selected, no alert opens.
        /// </summary>
        public void F_DestroyEquip()
        {
            bool bSel = false;
            GuildStore gs = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildStore;
            for (int i = 0; i < gs.v_StoreItemList.Count; ++i)
            {
                if (gs.v_StoreItemList[i].v_bCanSel && gs.v_StoreItemList[i].v_bSel)
                {
                    bSel = true;
                }
            }
            if (bSel)
            {
                // The first delegate fills the alert with the text of system message 162009 when
                // that entry exists; the second delegate receives the player's answer.
                Core.Panel.UIManager.GetInstance().F_ShowAlert(Define.EM_AlertType.SystemTwoAlert, null, delegate(Core.Panel.BaseAlert view)
                {
                    SystemTwoAlert alert = view as SystemTwoAlert;
                    if (alert != null)
                    {
                        MU.Data.Config.CSystemmessage cSystemmessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(162009);
                        if (cSystemmessage != null)
                        {
                            alert.F_Refresh(cSystemmessage.q_system_message, "", "", "");
                        }
                    }
                }, delegate (Define.EM_AlertType type,object[] vArg)
                {
                    // An answer with no arguments ends without a request.
                    if (null == vArg || vArg.Length <= 0)
                    {

                        return;
                    }
                    // vArg[0] is read as a bool; only true sends the destroy request.
                    if ((bool)vArg[0])
                    {
                        List<long> lDestroyItemId = new List<long>();
                        // Rescans the list when the player confirms, not when the alert opened, so
                        // the request uses the selection at that moment. Only the row views are
                        // deselected here; the model flags keep their value.
                        for (int i = 0; i < gs.v_StoreItemList.Count; ++i)
                        {
                            if (gs.v_StoreItemList[i].v_bCanSel && gs.v_StoreItemList[i].v_bSel)
                            {
                                lDestroyItemId.Add(gs.v_StoreItemList[i].v_Id);
                                GameObject Obj = m_ScrollItemList.F_GetItem(i);
                                if (Obj != null)
                                {
                                    GuildStoreItem item = Obj.GetComponent<GuildStoreItem>();
                                    item.F_Sel(false);
                                }
                            }
                        }
                        // Sends all ids in a single request; this can be an empty list if the
                        // selection was cleared while the alert was open.
                        GuildMgr.GetInstance().v_net.F_ReqDestroyItemMessage(lDestroyItemId);
                    }
                },
                true);
            }
        }

        /// <summary>
        /// Opens or closes the quality dropdown.
        /// </summary>
        public void F_OpenQualityList(bool bOpen)
        {
            this.m_QualityList.SetActive(bOpen);
        }
        /// <summary>
        /// Opens or closes the order dropdown.
        /// </summary>
        public void F_OpenOrderList(bool bOpen)
        {
            this.m_OrderList.SetActive(bOpen);
        }

        /// <summary>
        /// Closes the quality dropdown and applies the chosen entry. The entry's GameObject name
        /// must parse as an integer, or int.Parse throws. InitOneItem sets the names of the cloned
        /// entries from their config ids.
        /// </summary>
        public void F_SelQualityItem(GameObject Obj)
        {
            m_QualityToggle.Set(false);
            this.m_QualityList.SetActive(false);

            string sName = Obj.name;
            Transform LabelTrans = Obj.transform.Find("Label");
            if (LabelTrans != null)
            {
                UILabel label = LabelTrans.GetComponent<UILabel>();

                int iQuality = int.Parse(Obj.name);
                m_iSelQuality = iQuality;
                // The value 100 clears every selection and shows GuildText.v_SaiXuanPinZi; any
                // other value copies the entry's label and reselects items by both filters.
                if (m_iSelQuality == 100)
                {
                    m_QualityText.text = GuildText.v_SaiXuanPinZi;
                    UpdateSel(true);
                }
                else
                {
                    m_QualityText.text = label.text;
                    UpdateSel(false);
                }
            }
        }
        /// <summary>
        /// When bClear is true, every item is deselected. Otherwise only selectable items change:
        /// an item is selected when v_Quality &lt;= m_iSelQuality and v_Step &lt;= m_iSelStep. For
        /// example, quality 3 with step 100 selects every selectable item with quality up to 3 and
        /// step up to 100. Each live row view then gets the item's flag.
        /// </summary>
        void UpdateSel(bool bClear)
        {
            GuildStore gs = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildStore;
            for (int i = 0; i < gs.v_StoreItemList.Count; ++i)
            {
                if (bClear)
                {
                    gs.v_StoreItemList[i].v_bSel = false;
                }
                else
                {
                    if (gs.v_StoreItemList[i].v_bCanSel)
                    {
                        if (gs.v_StoreItemList[i].v_Quality <= m_iSelQuality && gs.v_StoreItemList[i].v_Step <= m_iSelStep)
                        {
                            gs.v_StoreItemList[i].v_bSel = true;
                        }
                        else
                        {
                            gs.v_StoreItemList[i].v_bSel = false;
                        }
                    }
                }
                GameObject Obj = m_ScrollItemList.F_GetItem(i);
                if (Obj != null)
                {
                    GuildStoreItem item = Obj.GetComponent<GuildStoreItem>();
                    if (item != null)
                    {
                        item.F_Sel(gs.v_StoreItemList[i].v_bSel);
                    }
                }
            }
        }
        /// <summary>
        /// Works like F_SelQualityItem for the step filter. Picking 100 here clears all selection
        /// even when a quality filter is set.
        /// </summary>
        public void F_SelOrderItem(GameObject Obj)
        {
            m_OrderToggle.Set(false);
            this.m_OrderList.SetActive(false);

            string sName = Obj.name;
            Transform LabelTrans = Obj.transform.Find("Label");
            if (LabelTrans != null)
            {
                UILabel label = LabelTrans.GetComponent<UILabel>();

                int iOrder = int.Parse(Obj.name);
                m_iSelStep = iOrder;
                if (m_iSelStep == 100)
                {
                    m_OrderText.text = GuildText.v_RenYiJieShu;
                    UpdateSel(true);
                }
                else
                {
                    m_OrderText.text = label.text;
                    UpdateSel(false);
                }
            }
        }

        /// <summary>
        /// Clones the template as one dropdown entry. lParsedStr[0] must be an integer id, which
        /// becomes the object name, and lParsedStr[1] is the label text. rStageY grows by 64 before
        /// each clone is placed, and the vector sum sets the local y to exactly rStageY. For
        /// example, starting at 0 gives clones at y 64, 128 and so on. Each clone is inserted at
        /// the front of lAddList.
        /// </summary>
        private void InitOneItem(List<string> lParsedStr, GameObject gTemObj, ref float rStageY, ref Vector3 vFirstStagePos, ref List<Transform> lAddList)
        {
            int id = int.Parse(lParsedStr[0]);
            string name = lParsedStr[1];

            GameObject gItemObj = GameObject.Instantiate(gTemObj);
            UILabel label = gItemObj.transform.Find("Label").GetComponent<UILabel>();

            rStageY = rStageY + 64;
            gItemObj.name = id.ToString();
            gItemObj.transform.localPosition = vFirstStagePos + new Vector3(0.0f, rStageY - vFirstStagePos.y, 0.0f);

            lAddList.Insert(0, gItemObj.transform);
            label.text = name;
        }

        /// <summary>
        /// Builds both dropdowns from system screen settings 3001 (quality) and 3002 (order). The
        /// entries already in the scene are detached while the clones are stacked above them.
        /// Afterwards all entries are reattached with identity rotation and unit scale.
        /// </summary>
        private void InitQualityAndOrderItems()
        {
            float fStageY = 0.0f;
            Vector3 vFirstStagePos = m_QualityItem.transform.localPosition;
            MU.Data.Config.CSystemScreen cSystemScreen = Manager.DBMgr.GetInstance().V_SystemSettingConfigDb.F_GetOneScreenSetting(3001);
            // Each inner list is one entry, read by InitOneItem as [id, name].
            List<List<string>> vChapterStr = MU.Common.Util.ParseStringListFromStr(cSystemScreen.q_value);
            Transform trParentNode = m_QualityItem.transform.parent;
            List<Transform> lAddList = new List<Transform>();

            UILabel firstLabel = m_QualityItem.transform.GetComponentInChildren<UILabel>();
            //temporarily remonve the parent to avoid name changing of the child caused by positioning errors
            m_QualityItem.transform.parent = null;
            lAddList.Add(m_QualityItem.transform);
            // The original item stays the first entry; its label is localized from its own name.
            firstLabel.text = Localization.Get(string.Format("eudemon_SelQuality_{0}", m_QualityItem.name));
            //loop and instantiate all the toggles
            foreach (List<string> parsedStr in vChapterStr)
            {
                InitOneItem(parsedStr, m_QualityItem.gameObject, ref fStageY, ref vFirstStagePos, ref lAddList);
            }
            //don't forget the first
            foreach (Transform t in lAddList)
            {
                t.parent = trParentNode;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;
            }
            // The list is reused for the order dropdown.
            lAddList.Clear();

            trParentNode = m_OrderItemList[0].transform.parent;
            // Needs at least one button in m_OrderItemList, because index 0 is also the template
            // and position anchor below.
            for (int i = 0; i < m_OrderItemList.Count; ++i)
            {
                UILabel firstOrderLabel = m_OrderItemList[i].transform.GetComponentInChildren<UILabel>();
                string order = m_OrderItemList[i].name;
                // A button named "99" uses the key eudemon_Step_0.
                firstOrderLabel.text = Localization.Get(string.Format("eudemon_Step_{0}", order == "99" ? "0" : order));
                lAddList.Insert(0,m_OrderItemList[i].transform);
                m_OrderItemList[i].transform.parent = null;
            }
            // Clones start above the existing buttons; for example, with 2 buttons fStageY starts
            // at 64, so the first clone sits at y 128.
            fStageY = 0.0f + (m_OrderItemList.Count - 1) * 64;
            vFirstStagePos = m_OrderItemList[0].transform.localPosition;
            cSystemScreen = Manager.DBMgr.GetInstance().V_SystemSettingConfigDb.F_GetOneScreenSetting(3002);
            vChapterStr = MU.Common.Util.ParseStringListFromStr(cSystemScreen.q_value);
            foreach (List<string> parsedStr in vChapterStr)
            {
                InitOneItem(parsedStr, m_OrderItemList[0].gameObject, ref fStageY, ref vFirstStagePos, ref lAddList);
            }
            foreach (Transform t in lAddList)
            {
                t.parent = trParentNode;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;
            }

            lAddList.Clear();
        }

        [SerializeField]//store capapcity/store capacity limit
        UILabel m_StoreCapacity;
        [SerializeField]//donate personal score
        UILabel m_ScoreNum;
        [SerializeField]//donate UI Level
        public UnityEngine.GameObject m_DonateUI;
        [SerializeField]//mana UI Level
        public UnityEngine.GameObject m_ManagerUI;
        [SerializeField]//store item list
        MU.UI.Base.ScrollItemList m_ScrollItemList;
        /// <summary>
        /// Static, so the flag is shared by all instances. F_Init and F_ExitManager reset it and
        /// F_StoreManager sets it.
        /// </summary>
        public static bool V_bManager = false;

        /// <summary>
        /// Slot count shown by the last F_Refresh, used to hide surplus slots on the next one.
        /// </summary>
        int m_iItemNum = 0;//current store item num
        [SerializeField]
        public GameObject m_QualityList;
        [SerializeField]
        public GameObject m_OrderList;
        [SerializeField]
        public UILabel m_QualityText;
        [SerializeField]
        public UILabel m_OrderText;
        /// <summary>
        /// Existing order entries in the scene; index 0 is also the clone template.
        /// </summary>
        public List<UIButton> m_OrderItemList = new List<UIButton>(); 
        [SerializeField]
        public UIToggle m_QualityToggle;
        [SerializeField]
        public UIToggle m_OrderToggle;

        public UIButton m_QualityItem;
        /// <summary>
        /// 100 is the value that clears the selection in F_SelQualityItem and F_SelOrderItem, and
        /// both filters start at it.
        /// </summary>
        private int m_iSelQuality = 100;
        private int m_iSelStep = 100;
    }
}
