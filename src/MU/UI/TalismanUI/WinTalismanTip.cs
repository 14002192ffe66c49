/*
 * Shows a tooltip window for one talisman item and acts on it. F_Refreh stores the item, the tip
 * type, an optional strength level and auction arguments, and looks up the talisman config. It
 * then runs RefreshHead, RefreshBody and RefreshTail, and finally Reposition, which sizes and
 * places the window from what those three produced. That order matters: RefreshHead measures
 * description growth into tailAddLen, RefreshBody may hide the attribute label, and RefreshTail
 * decides whether the price row is active, and Reposition reads all three. The buttons wired in
 * Start send requests through TalismanMgr or AuctionMgr, open follow-up windows or alerts, and
 * close this window.
 */
using System.Collections.Generic;
using Core.Net;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.Auction;
using MU.UI.Base;
using Core.Panel;
using UnityEngine;

namespace MU.UI.TalismanUI
{
    /// <summary>
    /// 窗口：符咒攻略
    /// </summary>
    public class WinTalismanTip : BaseWindow
    {
        [SerializeField] private GameObject m_HeadGo;
        [SerializeField] private ItemIconBase m_IconShow;
        [SerializeField] private UILabel m_NameLabel;
        [SerializeField] private UILabel m_PosLabel;
        [SerializeField] private UILabel m_LvLabel;
        [SerializeField] private UILabel m_LvLabel1;
        [SerializeField] private GameObject m_EquipedObj;
        [SerializeField] private UILabel m_ScoreLbl;

        [SerializeField] private GameObject m_BodyGo;
        [SerializeField] private UISprite m_Back;
        [SerializeField] private GameObject m_ScrollBar;
        [SerializeField] private UIScrollView m_ScrollView;
        [SerializeField] private UILabel m_AttrLabel;
        [SerializeField] private UILabel m_CanGetExpL;
        [SerializeField] private UILabel m_SuitLbl;
        [SerializeField] private UILabel m_SuitAcitveCnt;

        [SerializeField] private GameObject m_ButtomGo;
        [SerializeField] private UITable m_BtnsTable;
        [SerializeField] private UIButton m_ResolveBtn;
        [SerializeField] private UIButton m_EquipBtn;
        [SerializeField] private UIButton m_PutawayBtn;
        [SerializeField] private UIButton m_UnloadBtn;
        [SerializeField] private GameObject m_CanEquipMask;
        [SerializeField] private UILabel m_TipLabel;
        [SerializeField] private UIButton m_StrengthBtn;

        [SerializeField] private UIButton m_BuyBtn;
        [SerializeField] private UIButton m_SoldOutBtn;
        [SerializeField] private UILabel m_PriceLbl;
        [SerializeField] private GameObject m_PriceObj;

        /// <summary>
        /// F_Refreh overwrites this on every call. For q_type 1 talismans it replaces -1 with the
        /// matching slot's level when that slot exists, so a value of zero or more means strength
        /// bonuses, the strength score and the "Lv." text are shown.
        /// </summary>
        private int m_CustomStrengthLv = -1;    // -1为默认打开状态
        private Talisman m_Info;
        private CTalisman m_ConfigInfo;
        /// <summary>
        /// Running vertical cursor for the body labels. Reposition resets it to 0 and moves it
        /// downward, so it ends negative; its magnitude is the stacked body height.
        /// </summary>
        private int m_BodyStartY;
        private static int V_MinHeight = 472;
        /// <summary>
        /// Height change of the description label, measured in RefreshHead. Reposition uses it only
        /// when it is positive, to grow the background and push the price row and buttons down.
        /// </summary>
        private int tailAddLen = 0;
        private EM_TalismanTipType mTipType;
        /// <summary>
        /// Auction price taken from args[1] in F_Refreh. It is shown in the price label and checked
        /// against the player's gold in BuyItem.
        /// </summary>
        private int m_autionCost;
        /// <summary>
        /// Set only when the tip type is InAuction and at least two args are passed. RefreshTail
        /// reads it to choose between the buy button and the sold-out button.
        /// </summary>
        private EM_ItemTipType m_SubTipType;

        /// <summary>
        /// Handlers are added here once, so the buttons act on whatever m_Info and m_ConfigInfo the
        /// latest F_Refreh stored.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_PutawayBtn.onClick, m_PutawayBtnhandler);
            EventDelegate.Add(m_ResolveBtn.onClick, m_ResolveBtnHandler);
            EventDelegate.Add(m_EquipBtn.onClick, m_EquipBtnHandler);
            EventDelegate.Add(m_UnloadBtn.onClick, m_UnloadBtnHandle);
            EventDelegate.Add(m_BuyBtn.onClick, BuyItem);
            EventDelegate.Add(m_SoldOutBtn.onClick, SoldOut);
            EventDelegate.Add(m_StrengthBtn.onClick, OnClickStrengthBtn);
        }

        /// <summary>
        /// No condition is checked, so this window can always be opened.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTalismanTip;
        }

        /// <summary>
        /// Builds the attribute text from q_attribute, which holds ';'-separated "effectId_value"
        /// pairs. For example "3_120;5_40" yields two lines, one per effect, each formatted by
        /// UtilItem. Entries with fewer than two '_' parts are skipped, and int.Parse throws on
        /// non-numeric parts. It then fills the swallow value and, when conditions hold, the suit
        /// text.
        /// </summary>
        private void RefreshBody()
        {
            //刷新下面的描述
            string[] attributeInDB = this.m_ConfigInfo.q_attribute.Split(';');
            string attribute = string.Empty;

            int addLv = 0;
            Dictionary<int, int> allStrengthAttrs = null;
            if (m_CustomStrengthLv >= 0)
            {
                // 获得从自己开始到目标强化阶级的属性       
                allStrengthAttrs = TalismanMgr.GetInstance().V_Model.F_GetNextStrengthAttrs(this.m_ConfigInfo.q_attribute_type - 1, m_CustomStrengthLv);
            }
            int effectID = 0;
            int potenVal = 0;

            for (int idx = 0; attributeInDB.Length > idx; idx++)
            {
                string[] attrsEach = attributeInDB[idx].Split('_');
                if (attrsEach.Length > 1)
                {
                    effectID = int.Parse(attrsEach[0]);
                    potenVal = int.Parse(attrsEach[1]);
                    attribute += UtilItem.GetTalismanAttribute(effectID, potenVal, " [1eff00]");

                    //显示强化增幅
                    if (allStrengthAttrs != null && allStrengthAttrs.ContainsKey(effectID) && allStrengthAttrs[effectID] > 0)
                    {
                        attribute += string.Format(Localization.Get("ItemTip_Common_Strength"), allStrengthAttrs[effectID]);
                    }
                    // Every line except the last gets a newline, so the label has no trailing
                    // blank line when all entries parse.
                    attribute += idx == attributeInDB.Length - 1 ? string.Empty : "\n";
                }
            }
            this.m_AttrLabel.text = attribute;
            // Hiding an empty label matters because Reposition only stacks labels that are active.
            if (string.IsNullOrEmpty(attribute))
            {
                m_AttrLabel.gameObject.SetActive(false);
            }

            // The swallow value is prefixed with eight spaces before it goes into the label.
            this.m_CanGetExpL.text = "        " + this.m_ConfigInfo.q_swallow.ToString();

            int suitID = m_ConfigInfo.q_coordinates;
            bool hideSuitLabel = true;
            // The suit section is shown only when the talisman has a positive suit id, the manager
            // reports an equipped count for that suit and the coordinate config exists. In every
            // other case the label is hidden.
            if (suitID > 0)
            {
                Dictionary<int, int> suits = TalismanMgr.GetInstance().V_NetLogic.F_GetSuitsEquipedTalimansCnt();
                CTalismanCoordinates talismanCoordinate = DBMgr.GetInstance().V_TalismanDB.F_GetTalismanCoordinate(suitID);
                if (suits.ContainsKey(suitID) && talismanCoordinate != null)
                {
                    int needPoint = talismanCoordinate.q_value;
                    int addScore, lv;
                    // Only the computed suit level is used below, to pick which suit attributes
                    // UtilItem lists.
                    TalismanMgr.GetInstance().V_NetLogic.GetSuitScoreAndLv(talismanCoordinate, suits[suitID], out addScore, out lv);

                    // The format gets the suit name, the number equipped and the q_value target,
                    // in that order.
                    m_SuitAcitveCnt.text = string.Format(Localization.Get("design_talisman_tip7"), talismanCoordinate.q_name, suits[suitID], needPoint);
                    m_SuitLbl.text = UtilItem.F_GetTalismanSuitAttrs(talismanCoordinate, lv);
                    hideSuitLabel = false;
                }
            }
            if (hideSuitLabel)
            {
                m_SuitLbl.gameObject.SetActive(false);
            }
            else
            {
                m_SuitLbl.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Fills the header. For q_type 1 talismans it shows position, required level, strength
        /// level and score. Other types get one fixed position text, their score area is hidden and
        /// the name is moved to x = 0. Both paths then set the name, the icon and the description,
        /// and record how much the description grew.
        /// </summary>
        private void RefreshHead()
        {
            m_EquipedObj.SetActive(mTipType == EM_TalismanTipType.InSlot);
            if (this.m_ConfigInfo.q_type == 1)
            {
                int playerLevel = BattleMgr.GetInstance().V_UserModel.V_Level;
                int effectType = m_ConfigInfo.q_attribute_type;

                string levelStr = null;
                CTalismanStrength talismanStrength = null;
                if (m_CustomStrengthLv >= 0)
                {
                    // Strength config key is "attributeType_level", for example type 2 at level 5
                    // gives "2_5". When no level is set, no strength row is looked up and no
                    // strength points are added.
                    talismanStrength = DBMgr.GetInstance().V_TalismanDB.F_GetTalismanStrength(m_ConfigInfo.q_attribute_type + "_" + m_CustomStrengthLv);
                }

                //计算积分
                int scroe = m_ConfigInfo.q_point;
                // Global config whose q_string_value lists ';'-separated "type_text" pairs. The
                // text of the first pair whose type equals this talisman's q_attribute_type
                // becomes the position string, and it stays empty when nothing matches.
                CGlobal allScoreGBConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(7016);

                string posStr = string.Empty;
                if (talismanStrength != null)
                {
                    scroe += talismanStrength.q_point;
                }
                if (allScoreGBConfig != null)
                {
                    string[] attrAndXq = allScoreGBConfig.q_string_value.Split(';');
                    for (int i = 0; i < attrAndXq.Length; i++)
                    {
                        string[] xQ = attrAndXq[i].Split('_');
                        // Pairs without exactly two parts are ignored. int.Parse throws if the
                        // type part is not numeric.
                        if (xQ.Length == 2)
                        {
                            int type = int.Parse(xQ[0]);
                            if (effectType == type)
                            {
                                posStr = xQ[1];
                                break;
                            }
                        }
                    }
                }
                //超过370级显示对应的转生等级
                if (m_ConfigInfo.q_level > 370)
                {
                    // Levels above 370 are shown as a localized prefix plus the excess, so a
                    // q_level of 375 shows the prefix followed by 5.
                    levelStr = Localization.Get("design_talisman_tip8") + (m_ConfigInfo.q_level - 370);
                }
                else
                {
                    levelStr = m_ConfigInfo.q_level.ToString();
                }

                // The level is wrapped in red color tags when the player's level is below the
                // requirement. The comparison uses the raw q_level, not the reduced number shown.
                if (playerLevel < m_ConfigInfo.q_level)
                {
                    levelStr = "[ff0000]" + levelStr + "[-]";
                }

                this.m_PosLabel.text = Localization.Get("design_talisman_tip9") + posStr;
                this.m_LvLabel.text = Localization.Get("design_talisman_tip10") + levelStr;
                this.m_LvLabel1.text = m_CustomStrengthLv < 0 ? string.Empty : "Lv." + m_CustomStrengthLv;
                m_ScoreLbl.text = scroe.ToString();
            }
            else 
            {
                this.m_PosLabel.text = Localization.Get("design_talisman_tip26");
                m_LvLabel.text = string.Empty;
                m_LvLabel1.text = string.Empty;
                m_ScoreLbl.text = string.Empty;

                m_ScoreLbl.transform.parent.gameObject.SetActive(false);
                // Keeps the current y and sets x and z to zero.
                m_NameLabel.transform.localPosition = new Vector3(0,m_NameLabel.transform.localPosition.y,0);
            }      

            CItem digItemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_ConfigInfo.q_id);
            // The item config name is preferred, and the talisman config name is used when the
            // item config is missing. The q_coordinates_show text is put in front, and the
            // quality-based color format wraps the whole string.
            string digItemName = digItemConfig != null ? digItemConfig.q_name : m_ConfigInfo.q_name;
            this.m_NameLabel.text = string.Format(Util.GetColorStr(m_ConfigInfo.q_quality), m_ConfigInfo.q_coordinates_show + digItemName);
            m_IconShow.F_Refresh(digItemConfig);

            //描述
            float oldH = m_TipLabel.CalculateBounds().size.y;
            // Turns literal backslash-n sequences from the config into real line breaks, so the
            // measured height includes every line.
            m_TipLabel.text = m_ConfigInfo.q_desc.Replace(@"\n", "\n");
            float nowH = m_TipLabel.CalculateBounds().size.y;
            tailAddLen = (int)(nowH - oldH);
        }

        /// <summary>
        /// Decides which buttons and which price row are active. The auction tip type is checked
        /// first, so it overrides q_type. In that case only buy or sold-out can show, chosen by
        /// m_SubTipType, together with the price row. q_type 1 talismans get buttons by tip type,
        /// and other types show only resolve.
        /// </summary>
        private void RefreshTail()
        {
            if (mTipType == EM_TalismanTipType.InAuction)
            {
                m_ResolveBtn.gameObject.SetActive(false);
                m_EquipBtn.gameObject.SetActive(false);
                m_PutawayBtn.gameObject.SetActive(false);
                m_UnloadBtn.gameObject.SetActive(false);
                m_BuyBtn.gameObject.SetActive(false);
                m_SoldOutBtn.gameObject.SetActive(false);
                m_StrengthBtn.gameObject.SetActive(false);
                if (m_SubTipType == EM_ItemTipType.AuctionBuy)
                {
                    m_BuyBtn.gameObject.SetActive(true);
                }
                if (m_SubTipType == EM_ItemTipType.SoldOut)
                {
                    m_SoldOutBtn.gameObject.SetActive(true);
                }

                m_PriceObj.SetActive(true);
                m_PriceLbl.text = m_autionCost.ToString();
            }
            else if (this.m_ConfigInfo.q_type == 1)
            {
                m_PriceObj.SetActive(false);
                m_BuyBtn.gameObject.SetActive(false);
                m_SoldOutBtn.gameObject.SetActive(false);
                if (mTipType == EM_TalismanTipType.OnlyShow)
                {
                    m_ResolveBtn.gameObject.SetActive(false);
                    m_EquipBtn.gameObject.SetActive(false);
                    m_PutawayBtn.gameObject.SetActive(false);
                    m_UnloadBtn.gameObject.SetActive(false);
                    m_StrengthBtn.gameObject.SetActive(false);
                }
                else if (mTipType == EM_TalismanTipType.InSlot)
                {
                    m_ResolveBtn.gameObject.SetActive(false);
                    m_EquipBtn.gameObject.SetActive(false);
                    m_PutawayBtn.gameObject.SetActive(false);
                    m_UnloadBtn.gameObject.SetActive(true);
                    m_StrengthBtn.gameObject.SetActive(true);
                }
                else
                {
                    CItem dbItemInfo = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_Info.itemId);
                    m_ResolveBtn.gameObject.SetActive(true);
                    m_EquipBtn.gameObject.SetActive(true);
                    // The put-away button appears only when the item config exists and q_bind is
                    // not positive. This matches the checks in m_PutawayBtnhandler.
                    m_PutawayBtn.gameObject.SetActive(dbItemInfo != null && !(dbItemInfo.q_bind > 0));
                    m_UnloadBtn.gameObject.SetActive(false);
                    m_StrengthBtn.gameObject.SetActive(false);
                }

                List<long> list = TalismanMgr.GetInstance().V_Model.F_ShowEffEquips();
                // The mask is active when this instance id is in the id list from F_ShowEffEquips.
                m_CanEquipMask.SetActive(list.Contains(m_Info.id));
            }
            else
            {
                m_ResolveBtn.gameObject.SetActive(true);
                m_EquipBtn.gameObject.SetActive(false);
                m_PutawayBtn.gameObject.SetActive(false);
                m_UnloadBtn.gameObject.SetActive(false);
                m_StrengthBtn.gameObject.SetActive(false);

                m_PriceObj.SetActive(false);
                m_BuyBtn.gameObject.SetActive(false);
                m_SoldOutBtn.gameObject.SetActive(false);
                m_CanEquipMask.SetActive(false);
            }
            // Asks the UITable to re-lay out its children, so the buttons left active close ranks.
            m_BtnsTable.repositionNow = true;
        }

        /// <summary>
        /// Stacks the active body labels downward from y 0. Each label takes its measured height
        /// plus a 50-unit gap, and the suit label takes an extra 22 above it. The first 120 units
        /// of body fit the base window. For example, an 100-unit attribute label and a 30-unit exp
        /// label with no suit give m_BodyStartY = -230 and dt = 110. The background then grows by
        /// 110, the head moves up 55, the bottom moves down 55 and the clip height grows by 110.
        /// </summary>
        private void Reposition()
        {
            //根据文字的长度调整窗口的位置
            float offsetY = 0;
            m_BodyStartY = 0;
            if (m_AttrLabel.gameObject.activeSelf)
            {
                m_AttrLabel.transform.localPosition = new Vector3(this.m_AttrLabel.transform.localPosition.x, m_BodyStartY);
                offsetY = this.m_AttrLabel.CalculateBounds().size.y + 50;
                m_BodyStartY -= (int)offsetY;
            }

            if (m_CanGetExpL.gameObject.activeSelf)
            {
                this.m_CanGetExpL.transform.localPosition = new Vector3(m_CanGetExpL.transform.localPosition.x, m_BodyStartY);
                offsetY = this.m_CanGetExpL.CalculateBounds().size.y + 50;
                m_BodyStartY -= (int)offsetY;
            }

            if (m_SuitLbl.gameObject.activeSelf)
            {
                m_SuitLbl.transform.localPosition = new Vector3(m_SuitLbl.transform.localPosition.x, m_BodyStartY - 22);
                offsetY = m_SuitLbl.CalculateBounds().size.y + 50 + 22;
                m_BodyStartY -= (int)offsetY;
            }

            //开始动态调整ui大小
            bool needAddScrollArea = false;
            // dt is the body height beyond the 120 units the base layout holds. Zero or less
            // leaves the size unchanged.
            var dt = -m_BodyStartY - 120;
            if (dt > 0)
            {
                // Growth is capped at 270 units. Beyond that the body scrolls inside the enlarged
                // clip area instead of growing.
                if (dt >= 270)
                {
                    dt = 270;
                    needAddScrollArea = true;
                }
                m_Back.height += dt;
                // dt / 2 is integer division, so for odd dt the head and the bottom move by the
                // rounded-down half.
                m_HeadGo.transform.localPosition = new Vector3(m_HeadGo.transform.localPosition.x, m_HeadGo.transform.localPosition.y + dt / 2, m_HeadGo.transform.localPosition.z);
                m_ButtomGo.transform.localPosition = new Vector3(m_ButtomGo.transform.localPosition.x, m_ButtomGo.transform.localPosition.y - dt / 2, m_ButtomGo.transform.localPosition.z);
                m_ScrollView.panel.baseClipRegion = m_ScrollView.panel.baseClipRegion + new Vector4(0, 0, 0, dt);
            }
            // The price row needs 40 more units, so the background grows by 40 and the button
            // table moves down by the same amount.
            if (m_PriceObj.activeSelf)
            {
                m_Back.pivot = UIWidget.Pivot.Top;
                m_Back.height += 40;
                var oldLoc = m_BtnsTable.transform.localPosition;
                m_BtnsTable.transform.localPosition = new Vector3(oldLoc.x, oldLoc.y - 40, oldLoc.z);
            }
            // Extra description height pushes the price row and the button table down, and the
            // background grows to match.
            if (tailAddLen > 0)
            {
                m_Back.pivot = UIWidget.Pivot.Top;
                m_Back.height += tailAddLen;
                var oldLoc1 = m_PriceObj.transform.localPosition;
                m_PriceObj.transform.localPosition = new Vector3(oldLoc1.x, oldLoc1.y - tailAddLen, oldLoc1.z);

                var oldLoc2 = m_BtnsTable.transform.localPosition;
                m_BtnsTable.transform.localPosition = new Vector3(oldLoc2.x, oldLoc2.y - tailAddLen, oldLoc2.z);
            }
            // Resets the scroll position after the clip region changed. The scroll view, its
            // vertical bar and the extra scroll bar object are enabled only when growth was
            // capped.
            m_ScrollView.ResetPosition();
            m_ScrollView.verticalScrollBar.gameObject.SetActive(needAddScrollArea);
            m_ScrollView.enabled = needAddScrollArea;
            m_ScrollBar.SetActive(needAddScrollArea);
        }

        /// <summary>
        /// 刷新符咒攻略
        /// </summary>
        /// <param name="info"></param>
        public void F_Refreh(Talisman info, EM_TalismanTipType eTipType = EM_TalismanTipType.OnlyShow, int iCustomStrengthLv = -1,params object[] args)
        {
            m_Info = info;
            m_CustomStrengthLv = iCustomStrengthLv;
            mTipType = eTipType;
            if (m_Info != null)
            {
                m_ConfigInfo = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(m_Info.itemId);
                if (m_ConfigInfo != null)
                {
                    if(mTipType == EM_TalismanTipType.InAuction  && args.Length >= 2)
                    {
                        m_SubTipType = (EM_ItemTipType)(int)args[0];
                        m_autionCost = (int)args[1];
                    }
                    // With no level given, a q_type 1 talisman takes the strength level of the
                    // slot its attribute type maps to, so the tip reflects that slot's
                    // enhancement.
                    if (m_CustomStrengthLv == -1 && m_ConfigInfo.q_type == 1)
                    {
                        var hole = TalismanMgr.GetInstance().V_Model.F_GetOneSlotInfo(m_ConfigInfo.q_attribute_type - 1);
                        if (hole != null)
                        {
                            m_CustomStrengthLv = hole.level;
                        }
                    }
                    RefreshHead();
                    RefreshBody();
                    RefreshTail();
                }
            }
            Reposition();
        }

        /// <summary>
        /// Opens the auction put-away window for unbound items only. The callback closes this tip
        /// and initialises the put-away view with a new CItemBase that carries the item config and
        /// this instance id. The tip is closed here as well, whether or not anything opened.
        /// </summary>
        private void m_PutawayBtnhandler()
        {
            if (m_Info != null && m_ConfigInfo != null)
            {
                CItem targetItemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_Info.itemId);
                if (targetItemConfig == null)
                {
                    return;
                }
                if (targetItemConfig.q_bind > 0)
                {
                    return;
                }
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinAuctionPutaway, true,
                    view =>
                    {
                        OnClickCloseBtn();
                        AuctionPutaway putaway = (AuctionPutaway)view;
                        CItemBase item = new CItemBase();
                        item.V_Cfg = targetItemConfig;
                        item.V_ID = m_Info.id;

                        if (targetItemConfig != null)
                        {
                            putaway.F_Init(item);
                        }
                    });
            }
            OnClickCloseBtn();
        }

        /// <summary>
        /// Resolving a q_type 1 talisman of quality 5 or higher first shows a two-button alert with
        /// the colored name. The request is sent only when the callback's first argument is true.
        /// Lower qualities and other types are resolved at once.
        /// </summary>
        private void m_ResolveBtnHandler()
        {
            if (m_Info != null && m_ConfigInfo!= null)
            {
                if (m_ConfigInfo.q_quality >= 5 && m_ConfigInfo.q_type == 1)
                {
                    string desc = string.Format(Localization.Get("design_talisman_tip34"), m_NameLabel.text);
                    UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, view =>
                    {
                        SystemTwoAlert alert = (SystemTwoAlert)view;
                        alert.F_Refresh(desc, string.Empty,string.Empty,string.Empty);
                    }, (type, b) =>
                    {
                        if (b != null && b.Length > 0)
                        {
                            bool t = (bool)b[0];
                            if (t)
                            {
                                TalismanMgr.GetInstance().V_NetLogic.F_ReqResolveTalisman(new List<long>() { m_Info.id });
                                OnClickCloseBtn();
                            }
                        }
                    });
                }
                else
                {
                    TalismanMgr.GetInstance().V_NetLogic.F_ReqResolveTalisman(new List<long>() { m_Info.id });
                    OnClickCloseBtn();
                }
            }
        }

        /// <summary>
        /// The slot index comes from the attribute type minus one. If the slot list is too short,
        /// nothing is sent and no message appears. A locked slot shows system message 70001 instead
        /// of sending the equip request. The window closes in every case.
        /// </summary>
        private void m_EquipBtnHandler()
        {
            if (m_Info != null && m_ConfigInfo != null)
            {
                int position = m_ConfigInfo.q_attribute_type - 1;
                List<TalismanHole> holeList = TalismanMgr.GetInstance().V_Model.V_TalismanSlot;
                if (holeList.Count > position)
                {
                    TalismanHole hole = holeList[position];
                    CSystemmessage cfgMessage = null;
                    if (!hole.available)
                    {
                        cfgMessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(70001);
                    }
                    else
                    {
                        TalismanMgr.GetInstance().V_NetLogic.F_ReqEquipTalisman(m_Info.id);
                    }
                    if (cfgMessage != null)
                    {
                        object[] para = { cfgMessage.q_system_message };
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, para);
                    }
                }
            }
            OnClickCloseBtn();
        }

        /// <summary>
        /// Unequipping needs free pack space. With zero or less, system message 70000 is shown, if
        /// configured, instead of the request. The request names the slot index, not the item id.
        /// </summary>
        private void m_UnloadBtnHandle()
        {
            if (m_Info != null && m_ConfigInfo != null)
            {
                //check package space
                int space = TalismanMgr.GetInstance().V_Model.F_GetPackSpace();
                if (space <= 0)
                {
                    CSystemmessage cfgMessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(70000);
                    if (cfgMessage != null)
                    {
                        object[] para = { cfgMessage.q_system_message };
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, para);
                    }
                }
                else
                {
                    TalismanMgr.GetInstance().V_NetLogic.F_ReqUnequipTalisman(this.m_ConfigInfo.q_attribute_type - 1);
                }
            }
            OnClickCloseBtn();
        }

        /// <summary>
        /// Closes the tip first, then records the slot to preselect and opens the strength window,
        /// which can read that preselection.
        /// </summary>
        private void OnClickStrengthBtn()
        {
            OnClickCloseBtn();
            // 跳转到符咒强化界面
            TalismanMgr.GetInstance().V_Model.V_PreSelectStrengthSlot = m_ConfigInfo.q_attribute_type - 1;
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTalismanStrength, true);
        }

        /// <summary>
        /// Closes the tip before any check. If gold is below the auction price, the buy-gold panel
        /// opens and nothing is bought. If the item has a password, the request waits for keyboard
        /// input and sends the entered string. Otherwise it buys right away with an empty password.
        /// Both requests ask for quantity 1.
        /// </summary>
        void BuyItem()
        {
            OnClickCloseBtn();
            if (m_Info == null)
            {
                return;
            }

            if (!BagMgr.GetInstance().V_BagModel.F_ChechGoldEnough(m_autionCost))
            {
                UIManager.GetInstance().F_ShowBuyGoldPanel(
                     (Type, d) =>
                     {
                         return;
                     });
                return;
            }

            long marketingItemId = m_Info.id;
            bool useMoney = AuctionMgr.GetInstance().V_Model.F_IsItemHavePassword(marketingItemId);
            if (useMoney)
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.KeyBordTips, null,
                 view =>
                 {
                     KeyBoard tip = (KeyBoard)view;
                     string t = Localization.Get("design_market_password_9");
                     tip.F_Init(
                         str =>
                         {
                             string password = str;
                             AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingBuyMessage(marketingItemId, 1, password);
                         },
                         EM_KeyBoardType.Password, t);
                 });
            }
            else
            {
                AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingBuyMessage(marketingItemId, 1, string.Empty);
            }

        }

        /// <summary>
        /// Unlike BuyItem, it returns without closing when no item is set. Otherwise it closes the
        /// tip and asks the auction server to take this listing off the shelf.
        /// </summary>
        void SoldOut()
        {
            if (m_Info == null)
            {
                return;
            }
            OnClickCloseBtn();
            AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingRemoveFromShelfMessage(m_Info.id);
        }

        /// <summary>
        /// Public close hook that other code or UI events can call.
        /// </summary>
        public void OnClickClose()
        {
            OnClickCloseBtn();
        }
    }
}
