/*
 * Runs a totem equipment panel made of three parts: a scrolling bag filtered by a JieShu value and
 * a star value, a set of equip slots, and a center icon with activation effects. Awake creates a
 * fixed number of scroll rows, builds the filter buttons and subscribes to model events.
 * F_InitData resets the panel each time it is shown. Every refresh path ends in
 * F_UpdateEquipPackView, which re-queries the model and rebinds rows through OnInitItem.
 * m_HightLightPos and m_LastUnloadEquipTime are shared across handlers, so a slot click can sort
 * and flash wearable items and an equip right after an unequip skips the can-activate effect.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Tool;
using MU.UI.Base;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Totem
{
    /// <summary>
    /// Tab panel that reads all totem state from TotemMgr's model and reacts to its events, not to
    /// direct calls from the slots.
    /// </summary>
    public class PanelTotemEquip : BaseTabPanel
    {
        [SerializeField]
        private ScrollItemList m_ScrollItemList;

        [SerializeField]
        private GameObject m_JieShuObj;
        [SerializeField]
        private UIToggle m_JieShuTog;
        [SerializeField]
        private UILabel m_JieShuLabel;
        [SerializeField]
        private GameObject m_JieShuItem;
        [SerializeField]
        private UISprite m_JieShuBg;
        [SerializeField]
        private UIGrid m_JieShuGrid;
        [SerializeField]
        private GameObject m_StarObj;
        [SerializeField]
        private UIToggle m_StarTog;
        [SerializeField]
        private UILabel m_StarLabel;
        [SerializeField]
        private GameObject m_StarItem;
        [SerializeField]
        private UISprite m_StarBg;
        [SerializeField]
        private UIGrid m_StarGrid;
        [SerializeField]
        private UITexture m_CenterIcon;
        [SerializeField]
        private GameObject m_ActiveEff;
        [SerializeField]
        private GameObject m_CanActiveEff;
        /// <summary>
        /// Each slot reports its own position through F_GetPos, and F_RefreshEquipSlot looks up the
        /// item equipped at that position for the current totem.
        /// </summary>
        [SerializeField]
        private List<TotemClickSlot> m_TotemEquipSlotList = new List<TotemClickSlot>();

        /// <summary>
        /// Filtered bag contents, null until the first UpdateStrengthPackItemList call; OnInitItem
        /// and the highlight loop index it by scroll row.
        /// </summary>
        private List<CItemBase> m_EquipPackItemList;
        /// <summary>
        /// Number of scroll rows created in Awake; rows are never added or removed afterward.
        /// </summary>
        private int m_ItemNumMax;
        /// <summary>
        /// Size of the previous filtered list, kept so a refresh that shrinks the list still resets
        /// the rows that are now unused.
        /// </summary>
        private int m_LastItemCnt;

        /// <summary>
        /// Filter values parsed from the clicked button's name; F_InitData sets both back to 0.
        /// </summary>
        private int m_ChooseJieShu;
        private int m_ChooseStar;

        private int m_TotemId;

        /// <summary>
        /// Text of the first filter option, restored to the labels by F_InitData.
        /// </summary>
        private string m_JieShuInitText = string.Empty;
        private string m_StarInitText = string.Empty;

        /// <summary>
        /// Time.time of the last unequip; 0 means none since F_InitData.
        /// </summary>
        private float m_LastUnloadEquipTime;
        /// <summary>
        /// Slot position whose wearable items are highlighted; -1 means no highlight.
        /// </summary>
        private int m_HightLightPos = -1;

        public PanelTotemEquip()
            : base()
        {

        }

        /// <summary>
        /// The scroll list must be initialised and its load callback set before rows are added; the
        /// model events are bound last, after the view exists.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            m_ItemNumMax = TotemMgr.GetInstance().V_Model.V_MaxPackNum;

            m_ScrollItemList.F_Init();
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
            // All m_ItemNumMax rows are created up front; rows past the end of the filtered list
            // are hidden by OnInitItem rather than removed.
            for (int i = 0;i < m_ItemNumMax;i++)
            {
                m_ScrollItemList.F_AddItem(false);
            }

            InitJieShuAndStarBtnList();

            Init(TotemMgr.GetInstance().V_Model);

            BindModel(EM_TotemEvent.TotemPackUpdate, F_UpdateEquipPackView);
            BindModel(EM_TotemEvent.TotemRemoveEquip, OnRemoveEquip);
            BindModel(EM_TotemEvent.TotemAddEquip, OnAddEquip);
            BindModel(EM_TotemEvent.TotemStatusChange, OnTotemStatusChange);
        }

        #region view update

        /// <summary>
        /// Resets rows up to the larger of the old and new counts. Example: old 10, new 4 resets
        /// rows 0–9, and OnInitItem hides rows 4–9.
        /// </summary>
        public void F_UpdateEquipPackView(params object[] argl)
        {
            UpdateStrengthPackItemList();

            int iMax = m_LastItemCnt > m_EquipPackItemList.Count ? m_LastItemCnt : m_EquipPackItemList.Count;
            for (int i = 0; i < iMax; ++i)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }

            m_ScrollItemList.F_UpdateItemList();
        }

        private void UpdateStrengthPackItemList()
        {
            // The old count must be captured before the list is replaced, or F_UpdateEquipPackView
            // would lose the rows to clear.
            m_LastItemCnt = (m_EquipPackItemList == null) ? 0 : m_EquipPackItemList.Count;

            m_EquipPackItemList = TotemMgr.GetInstance().V_Model.GetTotemItemsByCond(m_ChooseJieShu, m_ChooseStar, 2);
        }

        /// <summary>
        /// Orders items at iPos first, then by quality, rare star and strengthen level (all
        /// descending), then by position ascending. Non-CEquipItem entries go after equip items.
        /// Example: two items at iPos with quality 5 and 4 put the quality 5 item first. List.Sort
        /// is not stable, so fully equal items may swap places.
        /// </summary>
        private void SortEquipPackItemListWithPos(int iPos)
        {

            m_EquipPackItemList.Sort((a, b) =>
            {
                CEquipItem aEquip = a as CEquipItem;
                CEquipItem bEquip = b as CEquipItem;

                if (aEquip != null && bEquip != null)
                {
                    if (aEquip.V_TotemPos == iPos && bEquip.V_TotemPos != iPos)
                        return -1;
                    else if (aEquip.V_TotemPos != iPos && bEquip.V_TotemPos == iPos)
                        return 1;
                    int res = aEquip.V_Quality.CompareTo(bEquip.V_Quality);
                    if (res != 0)
                        return -res;

                    res = aEquip.V_RareStar.CompareTo(bEquip.V_RareStar);
                    if (res != 0)
                        return -res;

                    res = aEquip.V_StrengLv.CompareTo(bEquip.V_StrengLv);
                    if (res != 0)
                        return -res;

                    res = aEquip.V_TotemPos.CompareTo(bEquip.V_TotemPos);
                    if (res != 0)
                        return res;
                    return 0;
                }
                else if (aEquip != null && bEquip == null)
                {
                    return -1;
                }
                else if (aEquip == null && bEquip != null)
                {
                    return 1;
                }

                return 0;
            });

            // Sorting keeps the count the same, so only the current rows need rebinding.
            int iMax = m_EquipPackItemList.Count;
            for (int i = 0; i < iMax; ++i)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }

            m_ScrollItemList.F_UpdateItemList();
        }
        #endregion


        #region on slect jieshu star button
        /// <summary>
        /// The button's name holds the integer written by InitJieShuAndStarBtnList. Setting the
        /// toggle to false closes the dropdown through F_TogJieShu.
        /// </summary>
        private void OnJieShuBtnClick()
        {
            m_JieShuTog.value = false;
            // UIButton.current is the NGUI button whose onClick is firing.
            int iJieShu = int.Parse(UIButton.current.gameObject.name);
            string str = UIButton.current.gameObject.GetComponentInChildren<UILabel>().text;
            m_ChooseJieShu = iJieShu;
            m_JieShuLabel.text = str;
            F_UpdateEquipPackView();
        }

        /// <summary>
        /// Same flow as OnJieShuBtnClick, for the star filter.
        /// </summary>
        private void OnStarBtnClick()
        {
            m_StarTog.value = false;
            int iStar = int.Parse(UIButton.current.gameObject.name);
            string str = UIButton.current.gameObject.GetComponentInChildren<UILabel>().text;
            m_ChooseStar = iStar;
            m_StarLabel.text = str;
            F_UpdateEquipPackView();
        }

        /// <summary>
        /// The value list and the text list from the model are read by the same index. The 2 passed
        /// here matches the one used by GetTotemItemsByCond.
        /// </summary>
        private void InitJieShuAndStarBtnList()
        {
            List<int> jieShuPram = null;
            List<string> jieShuText = null;
            List<int> starPram = null;
            List<string> starText = null;

            TotemMgr.GetInstance().V_Model.GetJieShuList(2, out jieShuPram, out jieShuText);
            TotemMgr.GetInstance().V_Model.GetStarList(2, out starPram, out starText);

            // The first text of each list becomes the default label shown by F_InitData; an empty
            // list leaves it empty.
            m_JieShuInitText = jieShuText.Count > 0 ? jieShuText[0] : string.Empty;
            m_StarInitText = starText.Count > 0 ? starText[0] : string.Empty;

            float posY = m_JieShuItem.transform.localPosition.y;
            for (int i = 0; i < jieShuPram.Count; i++)
            {
                GameObject obj = GameObject.Instantiate(m_JieShuItem);
                obj.SetActive(true);
                
                
                obj.transform.parent = m_JieShuItem.transform.parent;
                obj.transform.localScale = Vector3.one;
                // Stacks clones 64 units apart with the first entry on top. Example: with 3
                // entries, i=0 is at posY+128, i=1 at posY+64 and i=2 at posY.
                obj.transform.localPosition = new Vector3(0, (jieShuPram.Count - 1 - i) * 64 + posY, 0);
                
                obj.name = jieShuPram[i].ToString();

                obj.GetComponentInChildren<UILabel>().text = jieShuText[i];

                EventDelegate.Add(obj.GetComponent<UIButton>().onClick, OnJieShuBtnClick);
            }

            // Star buttons start from y 0 rather than from the template's own y.
            posY = 0;
            for (int i = 0; i < starPram.Count; i++)
            {
                GameObject obj = GameObject.Instantiate(m_StarItem);
                obj.SetActive(true);


                obj.transform.parent = m_StarItem.transform.parent;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(0, (starPram.Count - 1 - i) * 64 + posY, 0);

                obj.name = starPram[i].ToString();

                obj.GetComponentInChildren<UILabel>().text = starText[i];

                EventDelegate.Add(obj.GetComponent<UIButton>().onClick, OnStarBtnClick);
            }
        }
        #endregion

        #region Scrollview funtion
        /// <summary>
        /// Rows past the filtered list are hidden. A visible row is highlighted only if it is an
        /// equip item at m_HightLightPos and its quality is at least the slot's minimum; this
        /// re-applies the highlight whenever a row is reloaded. This path never turns a highlight
        /// off.
        /// </summary>
        private void OnInitItem(GameObject Obj, int iIndex)
        {
            TotemBagItem item = Obj.GetComponent<TotemBagItem>();

            if (iIndex < m_EquipPackItemList.Count)
            {
                item.gameObject.SetActive(true);
                item.F_SetData(m_EquipPackItemList[iIndex], false);

                if (m_HightLightPos != -1 && m_EquipPackItemList[iIndex] is CEquipItem)
                {
                    CEquipItem equipItem = m_EquipPackItemList[iIndex] as CEquipItem;
                    
                    if (equipItem.V_TotemPos == m_HightLightPos)
                    {
                        int totemId = TotemMgr.GetInstance().V_Model.V_TotemID;
                        int minQuality = TotemMgr.GetInstance().V_Model.GetPosCanEquipQuality(totemId, m_HightLightPos);
                        if (minQuality <= equipItem.V_Quality)
                        {
                            item.F_SetHightLight(true);
                        }
                    }
                }
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
        #endregion

        #region toggle event
        /// <summary>
        /// Shows or hides the JieShu dropdown and repositions its grid immediately so the cloned
        /// buttons are laid out.
        /// </summary>
        public void F_TogJieShu(bool bVal)
        {
            m_JieShuObj.SetActive(bVal);
            if (bVal)
            {
                m_JieShuGrid.repositionNow = true;
                m_JieShuGrid.Reposition();
            }
        }

        /// <summary>
        /// Star counterpart of F_TogJieShu.
        /// </summary>
        public void F_TogStar(bool bVal)
        {
            m_StarObj.SetActive(bVal);
            if (bVal)
            {
                m_StarGrid.repositionNow = true;
                m_StarGrid.Reposition();
            }
        }
        #endregion

        // when show panel init
        public void F_InitData()
        {
            // Filters must be reset before F_UpdateEquipPackView queries the model.
            // F_RefreshEquipSlot also calls F_UpdateEquipPackView, so the bag is refreshed twice
            // here.
            m_ChooseJieShu = 0;
            m_ChooseStar = 0;

            m_TotemId = TotemMgr.GetInstance().V_Model.V_TotemID;

            m_JieShuLabel.text = m_JieShuInitText;
            m_StarLabel.text = m_StarInitText;

            F_UpdateEquipPackView();

            F_RefreshEquipSlot();

            F_RefreshCenterEffIcon();

            // Hides any can-activate effect left over from the previous display and clears the
            // unequip timer and the highlight.
            m_CanActiveEff.SetActive(false);
            m_LastUnloadEquipTime = 0;
            m_HightLightPos = -1;
        }

                
        /// <summary>
        /// PlayCanActiveEff runs first. Its result tells F_RefreshCenterEffIcon to leave the icon
        /// color alone so DelayActiveEff can brighten it later. F_HightLightCanWearEquip(-1) then
        /// clears the slot highlight.
        /// </summary>
        private void OnAddEquip(params object[] param)
        {
            // 刷新穿戴栏
            bool bActive = PlayCanActiveEff();

            F_RefreshEquipSlot();

            // 刷新中间icon状态
            F_RefreshCenterEffIcon(bActive);

            // 取消穿上装备闪烁
            F_HightLightCanWearEquip(-1);
        }

        // totem status may change
        private void OnRemoveEquip(params object[] param)
        {
            // Recorded so PlayCanActiveEff can suppress the effect when an item is re-equipped
            // shortly afterward.
            m_LastUnloadEquipTime = Time.time;
            // 刷新穿戴栏
            F_RefreshEquipSlot();

            // 刷新中间icon状态
            F_RefreshCenterEffIcon();
        }

        // totem status may change
        private void OnTotemStatusChange(params object[] param)
        {
            F_RefreshCenterEffIcon();
        }

        /// <summary>
        /// Example: unequip at t=10.0 and equip at 10.3 gives 0.3 &lt; 0.5, which counts as recent,
        /// so nothing plays and the method returns false. Equip at 10.6 with status CanActive
        /// schedules DelayActiveEff after 0.8 s and returns true. Invoke looks the method up by
        /// name string, so renaming DelayActiveEff breaks it without a compile error.
        /// </summary>
        private bool PlayCanActiveEff()
        {
            m_CanActiveEff.SetActive(false);
            bool bRemoveRecently = m_LastUnloadEquipTime > 0 && (Time.time - m_LastUnloadEquipTime) < 0.5f;
            if (!bRemoveRecently)
            {
                int totemId = TotemMgr.GetInstance().V_Model.V_TotemID;
                EM_TotemStatus status = TotemMgr.GetInstance().V_Model.F_GetTotemStatus(totemId);
                if (status == EM_TotemStatus.CanActive)
                {
                    Invoke("DelayActiveEff", 0.8f);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs 0.8 s after PlayCanActiveEff; it whitens the icon that F_RefreshCenterEffIcon left
        /// unchanged and shows the effect.
        /// </summary>
        private void DelayActiveEff()
        {
            m_CenterIcon.color = Color.white;
            m_CanActiveEff.SetActive(true);
        }

        // when equip may be change
        public void F_RefreshEquipSlot()
        {
            // The totem id is read from the model on every pass, so the slots always reflect the
            // model's current totem.
            for (int i = 0; i < m_TotemEquipSlotList.Count; i++)
            {
                int pos = m_TotemEquipSlotList[i].F_GetPos();
                int totemId = TotemMgr.GetInstance().V_Model.V_TotemID;
                CEquipItem item = TotemMgr.GetInstance().V_Model.GetEquipItem(totemId, pos);
                
                m_TotemEquipSlotList[i].F_Refresh(item);
            }

            // Refreshing the bag keeps it in step with the slots after an item moves between them.
            F_UpdateEquipPackView();
        }

        /// <summary>
        /// Returns early without touching the icon or effects when the model has no config for the
        /// totem. The texture is set only when a resource path resolves. m_ActiveEff is turned off
        /// and then turned back on only for status Actived.
        /// </summary>
        public void F_RefreshCenterEffIcon(bool bIconDelayHighlight = false)
        {
            // eff
            int totemId = TotemMgr.GetInstance().V_Model.V_TotemID;
            EM_TotemStatus status =TotemMgr.GetInstance().V_Model.F_GetTotemStatus(totemId);

            CTotem totemConfig = TotemMgr.GetInstance().V_Model.GetTotemInfo(totemId);
            if(totemConfig == null)
                return;
            
            //icon

            string filepath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Tuteng, totemConfig.q_icon_id);
            if (!string.IsNullOrEmpty(filepath))
            {
                TextureAtlas.GetInstance().F_SetTexture(m_CenterIcon, EM_ResPathStyle.Tuteng, totemConfig.q_icon_id);
            }
                        
            if (!bIconDelayHighlight)
            {
                // A status whose value is 0 shows the icon black; any other status shows it white.
                if (status == 0)
                {
                    m_CenterIcon.color = Color.black;
                }
                else
                {
                    m_CenterIcon.color = Color.white;
                }
            }

            // 特效
            if (m_ActiveEff.activeSelf)
            {
                m_ActiveEff.SetActive(false);
            }

            if (status == EM_TotemStatus.Actived)
            {
                m_ActiveEff.SetActive(true);
            }
        }

        /// <summary>
        /// Picks a navigation target depending on whether the Island function is open, then closes
        /// the equip view window and the totem window if they are present.
        /// </summary>
        public void F_GetEquipWay()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.Island))
            {
                Util.F_FastToOtherPanel(345, 12);
            }
            else
            {
                Util.F_FastToOtherPanel(75, 17);
            }

            BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTotemEquipView);
            if (win != null)
            {
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinTotemEquipView);
            }
            win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTotem);
            if (win != null)
            {
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinTotem);
            }
        }

        /// <summary>
        /// A position other than -1 re-sorts the bag so that slot's items come first. With -1
        /// nothing is re-sorted and rows are compared against -1.
        /// </summary>
        public void F_HightLightCanWearEquip(int iPos)
        {
            m_HightLightPos = iPos;
            int nHightLight = 0;
            if (iPos != -1)
            {
                SortEquipPackItemListWithPos(iPos);
            }

            for (int i = 0; i < m_EquipPackItemList.Count; ++i)
            {
                CItemBase item = m_EquipPackItemList[i];
                if (item is CEquipItem)
                {
                    CEquipItem equipItem = item as CEquipItem;
                    // F_GetItem can return null for a row with no live object. Such items still
                    // count toward nHightLight, so the alert decision covers the whole list and
                    // not only the visible rows.
                    GameObject obj = m_ScrollItemList.F_GetItem(i);
                    
                    if (obj != null)
                    {
                        TotemBagItem equipIcon = obj.GetComponent<TotemBagItem>();
                        if (equipIcon != null)
                        {
                            if (equipItem.V_TotemPos == m_HightLightPos)
                            {
                                // 判断是否能穿上
                                int totemId = TotemMgr.GetInstance().V_Model.V_TotemID;
                                int minQuality = TotemMgr.GetInstance().V_Model.GetPosCanEquipQuality(totemId, m_HightLightPos);
                                if (minQuality <= equipItem.V_Quality)
                                {
                                    equipIcon.F_SetHightLight(true);
                                    ++nHightLight;
                                }
                                else
                                {
                                    equipIcon.F_SetHightLight(false);
                                }
                            }
                            else
                            {
                                equipIcon.F_SetHightLight(false);
                            }
                        }
                    }
                    else
                    {
                        if (equipItem.V_TotemPos == m_HightLightPos)
                        {
                            // 判断是否能穿上
                            int totemId = TotemMgr.GetInstance().V_Model.V_TotemID;
                            int minQuality = TotemMgr.GetInstance().V_Model.GetPosCanEquipQuality(totemId, m_HightLightPos);
                            if (minQuality <= equipItem.V_Quality)
                            {
                                ++nHightLight;
                            }
                        }
                    }
                }
            }

            // Fires only for a real slot with no wearable item at all; it shows a two-button alert
            // whose confirm leads to F_GetEquipWay.
            if (nHightLight == 0 && m_HightLightPos != -1)
            {
                CSystemmessage config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(207010);
                // A missing message config leaves the alert description empty.
                string desc = config != null ? config.q_system_message : string.Empty;
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert,
                    null, (view) =>
                    {
                        (view as SystemTwoAlert).F_Refresh(desc, string.Empty,
                            Localization.Get("design_totem_equipbag_tip3"), string.Empty);
                    }
                    , (type, param) =>
                    {
                        // The callback's first parameter is cast to bool, and true means the
                        // player confirmed.
                        if (param != null && param.Length > 0)
                        {
                            bool bRet = (bool)param[0];
                            if (bRet)
                            {
                                F_GetEquipWay();
                            }

                        }
                    }, true);
            }
        }
    }
}
