/*
 * Runs the auction market tab: a left column of categories built from the auction config, a grid
 * of sub-category tiles, filter drop-downs, cost sort toggles, a name search and the scrolling
 * listing. Every filter action writes search fields into the shared AuctionModel from AuctionMgr,
 * resets paging and calls F_ReqMarketingQuery. The panel reacts only to model events:
 * AuctionListInfo rebuilds the listing through ShortMartetInfo, and BuyItem drops the bought row
 * locally. Listing rows and type tiles are kept in index-keyed dictionaries and are reused, added
 * or trimmed to match each new list. A static stage and quality pair, set through
 * F_SetFirstRequire, lets a caller request one preset query when the panel starts.
 */
using static Core.MVC.Notifier;
using System.Collections.Generic;
using System;
using Core.Panel;
using UnityEngine;
using System.Linq;
using MU.Manager;
using MU.Base.DB;
using MU.Define;
using MU.Data.Config;
using Core.MVC;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Scence.Battle.Logic;

namespace MU.UI.Auction
{
    public class PanelAuctionMarket : BaseTabPanel
    {
        /// <summary>
        /// Chooses which header label and which popup objects a filter option updates in
        /// BindClickFunToItem, and how CloneAndInitOneItem reads a config entry; OutStandAll
        /// entries carry an extra outstanding field that the others lack.
        /// </summary>
        private enum EM_BTNTYPE
        {
            OutStand,
            OutStandAll,
            OutStage,
            WingStage,
        }

        /// <summary>
        /// Parent and template for the left category column; InitView clones the template once for
        /// each config parent the player's level allows.
        /// </summary>
        [SerializeField]
        private Transform m_nodeParentItemRoot;
        [SerializeField]
        private GameObject m_nodeParentItem;
        [SerializeField]
        private UILabel m_Label_GoldCount;

        /// <summary>
        /// The listing scroll view; F_RefreshScroll resets it, and the UIPanel on this object sets
        /// the depth that the drop-down popups draw above.
        /// </summary>
        [SerializeField]
        private UIScrollView m_MarketScrollView;
        [SerializeField]
        private UIGrid m_MarketGrid;
        /// <summary>
        /// Template row cloned by AddTradingInfoItem for each listing index and stacked 121 units
        /// apart below the template's own position.
        /// </summary>
        [SerializeField]
        private GameObject m_MarketItem;
        /// <summary>
        /// Shown only while the latest list has more than four rows, which is also when
        /// drag-to-bottom loading is assigned.
        /// </summary>
        [SerializeField]
        private UISprite m_sp_existNext;

        /// <summary>
        /// Header buttons that open the drop-downs; their labels show the current choice and are
        /// rewritten by each option's click closure.
        /// </summary>
        [SerializeField]
        private UIButton m_btn_OutStanding;
        [SerializeField]
        private UISprite m_sp_ActiveOutStanding;
        [SerializeField]
        private UILabel m_txt_OutStanding;
        [SerializeField]
        private UIButton m_btn_StageLv;
        [SerializeField]
        private UISprite m_sp_ActiveStageLv;
        [SerializeField]
        private UILabel m_txt_StageLv;
        [SerializeField]
        private UIButton m_btn_WingStageLv;
        [SerializeField]
        private UILabel m_txt_WingStageLv;
        /// <summary>
        /// Cost sort toggles; each one's sprite turns 180 degrees while its flag is set and returns
        /// to identity when it is cleared.
        /// </summary>
        [SerializeField]
        private UIButton m_btn_OneCostFiltrate;
        [SerializeField]
        private UISprite m_sp_OneCostFiltrate;
        [SerializeField]
        private UIButton m_btn_TotalCostFiltrate;
        [SerializeField]
        private UISprite m_sp_TotalCostFiltrate;

        /// <summary>
        /// Drop-down containers; the Set*Pop handlers show one group at a time, and every option
        /// button hides its own group after a pick.
        /// </summary>
        [SerializeField]
        private GameObject outStand;
        [SerializeField]
        private GameObject stage;
        [SerializeField]
        private GameObject stagePopBg;
        [SerializeField]
        private GameObject wingStage;
        [SerializeField]
        private GameObject wingPanel;
        /// <summary>
        /// Template option buttons; each is bound as the "all" entry of its list and also cloned
        /// for every config entry beneath it.
        /// </summary>
        [SerializeField]
        private UIButton outStandBtn;
        [SerializeField]
        private UIButton outStandAllBtn;
        [SerializeField]
        private UIButton stageBtn;
        [SerializeField]
        private UIButton wingStageBtn;

        /// <summary>
        /// The listing and the sub-category tile grid swap: typeClick shows the tiles when a
        /// category has children, while childTypeClick and nameSearch show the listing.
        /// </summary>
        [SerializeField]
        private GameObject m_Market;
        [SerializeField]
        private GameObject m_typeChoose;

        [SerializeField]
        private UILabel m_txt_title;
        [SerializeField]
        private Transform m_typeParent;
        /// <summary>
        /// Tile template cloned by AddMarketType into a three-column grid under m_typeParent.
        /// </summary>
        [SerializeField]
        private GameObject m_AuctionMaretType;
        [SerializeField]
        private UIButton m_btn_Search;
        [SerializeField]
        private UIInput m_input_Search;
        /// <summary>
        /// Set to true by nameSearch, so a name search behaves like choosing the all-items entry on
        /// the left.
        /// </summary>
        [SerializeField]
        private UIToggle m_extraToggle;
        /// <summary>
        /// The filter bar; typeClick hides it for category ids other than 1, 2, 20 and 71, and
        /// nameSearch hides it as well.
        /// </summary>
        [SerializeField]
        private GameObject m_obj_Filtrate;
        [SerializeField]
        private UILabel m_txt_canNotFind;

        /// <summary>
        /// Which of these two popups is shown depends on the first field of the category key, read
        /// in typeClick.
        /// </summary>
        [SerializeField]
        private GameObject wingStagePopup;
        [SerializeField]
        private GameObject baseFilterPopup;

        [SerializeField]
        private UIButton m_btn_AddDiamond;
        [SerializeField]
        private GameObject m_qualityBack;
        [SerializeField]
        private UIScrollView m_scrollView;
        [SerializeField]
        private UIScrollView m_typeScroll;
        [SerializeField]
        private GameObject m_OutStandAll;
        [SerializeField]
        private GameObject m_outstandParent;

        [SerializeField]
        private UILabel m_txt_password;
        [SerializeField]
        private GameObject m_Password;
        [SerializeField]
        private GameObject m_PasswordPopup;
        /// <summary>
        /// Anchor objects for the password popup; typeClick reads indexes 0 to 2, so the list must
        /// hold at least three entries.
        /// </summary>
        [SerializeField]
        private List<GameObject> m_PasswordPosList = new List<GameObject>();

        [SerializeField]
        private UIGrid m_leftGrid;
        [SerializeField]
        private UIScrollView m_leftScroll;

        /// <summary>
        /// Taken from the listing scroll view in InitView; ShortMartetInfo assigns its
        /// V_OnDragBottom callback for load-more.
        /// </summary>
        ScrollViewFlag scrollViewFlag;

        /// <summary>
        /// Left category nodes keyed by i + 1, where i is the position in the full config parent
        /// list, so keys skip parents locked by level; Start looks up job / 100 here.
        /// </summary>
        private Dictionary<int, AuctionNodeParent> nodeParentDict = new Dictionary<int, AuctionNodeParent>();

        /// <summary>
        /// The list currently shown and the row widget for each index; ShortMartetInfo keeps both
        /// at the same length.
        /// </summary>
        private List<CSmallMarketInfo> marketInfoList = new List<CSmallMarketInfo>();
        private Dictionary<int, AuctionMarketItem> marketObDict = new Dictionary<int, AuctionMarketItem>();

        /// <summary>
        /// The same pairing for sub-category tiles, kept in step by typeClick.
        /// </summary>
        private List<CMarketing> nodeTypeList = new List<CMarketing>();
        private Dictionary<int, AuctionNodeChild> nodeTypeDict = new Dictionary<int, AuctionNodeChild>();

        private bool oneCostFiltrate;
        private bool totalCostFiltrate;


        /// <summary>
        /// Cooldown for drag-to-bottom loading: set to 1.5 seconds when a load fires and counted
        /// down in Update.
        /// </summary>
        private float m_lastTime=0;
        private bool m_coolDown;
        /// <summary>
        /// Cached text for the empty-search tip, filled on first use by nameSearch.
        /// </summary>
        private string m_txt_131014Msg = string.Empty;

        /// <summary>
        /// Unbinds the two events bound in Start and destroys the listing rows it created, so later
        /// model events do not reach a destroyed panel.
        /// </summary>
        protected override void OnDestroy() {
            UnBindModel(EM_AuctionEventType.AuctionListInfo, AuctionNewInfo);
            UnBindModel(EM_AuctionEventType.BuyItem, BuyItem);
            marketInfoList.Clear();
            foreach (AuctionMarketItem item in marketObDict.Values) {
                GameObject.Destroy(item.gameObject);
            }
            marketObDict.Clear();
            base.OnDestroy();
        }

        /// <summary>
        /// Static so they outlive panel instances; -1 means no preset request, and Start clears
        /// both back to -1 after using them.
        /// </summary>
        static int m_preQuality = -1;
        static int m_preState = -1;
        /// <summary>
        /// Call before the panel starts; Start reads the pair only once, right after the player's
        /// category is opened.
        /// </summary>
        public static void F_SetFirstRequire(int preState, int preQuality)
        {
            m_preQuality = preQuality;//上一次请求的品质
            m_preState = preState;//上一次请求的阶数
        }
        /// <summary>
        /// Order matters: Init must bind the model before V_Model is read, and InitView must fill
        /// nodeParentDict before the job lookup. With a real job of 205, firstPage is 2, so the
        /// node keyed 2 is selected if it exists.
        /// </summary>
        private void Start()
        {
            Init(AuctionMgr.GetInstance().V_Model);
            BindModel(EM_AuctionEventType.AuctionListInfo, AuctionNewInfo);
            BindModel(EM_AuctionEventType.BuyItem, BuyItem);
            InitView();
            V_Model.F_ClearAuctionCheckData();
            int job = (int)BattleMgr.GetInstance().V_UserModel.F_GetRealJob();
            int firstPage = job / 100;
            if (nodeParentDict.ContainsKey(firstPage))
            {
                AuctionNodeParent node = nodeParentDict[firstPage];
                // Turning the toggle on highlights the node; ReqInfo then requests that category's
                // data.
                UIToggle toggle = node.gameObject.GetComponent<UIToggle>();
                toggle.value = true;
                node.ReqInfo();//请求信息

                if (m_preQuality > 0 || m_preState > 0)//确保先打开拍卖行
                {
                    // The preset query clears kind, job, small type and model id and starts at the
                    // first page, so only the stored stage and quality narrow the result.
                    AuctionMgr.GetInstance().V_Model.V_searchType = 1;
                    AuctionMgr.GetInstance().V_Model.V_searchKind = 0;
                    AuctionMgr.GetInstance().V_Model.V_searchJobLimit = 0;
                    AuctionMgr.GetInstance().V_Model.V_SmallType = -1;
                    AuctionMgr.GetInstance().V_Model.V_ModelId = 0;
                    AuctionMgr.GetInstance().V_Model.V_startIndex = 0;
                    AuctionMgr.GetInstance().V_Model.V_searchStageLv = m_preState;
                    // Stored quality is one higher than the model's quality, so a stored 3 becomes
                    // 2. A stored 0 or -1 becomes 0, no quality filter.
                    AuctionMgr.GetInstance().V_Model.V_Quality = (byte)(m_preQuality > 0 ? m_preQuality - 1 : 0);
                    AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQuery();//发送请求

                    // Consumed once, so reopening the panel does not repeat the preset query.
                    m_preQuality = -1;
                    m_preState = -1;
                }
            }
        }

        /// <summary>
        /// Scrolls the listing back to the top; called after every new filter query.
        /// </summary>
        public void F_RefreshScroll()
        {
            m_MarketScrollView.ResetPosition();
        }
        public override void F_StartLoadAsset()
        {
            base.F_StartLoadAsset();
        }
        /// <summary>
        /// Null until Init has bound a model, or when the bound model is not an AuctionModel.
        /// </summary>
        public AuctionModel V_Model {
            get {
                return _bindModel as AuctionModel;
            }
        }
        /// <summary>
        /// The event key is the model name with the enum member's name appended by string
        /// concatenation; UnRegisterEvent must build the same key to remove the handler.
        /// </summary>
        private void RegisterEvent(Model model,Enum evt, StandardDelegate fun)
        {
            model.AddEventHandler(model.GetModelName() + evt, fun);
        }

        private void UnRegisterEvent(Model model,Enum evt, StandardDelegate fun)
        {
            model.RemoveEventHandler(model.GetModelName() + evt, fun);
        }


        /// <summary>
        /// Handles AuctionListInfo: reads the model's latest list, forces the listing view visible,
        /// then matches the rows to the new list.
        /// </summary>
        private void AuctionNewInfo(params object[] pArgs)
        {
            List<CSmallMarketInfo> infoList = AuctionMgr.GetInstance().V_Model.F_GetSmallMarketList();
            childTypeClick();
            ShortMartetInfo(infoList);

        }
        /// <summary>
        /// Works on a copy because ShortMartetInfo compares the new count with marketInfoList's old
        /// count to trim rows and then clears marketInfoList before refilling it; passing
        /// marketInfoList itself would leave it empty. List.Remove uses Equals, and if the bought
        /// entry is not found, the rows are just refreshed.
        /// </summary>
        private void BuyItem(params object[] pArgs)
        {
            CSmallMarketInfo CBuyItemInfo = AuctionMgr.GetInstance().V_Model.V_BuyItemInfo;
            List<CSmallMarketInfo> infoList =new List<CSmallMarketInfo>();
            for (int i=0;i< marketInfoList.Count;i++)
            {
                infoList.Add(marketInfoList[i]);
            }
            infoList.Remove(CBuyItemInfo);//购买完成后前端主动删除数据
            ShortMartetInfo(infoList);

        }

        /// <summary>
        /// Hides the tile grid; the outstanding label is rewritten only when no quality is set, and
        /// V_isAll picks which "all" text to show.
        /// </summary>
        void childTypeClick()
        {
            m_Market.SetActive(true);
            m_typeChoose.SetActive(false);

            if (AuctionMgr.GetInstance().V_Model.V_Quality == 0)
            {
                if (AuctionMgr.GetInstance().V_Model.V_isAll)
                {
                    m_txt_OutStanding.text = Localization.Get("market_OutStandingAll-1");
                }
                else
                {
                    m_txt_OutStanding.text = Localization.Get("market_OutStanding-1");
                }
            }
        }

        /// <summary>
        /// Callback given to every left node. pList holds the clicked parent's children and pInfo
        /// is the parent itself. It closes every popup, resets the search fields and rebuilds the
        /// tiles, but sends no query itself.
        /// </summary>
        void typeClick(List<CMarketing> pList, CMarketing pInfo)
        {
            if (pList.Count > 0)
            {
                this.m_Market.SetActive(false);
                this.m_typeChoose.SetActive(true);
                m_typeScroll.ResetPosition();
            }
            else
            {
                m_Market.SetActive(true);
                this.m_typeChoose.SetActive(false);
            }

            this.m_obj_Filtrate.SetActive(true);
            outStand.SetActive(false);
            m_OutStandAll.SetActive(false);
            stage.SetActive(false);
            stagePopBg.SetActive(false);
            m_qualityBack.SetActive(false);
            wingStage.SetActive(false);
            wingPanel.gameObject.SetActive(false);
            m_outstandParent.SetActive(true);
            NGUITools.SetActive(m_Password, false);
            // The key's first underscore-separated field picks the layout; a key of "20_3" gives
            // 20 and shows the wing popup. A field that is not an integer makes int.Parse throw.
            string[] strValue = pInfo.q_key.Split('_');
            int pId = int.Parse(strValue[0]);
            if (1 == pId || 2 == pId)
            {

                wingStagePopup.SetActive(false);
                baseFilterPopup.SetActive(true);
                m_PasswordPopup.transform.localPosition = m_PasswordPosList[0].transform.localPosition;
            }
            else if (20 == pId)
            {
                wingStagePopup.SetActive(true);
                baseFilterPopup.SetActive(false);
                m_PasswordPopup.transform.localPosition = m_PasswordPosList[1].transform.localPosition;
            }
            else if (71==pId)
            {
                wingStagePopup.SetActive(false);
                baseFilterPopup.SetActive(true);
                m_outstandParent.SetActive(false);
                m_PasswordPopup.transform.localPosition = m_PasswordPosList[1].transform.localPosition;
            }
            else
            {
                // Categories other than 1, 2, 20 and 71 get no filter bar, and the password popup
                // moves to the third anchor.
                m_obj_Filtrate.SetActive(false);
                m_PasswordPopup.transform.localPosition = m_PasswordPosList[2].transform.localPosition;
            }

            // Resets the search to the first page of 10 with no outstanding, stage, quality, name
            // or password filter, so the next query starts from a clean state.
            AuctionMgr.GetInstance().V_Model.V_goodsName = string.Empty;
            AuctionMgr.GetInstance().V_Model.V_searchOutStanding = -1;
            AuctionMgr.GetInstance().V_Model.V_searchStageLv = 0;
            AuctionMgr.GetInstance().V_Model.V_Quality = 0;
            AuctionMgr.GetInstance().V_Model.V_startIndex = 0;
            AuctionMgr.GetInstance().V_Model.V_totalIndex = 10;
            AuctionMgr.GetInstance().V_Model.V_NeedPassword = 0;
            m_txt_OutStanding.text = Localization.Get("market_OutStanding-1");
            m_txt_StageLv.text = Localization.Get("market_Stage0");
            m_txt_WingStageLv.text = Localization.Get("market_WingStage0");

            m_txt_title.text = string.Format(Localization.Get("martet_chooseTypeTitle"), pInfo.q_name);
            m_txt_password.text = Localization.Get("design_market_password_6");
            if (pList.Count > 0)
            {
                // The tiles are reused by index. With 5 tiles and 3 children, tiles 3 and 4 are
                // destroyed and 0 to 2 are refreshed; with 3 tiles and 5 children, 0 to 2 are
                // refreshed and 3 and 4 are added.
                if (nodeTypeList.Count == 0)
                {
                    if (pList.Count > 0)
                    {
                        for (int i = 0; i < pList.Count; i++)
                        {
                            AddMarketType(i, pList[i]);
                        }
                    }
                }
                else if (pList.Count == nodeTypeList.Count)
                {
                    for (int i = 0; i < pList.Count; i++)
                    {
                        nodeTypeDict[i].F_Refresh(pList[i]);
                    }
                }
                else if (pList.Count > nodeTypeList.Count)
                {
                    for (int i = 0; i < nodeTypeList.Count; i++)
                    {
                        nodeTypeDict[i].F_Refresh(pList[i]);
                    }
                    for (int i = nodeTypeList.Count; i < pList.Count; i++)
                    {
                        AddMarketType(i, pList[i]);
                    }
                }
                else if (pList.Count < nodeTypeList.Count)
                {
                    for (int i = pList.Count; i < nodeTypeList.Count; i++)
                    {
                        AuctionNodeChild childNode = nodeTypeDict[i];
                        nodeTypeDict.Remove(i);
                        GameObject.Destroy(childNode.gameObject);
                    }
                    for (int i = 0; i < pList.Count; i++)
                    {
                        nodeTypeDict[i].F_Refresh(pList[i]);
                    }

                }

                // nodeTypeList only records the current children so the next call can compare
                // counts.
                nodeTypeList.Clear();
                for (int i = 0; i < pList.Count; i++)
                {
                    nodeTypeList.Add(pList[i]);
                }

            }

        }
        /// <summary>
        /// Lays out tiles in three columns: index 4 goes to column 1 and row 1, which is 250 right
        /// and 133 down from the template. Dictionary.Add throws if the index is already present.
        /// </summary>
        private void AddMarketType(int pIndex, CMarketing pInfo)
        {
            Vector3 pos = this.m_AuctionMaretType.transform.localPosition;
            GameObject ob = GameObject.Instantiate(m_AuctionMaretType);
            ob.gameObject.SetActive(true);
            ob.transform.parent = m_typeParent;
            ob.transform.localPosition = new Vector3(pos.x + 250 * (pIndex % 3), pos.y - 133 * (pIndex / 3));
            ob.transform.localScale = Vector3.one;
            AuctionNodeChild child = ob.GetComponent<AuctionNodeChild>();
            child.F_Refresh(pInfo);
            nodeTypeDict.Add(pIndex, child);
        }

        /// <summary>
        /// 根据枚举类型的不同，给按钮绑定点击事件
        /// </summary>
        /// <param name="eType">类型</param>
        /// <param name="bBtn">按钮</param>
        /// <param name="sText">点击后显示的文字</param>
        /// <param name="iOutStanding">卓越筛选，-2表示不修改</param>
        /// <param name="iQuality">品质筛选，-2表示不修改</param>
        /// <param name="iSearchStageLv">阶数筛选，-2表示不修改</param>
        private void BindClickFunToItem(EM_BTNTYPE eType, UIButton bBtn, string sText, int iOutStanding = -2, int iQuality = -2, int iSearchStageLv = -2)
        {
            // Clearing first makes rebinding a button replace its old handler instead of stacking
            // a second query.
            bBtn.onClick.Clear();
            UILabel ShowLabel = null;
            List<GameObject> GameObjList = new List<GameObject>();
            switch (eType)
            {
                case EM_BTNTYPE.OutStand:
                case EM_BTNTYPE.OutStandAll:
                    ShowLabel = m_txt_OutStanding;
                    GameObjList.Add(m_qualityBack);
                    GameObjList.Add(outStand);
                    GameObjList.Add(m_OutStandAll);
                    break;
                case EM_BTNTYPE.OutStage:
                    ShowLabel = m_txt_StageLv;
                    GameObjList.Add(stage);
                    GameObjList.Add(stagePopBg);
                    break;
                case EM_BTNTYPE.WingStage:
                    ShowLabel = m_txt_WingStageLv;
                    GameObjList.Add(wingStage);
                    GameObjList.Add(wingPanel);
                    break;
            }

            // The closure captures the text and the three filter values; -2 leaves that model
            // field unchanged. Each pick resets paging to the first 10, sends the query, scrolls
            // to the top and hides this button's popup group.
            EventDelegate.Add(bBtn.onClick, delegate ()
            {
                ShowLabel.text = sText;
                if (iOutStanding != -2)
                {
                    AuctionMgr.GetInstance().V_Model.V_searchOutStanding = iOutStanding;
                }
                if (iQuality != -2)
                {
                    AuctionMgr.GetInstance().V_Model.V_Quality = (byte)iQuality;
                }
                if (iSearchStageLv != -2)
                {
                    AuctionMgr.GetInstance().V_Model.V_searchStageLv = iSearchStageLv;
                }

                AuctionMgr.GetInstance().V_Model.V_startIndex = 0;
                AuctionMgr.GetInstance().V_Model.V_totalIndex = 10;

                AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQuery();//发送请求
                F_RefreshScroll();
                for (int i = 0; i < GameObjList.Count; i++)
                {
                    GameObjList[i].SetActive(false);
                }
            });

        }

        /// <summary>
        /// 根据配置来克隆一个item然后绑定一下相应的内容
        /// </summary>
        /// <param name="eTyp"> 类型</param>
        /// <param name="lParsedStr"> 解析器解析出来的字符</param>
        /// <param name="gTemObj">模板原形</param>
        /// <param name="tParentTr">父级Transform</param>
        /// <param name="rStageY">返回给外一个子的偏移量</param>
        /// <param name="vFirstStagePos">第一个的本地坐标</param>
        /// <returns>返回克隆之后的Gameobject</returns>
        private GameObject CloneAndInitOneItem(EM_BTNTYPE eTyp, List<string> lParsedStr, GameObject gTemObj, Transform tParentTr, ref float rStageY, ref Vector3 vFirstStagePos)
        {
            // An entry reads id then text, or for OutStandAll id, outstanding and text;
            // ["3","1","x"] gives q_id 3 and outstanding 1. Id 7 always forces outstanding 3.
            int q_id = int.Parse(lParsedStr[0]);//配置id
            int iOutStanding = -2;
            string sConfigStr = string.Empty;
            if (eTyp == EM_BTNTYPE.OutStandAll)
            {
                iOutStanding = int.Parse(lParsedStr[1]);
                sConfigStr = lParsedStr[2];
                if (7 == q_id)
                {
                    iOutStanding = 3;
                }
            }
            else
            {
                sConfigStr = lParsedStr[1];
            }
            GameObject tempOb = GameObject.Instantiate(gTemObj);
            UILabel label = tempOb.transform.Find("Label").GetComponent<UILabel>();
            // Each clone sits 64 units below the previous one; starting from -38, the first clone
            // lands at -102 and the second at -166.
            rStageY = rStageY - 64;
            tempOb.SetActive(true);
            // The clone's name joins the id and, for OutStandAll, the outstanding value, so id 3
            // with outstanding 1 is named "31".
            tempOb.name = q_id.ToString() + (iOutStanding == -2 ? string.Empty : iOutStanding.ToString());
            tempOb.transform.parent = tParentTr;
            tempOb.transform.localRotation = Quaternion.identity;
            tempOb.transform.localScale = Vector3.one;
            // Keeps the template's x and z and replaces only y with rStageY.
            tempOb.transform.localPosition = vFirstStagePos + new Vector3(0, rStageY - vFirstStagePos.y, 0);
            label.text = sConfigStr;
            UIButton bButton = tempOb.GetComponent<UIButton>();
            switch (eTyp)
            {
                case EM_BTNTYPE.OutStand:
                    // Quality is stored one lower than the config id, so id 3 filters quality 2;
                    // outstanding picks reset it to -1.
                    BindClickFunToItem(eTyp, bButton, sConfigStr, -1, q_id - 1, -2);
                    break;
                case EM_BTNTYPE.OutStandAll:
                    BindClickFunToItem(eTyp, bButton, sConfigStr, iOutStanding, q_id - 1, -2);
                    break;
                case EM_BTNTYPE.OutStage:
                    BindClickFunToItem(eTyp, bButton, sConfigStr, -2, -2, q_id);
                    break;
                case EM_BTNTYPE.WingStage:
                    // An id of -1 is logged as an error and left unbound, so that option does
                    // nothing when clicked.
                    int iSearchStageLv = q_id;
                    if (-1 == iSearchStageLv)
                    {
                        Debuger.LogError("[PanelAuctionMarket](InitView)翅膀代数查询参数有点特殊，增加新配置需要通知查询修改代码");
                    }
                    else
                    {
                        BindClickFunToItem(eTyp, bButton, sConfigStr, -2, -2, iSearchStageLv);
                    }
                    break;
            }
            return tempOb;
        }

        /// <summary>
        /// Runs once from Start; a second call would add each header handler again and clone every
        /// option again. Options for the four lists come from system-setting entries 1003, 1001,
        /// 1002 and 1004.
        /// </summary>
        void InitView()
        {
            List<CMarketing> nodeParentList = DBMgr.GetInstance().V_AuctionConfigDB.F_GetMarketAllParent(); //获取父类型列表
            for (int i = 0; i < nodeParentList.Count; i++)
            {
                // Parents above the player's level are skipped, but the key still uses the config
                // position.
                if (nodeParentList[i].q_level <= BattleMgr.GetInstance().V_UserModel.V_Level)
                {
                    AddNodeParentItem(i + 1, nodeParentList[i]);
                }
            }
            // Nodes get no position of their own, so the grid reposition does the layout after all
            // are added.
            m_leftGrid.Reposition();
            m_leftScroll.ResetPosition();

            EventDelegate.Add(m_btn_OutStanding.onClick, SetOutStandingPopListSelect);
            EventDelegate.Add(m_btn_StageLv.onClick, SetStagePopListSelect);
            EventDelegate.Add(m_btn_WingStageLv.onClick, SetWingStagePopSelect);
            EventDelegate.Add(m_btn_OneCostFiltrate.onClick, OneCastFiltrate);
            EventDelegate.Add(m_btn_TotalCostFiltrate.onClick, TotalCastFiltrate);
            EventDelegate.Add(m_btn_Search.onClick, nameSearch);
            EventDelegate.Add(m_btn_AddDiamond.onClick,F_ToPrayView);
            scrollViewFlag = m_MarketScrollView.GetComponent<ScrollViewFlag>();

            float startY = 0;
            Vector3 firstPos;
            CSystemScreen systemSettingItem;
            List<List<string>> allSettingStr;
            Transform parentTr;
            List<string> item = null;
            //初始化筛选栏
            startY = -38;
            firstPos = outStandBtn.transform.localPosition;
            // The "all" entry clears outstanding to -1 and quality to 0.
            BindClickFunToItem(EM_BTNTYPE.OutStand, outStandBtn, Localization.Get("market_OutStanding-1"), -1, 0, -2);
            outStandBtn.gameObject.SetActive(true);
            outStandBtn.transform.localPosition = firstPos + new Vector3(0, startY - firstPos.y, 0);
            systemSettingItem = DBMgr.GetInstance().V_SystemSettingConfigDb.F_GetOneScreenSetting(1003);
            // Each inner list is one option, handed unchanged to CloneAndInitOneItem.
            allSettingStr = MU.Common.Util.ParseStringListFromStr(systemSettingItem.q_value);
            parentTr = outStandBtn.transform.parent;
            for (int i = 0; i < allSettingStr.Count; i++)
            {
                item = allSettingStr[i];
                GameObject cloneOb = CloneAndInitOneItem(EM_BTNTYPE.OutStand, item, outStandBtn.gameObject, parentTr, ref startY, ref firstPos);
            }

            startY = -38;
            firstPos = outStandAllBtn.transform.localPosition;
            BindClickFunToItem(EM_BTNTYPE.OutStandAll, outStandAllBtn, Localization.Get("market_OutStandingAll-1"), -1, 0, -2);
            outStandAllBtn.gameObject.SetActive(true);
            outStandAllBtn.transform.localPosition = firstPos + new Vector3(0, startY - firstPos.y, 0);
            systemSettingItem = DBMgr.GetInstance().V_SystemSettingConfigDb.F_GetOneScreenSetting(1001);
            allSettingStr = MU.Common.Util.ParseStringListFromStr(systemSettingItem.q_value);
            parentTr = outStandAllBtn.transform.parent;
            for (int i = 0; i < allSettingStr.Count; i++)
            {
                item = allSettingStr[i];
                GameObject cloneOb = CloneAndInitOneItem(EM_BTNTYPE.OutStandAll, item, outStandAllBtn.gameObject, parentTr, ref startY, ref firstPos);
            }

            startY = -38;
            firstPos = stageBtn.transform.localPosition;
            // The stage "all" entry sets stage to 0, and leaves outstanding and quality
            // unchanged.
            BindClickFunToItem(EM_BTNTYPE.OutStage, stageBtn, Localization.Get("market_Stage0"), -2, -2, 0);
            stageBtn.gameObject.SetActive(true);
            stageBtn.transform.localPosition = firstPos + new Vector3(0, startY - firstPos.y, 0);
            systemSettingItem = DBMgr.GetInstance().V_SystemSettingConfigDb.F_GetOneScreenSetting(1002);
            allSettingStr = MU.Common.Util.ParseStringListFromStr(systemSettingItem.q_value);
            parentTr = stageBtn.transform.parent;
            for (int i = 0; i < allSettingStr.Count; i++)
            {
                item = allSettingStr[i];
                GameObject cloneOb = CloneAndInitOneItem(EM_BTNTYPE.OutStage, item, stageBtn.gameObject, parentTr, ref startY, ref firstPos);
            }

            startY = -38;
            firstPos = wingStageBtn.transform.localPosition;
            // The wing "all" entry sets stage to 0 and leaves outstanding and quality unchanged.
            BindClickFunToItem(EM_BTNTYPE.WingStage, wingStageBtn, Localization.Get("market_WingStage0"), -2, -2, 0);
            wingStageBtn.gameObject.SetActive(true);
            wingStageBtn.transform.localPosition = firstPos + new Vector3(0, startY - firstPos.y, 0);
            systemSettingItem = DBMgr.GetInstance().V_SystemSettingConfigDb.F_GetOneScreenSetting(1004);
            allSettingStr = MU.Common.Util.ParseStringListFromStr(systemSettingItem.q_value);
            parentTr = wingStageBtn.transform.parent;
            for (int i = 0; i < allSettingStr.Count; i++)
            {
                item = allSettingStr[i];
                GameObject cloneOb = CloneAndInitOneItem(EM_BTNTYPE.WingStage, item, wingStageBtn.gameObject, parentTr, ref startY, ref firstPos);
            }

        }

        /// <summary>
        /// Rows are reused by index. With 6 rows shown and 4 new entries, rows 4 and 5 are
        /// destroyed and rows 0 to 3 are refreshed; with an empty list shown, every entry gets a
        /// new row.
        /// </summary>
        private void ShortMartetInfo(List<CSmallMarketInfo> pList)
        {
            if (marketInfoList.Count == 0)
            {
                if (pList.Count > 0)
                {
                    for (int i = 0; i < pList.Count; i++)
                    {
                        AddTradingInfoItem(i, pList[i]);
                    }
                }
            }
            else if (pList.Count == marketInfoList.Count)
            {
                for (int i = 0; i < pList.Count; i++)
                {
                    marketObDict[i].F_Refresh(pList[i], i);
                }
            }
            else if (pList.Count > marketInfoList.Count)
            {
                for (int i = 0; i < marketInfoList.Count; i++)
                {
                    marketObDict[i].F_Refresh(pList[i], i);
                }
                for (int i = marketInfoList.Count; i < pList.Count; i++)
                {
                    AddTradingInfoItem(i, pList[i]);
                }
            }
            else if (pList.Count < marketInfoList.Count)
            {
                for (int i = pList.Count; i < marketInfoList.Count; i++)
                {
                    AuctionMarketItem child = marketObDict[i];
                    marketObDict.Remove(i);
                    GameObject.Destroy(child.gameObject);
                }
                for (int i = 0; i < pList.Count; i++)
                {
                    marketObDict[i].F_Refresh(pList[i], i);
                }
            }
            if (pList.Count > 0)
            {
                m_txt_canNotFind.gameObject.SetActive(false);
            }
            else
            {
                m_txt_canNotFind.gameObject.SetActive(true);
            }
            // Load-more is assigned only when more than four rows are shown; while cooling down, a
            // drag to the bottom does nothing.
            if (pList.Count > 4)
            {
                m_sp_existNext.gameObject.SetActive(true);
                scrollViewFlag.V_OnDragBottom = new Action(()=>
                {
                    if (!m_coolDown)
                    {
                        // The query uses whatever search fields and start index the model holds at
                        // that moment.
                        m_lastTime = 1.5f;
                        m_coolDown = true;
                        AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQuery();//发送请求
                    }
                });
            }
            else
            {
                m_sp_existNext.gameObject.SetActive(false);
            }

            // Both branches copy pList into marketInfoList; only the first fill also scrolls back
            // to the top.
            if (marketInfoList.Count == 0)//刚开始出现时回顶部
            {
                m_MarketScrollView.ResetPosition();
                for (int i = 0; i < pList.Count; i++)
                {
                    marketInfoList.Add(pList[i]);
                }
            }
            else
            {
                marketInfoList.Clear();
                for (int i = 0; i < pList.Count; i++)
                {
                    marketInfoList.Add(pList[i]);
                }
            }
        }

        /// <summary>
        /// Counts the load-more cooldown down and clears it once it reaches zero.
        /// </summary>
        private void Update()
        {
            if (m_coolDown)
            {
                m_lastTime -= Time.deltaTime;
                if (m_lastTime <= 0)
                {
                    m_coolDown = false;
                    m_lastTime = 0;
                }
            }
        }

        private void AddTradingInfoItem(int pIndex, CSmallMarketInfo pSmallInfo)
        {
           
            // Row n sits 121 * n below the template, so row 3 sits 363 units lower; the
            // ContainsKey check keeps a repeated index from throwing.
            Vector3 pos = this.m_MarketItem.transform.localPosition;
            GameObject ob = GameObject.Instantiate(m_MarketItem);
            ob.SetActive(true);
            ob.transform.parent = m_MarketGrid.transform;
            ob.transform.localPosition = new Vector3(pos.x, pos.y - 121 * pIndex);
            ob.transform.localScale = Vector3.one;
            AuctionMarketItem child = ob.GetComponent<AuctionMarketItem>();
            child.F_Refresh(pSmallInfo, pIndex);
            if (!marketObDict.ContainsKey(pIndex))
            {
                marketObDict.Add(pIndex, child);
            }
        }


        /// <summary>
        /// Passes typeClick as the click callback; the node is placed later by
        /// m_leftGrid.Reposition.
        /// </summary>
        private void AddNodeParentItem(int pIndex, CMarketing pMarktet)
        {
            Vector3 pos = this.m_nodeParentItem.transform.localPosition;
            GameObject ob = GameObject.Instantiate(m_nodeParentItem);
            ob.name = "m_nodeParentItem" + pIndex;
            ob.SetActive(true);
            ob.transform.parent = m_nodeParentItemRoot;
            ob.transform.localScale = Vector3.one;
            AuctionNodeParent child = ob.GetComponent<AuctionNodeParent>();
            child.F_Refresh(pMarktet, typeClick);
            if (!nodeParentDict.ContainsKey(pIndex))
            {
                nodeParentDict.Add(pIndex, child);
            }
        }

        /// <summary>
        /// Closes the password popup and sends a new query for the first page of 10. With C#'s
        /// default unchecked cast, a type of -1 is stored as 255.
        /// </summary>
        private void PasswordFilter(int type,String title)
        {
            m_txt_password.text = Localization.Get(title);
            NGUITools.SetActive(m_Password, false);
            AuctionMgr.GetInstance().V_Model.V_NeedPassword = (byte)type;
            AuctionMgr.GetInstance().V_Model.V_startIndex = 0;
            AuctionMgr.GetInstance().V_Model.V_totalIndex = 10;

            AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQuery();//发送请求
            F_RefreshScroll();
        }

        #region  点击事件
        /// <summary>
        /// 点击钻石快捷按钮移动至兑换界面
        /// </summary>
        private void F_ToPrayView()
        {
            MU.Common.Util.F_FastToOtherPanel(23, 11, -1);
        }

        /// <summary>
        /// If either outstanding popup is open, both close. Otherwise it opens the one that matches
        /// V_isAll and closes the others. On first open it adds a soft-clipped UIPanel, 170 by 320
        /// with offset -165, four depth levels above the listing's panel, plus a vertical scroll
        /// view.
        /// </summary>
        private void SetOutStandingPopListSelect()
        {
            if(NGUITools.GetActive(outStand) || NGUITools.GetActive(m_OutStandAll))
            {
                outStand.gameObject.SetActive(false);
                m_OutStandAll.SetActive(false);
                m_qualityBack.SetActive(false);
            }
            else if(!AuctionMgr.GetInstance().V_Model.V_isAll)
            {
                outStand.SetActive(true);
                m_OutStandAll.SetActive(false);
                stage.gameObject.SetActive(false);
                stagePopBg.SetActive(false);
                m_qualityBack.SetActive(true);
                wingStage.gameObject.SetActive(false);
                wingPanel.gameObject.SetActive(false);
                NGUITools.SetActive(m_Password, false);
                UIPanel panel = outStand.GetComponent<UIPanel>();
                if (null == panel)
                {
                    panel = outStand.AddComponent<UIPanel>();
                    UIPanel perent = m_MarketScrollView.GetComponent<UIPanel>();
                    if (null != perent)
                    {
                        panel.depth = perent.depth + 4;
                    }

                    panel.clipping = UIDrawCall.Clipping.SoftClip;
                    panel.clipOffset = new Vector2(0, -165);
                    panel.baseClipRegion = new Vector4(0, 0, 170, 320);

                    UIScrollView scrollView = this.outStand.AddComponent<UIScrollView>();
                    scrollView.contentPivot = UIWidget.Pivot.Top;
                    scrollView.movement = UIScrollView.Movement.Vertical;
                }
            }
            else
            {
                outStand.SetActive(false);
                m_OutStandAll.SetActive(true);
                stage.gameObject.SetActive(false);
                stagePopBg.SetActive(false);
                m_qualityBack.SetActive(true);
                wingStage.gameObject.SetActive(false);
                NGUITools.SetActive(m_Password, false);
                UIPanel panel = m_OutStandAll.GetComponent<UIPanel>();
                if (null == panel)
                {
                    panel = m_OutStandAll.AddComponent<UIPanel>();
                    UIPanel perent = m_MarketScrollView.GetComponent<UIPanel>();
                    if (null != perent)
                    {
                        panel.depth = perent.depth + 4;
                    }

                    panel.clipping = UIDrawCall.Clipping.SoftClip;
                    panel.clipOffset = new Vector2(0, -165);
                    panel.baseClipRegion = new Vector4(0, 0, 170, 320);

                    UIScrollView scrollView = this.m_OutStandAll.AddComponent<UIScrollView>();
                    scrollView.contentPivot = UIWidget.Pivot.Top;
                    scrollView.movement = UIScrollView.Movement.Vertical;
                }
            }
        }

        /// <summary>
        /// Toggles the stage popup and closes the others. The clip settings and depth are applied
        /// only when the listing has a UIPanel, while the scroll view is always added on first
        /// open.
        /// </summary>
        private void SetStagePopListSelect()
        {

            if (NGUITools.GetActive(stage))
            {
                stage.gameObject.SetActive(false);
                stagePopBg.SetActive(false);
            }
            else
            {
                outStand.gameObject.SetActive(false);
                m_OutStandAll.SetActive(false);
                stage.gameObject.SetActive(true);
                stagePopBg.SetActive(true);
                m_qualityBack.SetActive(false);
                wingStage.gameObject.SetActive(false);
                NGUITools.SetActive(m_Password, false);
                UIPanel panel = stage.GetComponent<UIPanel>();
                if (null == panel)
                {
                    panel = stage.AddComponent<UIPanel>();
                    UIPanel perent = m_MarketScrollView.GetComponent<UIPanel>();
                    if (null != perent)
                    {
                        panel.clipping = UIDrawCall.Clipping.SoftClip;
                        panel.depth = perent.depth + 4;
                        panel.clipOffset = new Vector2(0, -165);
                        panel.baseClipRegion = new Vector4(0, 0, 170, 320);
                    }

                    UIScrollView scrollView = stage.AddComponent<UIScrollView>();
                    scrollView.contentPivot = UIWidget.Pivot.Top;
                    scrollView.movement = UIScrollView.Movement.Vertical;
                }
            }
        }


        /// <summary>
        /// Same lazy setup as the other popups, with a shorter clip region: 170 by 263, offset
        /// -134.
        /// </summary>
        private void SetWingStagePopSelect()
        {
     
            if (NGUITools.GetActive(wingStage))
            {
                wingStage.gameObject.SetActive(false);
                wingPanel.gameObject.SetActive(false);
            }
            else
            {
                outStand.gameObject.SetActive(false);
                m_OutStandAll.SetActive(false);
                stage.gameObject.SetActive(false);
                stagePopBg.SetActive(false);
                m_qualityBack.SetActive(false);
                NGUITools.SetActive(m_Password, false);
                wingStage.gameObject.SetActive(true);
                wingPanel.gameObject.SetActive(true);

                UIPanel panel = wingStage.GetComponent<UIPanel>();
                if (null == panel)
                {
                    panel = wingStage.AddComponent<UIPanel>();
                    UIPanel perent = m_MarketScrollView.GetComponent<UIPanel>();
                    if (null != perent)
                    {
                        panel.depth = perent.depth + 4;
                    }

                    panel.clipping = UIDrawCall.Clipping.SoftClip;
                    panel.clipOffset = new Vector2(0, -134);
                    panel.baseClipRegion = new Vector4(0, 0, 170, 263);

                    UIScrollView scrollView = wingStage.AddComponent<UIScrollView>();
                    scrollView.contentPivot = UIWidget.Pivot.Top;
                    scrollView.movement = UIScrollView.Movement.Vertical;
                }
            }

        }
        /// <summary>
        /// Sets V_searchCost to 1 or 0 before flipping its flag; the other toggle writes the same
        /// field with 3 or 2, so the last button pressed decides the sort.
        /// </summary>
        private void OneCastFiltrate()
        {
            if(!oneCostFiltrate)
            {
                AuctionMgr.GetInstance().V_Model.V_searchCost = 1;
                m_sp_OneCostFiltrate.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
            }
            else
            {
                AuctionMgr.GetInstance().V_Model.V_searchCost = 0;
                m_sp_OneCostFiltrate.transform.localRotation = Quaternion.identity;
            }
            oneCostFiltrate = !oneCostFiltrate;

            AuctionMgr.GetInstance().V_Model.V_startIndex = 0;
            AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQuery();//发送请求
            F_RefreshScroll();
        }
        /// <summary>
        /// Alternates V_searchCost between 3 and 2 and restarts from the first page.
        /// </summary>
        private void TotalCastFiltrate()
        {
            if (!totalCostFiltrate)
            {
                AuctionMgr.GetInstance().V_Model.V_searchCost = 3;
                m_sp_TotalCostFiltrate.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
            }
            else
            {
                AuctionMgr.GetInstance().V_Model.V_searchCost = 2;
                m_sp_TotalCostFiltrate.transform.localRotation = Quaternion.identity;
            }
            totalCostFiltrate =! totalCostFiltrate;

            AuctionMgr.GetInstance().V_Model.V_startIndex = 0;
            AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQuery();//发送请求
            F_RefreshScroll();

        }
        /// <summary>
        /// A non-empty name clears the outstanding, quality and stage filters and searches by name
        /// from the first page of 10; an empty name only shows a tip.
        /// </summary>
        private void nameSearch()
        {
            if(!string.IsNullOrEmpty(m_input_Search.value))
            {
                m_extraToggle.value = true;
                //相当于左侧全部物品的点击
                m_obj_Filtrate.SetActive(false);
                if (NGUITools.GetActive(this.m_typeChoose))
                {
                    this.m_Market.SetActive(true);
                    this.m_typeChoose.SetActive(false);
                }
                AuctionMgr.GetInstance().V_Model.V_searchOutStanding = -1;
                AuctionMgr.GetInstance().V_Model.V_Quality = 0;
                AuctionMgr.GetInstance().V_Model.V_searchStageLv = 0;
                AuctionMgr.GetInstance().V_Model.V_goodsName = m_input_Search.value;

                AuctionMgr.GetInstance().V_Model.V_startIndex = 0;
                AuctionMgr.GetInstance().V_Model.V_totalIndex = 10;

                AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQuery();//发送请求
                F_RefreshScroll();
            }
            else
            {
                // The message text is looked up only until a config entry is found, then reused on
                // later presses.
                if (string.IsNullOrEmpty(m_txt_131014Msg))
                {
                    CSystemmessage messageItem = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(131014);
                    if (null != messageItem)
                    {
                        m_txt_131014Msg = messageItem.q_system_message;
                    }
                }
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { m_txt_131014Msg }, false, true);
            }

        }

        /// <summary>
        /// Toggles the password popup and closes every other drop-down so only one is open.
        /// </summary>
        public void OnPasswordClick()
        {
            NGUITools.SetActive(m_Password, !NGUITools.GetActive(m_Password));
            outStand.SetActive(false);
            m_OutStandAll.SetActive(false);
            stage.SetActive(false);
            stagePopBg.SetActive(false);
            m_qualityBack.SetActive(false);
            wingPanel.gameObject.SetActive(false);
            wingStage.SetActive(false);
        }

        /// <summary>
        /// Password options pass -1, 1 or 0 with their matching label key to PasswordFilter.
        /// </summary>
        public void OnNoNeedPasswordClick() //不要求
        {
            PasswordFilter(-1,"design_market_password_7");
        }

        public void OnNeedPasswordClick() //有要求
        {
            PasswordFilter(1, "design_market_password_8");
        }

        public void OnNotValidateClick() //无绑定
        {
            PasswordFilter(0, "design_market_password_6");
        }
        #endregion
    }
}
