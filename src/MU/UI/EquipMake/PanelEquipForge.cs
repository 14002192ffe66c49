/*
 * Lists the forgeable equipment parts, shows the selected part's level, rank, attributes, cost and
 * special properties, and sends forge requests. Start builds the special-property slots and binds
 * three bag-model events. It then asks the network logic for forge and HuLing data, builds and
 * sorts the part list, and picks a default selection. Forge-state events refresh every row and can
 * re-sort or rebuild the list, reselect, and play rank-up or level-up effects. UpdateSelEquip and
 * UpdateProperty both read the shared m_SelEquipItem to fill labels and to drive a coroutine that
 * animates the progress bar.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MU.Common;
using static Core.MVC.Notifier;
using MU.Manager;
using MU.Define;
using MU.Bag;
using Core.Panel;
using MU.Data.Config;
using MU.Property;
using MU.Scence.Battle;
using MU.Data.Net;

namespace MU.UI.EquipMake
{
	public class PanelEquipForge : BaseTabPanel 
	{
		[SerializeField]
		GameObject								m_EquipItem;
		[SerializeField]
		GameObject								m_PropertyItem;

		UIScrollView							m_ScrollView;
		[SerializeField]
		GameObject								m_Grid;
		[SerializeField]
		EquipIconView							m_ForgeEquip;
		[SerializeField]
		UILabel									m_ForgeMoney;
		[SerializeField]
		GameObject								m_PropertyArea;
		[SerializeField]
		UIGrid									m_PropertyGrid;
		[SerializeField]
		GameObject								m_NoEquip;
		[SerializeField]
		GameObject								m_ForgeBtn;
		[SerializeField]
		UILabel									m_ForgeBtnLabel;
		[SerializeField]
		GameObject								m_ForgeBtn_d;
        [SerializeField]
        GameObject m_HuLingBtnRedDot;
        [SerializeField]
        GameObject m_NeededGoldDescGO;

		[SerializeField]
		UILabel									m_ForgeCurrentRankLvl1;
		[SerializeField]
		UILabel									m_ForgeCurrentRankLvl2;
		[SerializeField]
		UILabel									m_NeededGold;
		[SerializeField]
		UILabel									m_ForgeCurrentLvl;
		[SerializeField]
		UILabel									m_ForgeNextLvl;
		[SerializeField]
		UILabel									m_ForgeCurrentAttr;
		[SerializeField]
		UILabel 								m_ForgeNextAttr;
        [SerializeField]
        UILabel                                 m_ForgeTip;

		[SerializeField]
		UIPlayAnimation							m_LevelUpEffect; // 升级效果
		[SerializeField]
		UISprite								m_LevelUpProgressBar; // 升级进度条
		[SerializeField]
		UISprite								m_LevelUpProgressBarFlash; // 升级进度条(增长部分)
		[SerializeField]
		GameObject								m_LevelUpProgressThumb; // 进度条滑块
		[SerializeField]
		UIPlayAnimation							m_RankUpEffect; // 阶级效果
		/// <summary>
		/// Counts the sorts made from OnEquipForgeState. Sorting there happens only while the count
		/// is 0, 1 or 2, so three times; InitEquipList still sorts on every call.
		/// </summary>
		int 									m_iSortCount = 0;
		List<EquipForgeItem>					m_EquipItemList = new List<EquipForgeItem>();
		EquipForgeItem							m_SelEquipItem;
		/// <summary>
		/// Number of special-property slots Start creates. UpdateProperty shows no more special
		/// properties than this, whatever the part offers.
		/// </summary>
		public static int						m_PropertyMaxNum = 6;
		List<ForgeSpecialPropertyItem>			m_ForgeSepcialProperty = new List<ForgeSpecialPropertyItem>();

		/// <summary>
		/// Set only by F_HuLing's window callback; OnEquipHuLingState refreshes it only once it is
		/// non-null.
		/// </summary>
		WinHuLingPreview						m_HuLingWin;

		/// <summary>
		/// Maps a part kind id to the highest special-property id already flagged as newly
		/// unlocked, so each unlock is flagged only once per kind.
		/// </summary>
		Dictionary<int, int>					m_SpecialPropUnlockRecord = new Dictionary<int, int>();
		
		Vector3 m_ProgressThumbStartPosUp;
		Vector3 m_ProgressThumbStartPosForward;

        /// <summary>
        /// Runs once: it creates the slots, binds the events, requests data, and then builds the
        /// list from whatever the bag model holds at that moment.
        /// </summary>
        void Start()
		{
			// Slots are created once and reused; slot i later shows special property i of the
			// selected part, so their order in m_ForgeSepcialProperty matters.
			for (int i=0; i<m_PropertyMaxNum; i++)
			{
				GameObject item1 = GameObject.Instantiate(m_PropertyItem);
				item1.transform.parent = m_PropertyGrid.transform;
				// Local transform is reset after reparenting so each slot sits at the grid origin
				// with unit scale before the grid lays it out.
				item1.transform.localPosition = Vector3.zero;
				item1.transform.localRotation = Quaternion.identity;
				item1.transform.localScale = Vector3.one;
				ForgeSpecialPropertyItem cProperty = item1.GetComponent<ForgeSpecialPropertyItem>();
				m_ForgeSepcialProperty.Add(cProperty);
			}
			
			
			m_ProgressThumbStartPosUp = m_LevelUpProgressThumb.transform.up;
			m_ProgressThumbStartPosForward = m_LevelUpProgressThumb.transform.forward;
			
			
			m_LevelUpProgressThumb.gameObject.SetActive(false);
			
			// The bag model is handed to Init before the handlers are bound to its events.
			Init(BagMgr.GetInstance().V_BagModel);
			
			BindModel(EM_BagEventType.EquipForgeState, OnEquipForgeState);
			BindModel(EM_BagEventType.EquipHuLingState, OnEquipHuLingState);
			BindModel(EM_BagEventType.EquipForgeStateRedDot, OnEquipRedDotState);
			
			// These requests are sent before the list is built, so the first build uses the bag
			// model's current data and later forge-state events update it.
			BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqForgeLoadDefineMessage();
            BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqHuLingMessage();

            //添加想要显示的装备
            InitEquipList(); 
            UpdateSelEquip();
            UpdateForgeMoney();

            // Sets red dots for the rows InitEquipList just created and for the HuLing button.
            OnEquipRedDotState();
		}
		
        /// <summary>
        /// 强化状态
        /// </summary>
        /// <param name="args"></param>
		void OnEquipForgeState(params object[] args)
		{
            //强化状态刷新
            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                // Each row refreshes from its own part's forge info, looked up by kind id.
                m_EquipItemList[i].F_RefreshState(BagMgr.GetInstance().V_BagModel.GetForgePartInfo(m_EquipItemList[i].V_iKindId));
            }
            UpdateForgeMoney();
            
            // List order is only re-sorted for the first three forge-state events; after that,
            // rows keep their order unless InitEquipList runs.
            if (m_iSortCount <= 2)
            {
                SortEquipList();
				m_iSortCount++;
            }
            
			OnEquipHuLingState();
			
			// Expects args[0] to parse as a bool "refreshed" flag and args[1] to parse as an int
			// part kind. With fewer than two args, selection and effects are skipped; values that
			// do not parse throw.
			if (args.Length > 1)
			{
				bool isRefreshed = bool.Parse(args[0].ToString());
				if (!isRefreshed) // 武器数据还没刷新好, 这就狂刷列表显示
				{
					// AddEquipItem reuses rows found by equipment id or kind, so rebuilding
					// updates existing rows. Red dots are reapplied because new rows may have been
					// added.
					InitEquipList();
					OnEquipRedDotState();
				}
				// Passing the flag lets a refreshed level-1 item animate as a rank-up and flag
				// newly unlocked special properties.
				UpdateSelEquip(isRefreshed);
				int iEquipID = int.Parse(args[1].ToString());
				// Effects play only when the event's kind matches the selected row. Level 1 plays
				// the rank effect, level 2 or more plays the level effect, and level 0 plays
				// neither.
				if (isRefreshed && m_SelEquipItem != null && iEquipID == m_SelEquipItem.V_iKindId)
				{
					if (m_SelEquipItem.V_CurrentLevel == 1 && m_RankUpEffect != null)
					{
						m_RankUpEffect.Play();	
					}
					else if (m_SelEquipItem.V_CurrentLevel > 1 && m_LevelUpEffect != null)
					{
						m_LevelUpEffect.Play();	
					}
				}
			}
		}
		
		/// <summary>
		/// 升级进度改变事件
		/// </summary>
		/// <param name="currentLvl"></param>
		/// <param name="remainedLvl"></param>
		public void F_OnLevelUpProgressChanged(int currentLvl, int remainedLvl, bool isRankUp)
		{
			// The fill is current / (current + remaining), clamped to 0..1. For example, level 3
			// with 7 remaining gives 3/10 = 0.3.
			int maxLvl = currentLvl + remainedLvl;
			float factor = currentLvl / (float)maxLvl;
			factor = factor < 0 ? 0 : (factor > 1 ? 1 : factor);
			// Stops every coroutine on this component, including a rank-up still in its 1.5 s
			// wait, so only the latest target animates.
			StopAllCoroutines();
			StartCoroutine(LevelUpProgressChangedAnimation(factor, isRankUp));
			
		}
		
		/// <summary>
		/// For a rank-up, it waits 1.5 s and then empties both bars so the fill grows from 0. It
		/// then lerps for about 0.2 s. Each frame lerps from the bar's current fill with a growing
		/// t, so most of the movement happens early. The loop ends once elapsed time passes 0.2 s.
		/// </summary>
		IEnumerator LevelUpProgressChangedAnimation(float fillAmount, bool isRankUp)
		{
			if (isRankUp)
			{
				yield return new WaitForSeconds(1.5f);
				m_LevelUpProgressBar.fillAmount = 0;
				m_LevelUpProgressBarFlash.fillAmount = 0;
			}
			float totalTime = 0.2f;
			float elapsedTime = 0;
			while (elapsedTime <= totalTime)
			{
				float factor = elapsedTime / totalTime;
				m_LevelUpProgressBar.fillAmount = Mathf.Lerp(m_LevelUpProgressBar.fillAmount, fillAmount, factor);
				m_LevelUpProgressBarFlash.fillAmount = Mathf.Lerp(m_LevelUpProgressBarFlash.fillAmount, fillAmount, factor);
				elapsedTime += Time.deltaTime;
				yield return null;
			}
		}
        
        /// <summary>
        /// 强化状态
        /// </summary>
        /// <param name="args"></param>
        void OnEquipHuLingState(params object[] args)
        {
			// Stays silent until F_HuLing has opened the window and stored it.
			if (m_HuLingWin != null)
			{
				m_HuLingWin.F_Refresh();
			}
        }

        void OnEquipRedDotState(params object[] args)
        {
            // The red-dot list holds part kind ids; an entry of -1 stands for the HuLing button
            // rather than a part.
            List<int> forgeRedDotList = BagMgr.GetInstance().V_BagModel.GetForgePartRedDot();
            foreach(EquipForgeItem item in m_EquipItemList)
            {
                item.F_RefreshRedDot(forgeRedDotList.Contains(item.V_iKindId));
            }

            if (forgeRedDotList.Contains(-1))
            {
                m_HuLingBtnRedDot.gameObject.SetActive(true);
            }
            else
            {
                m_HuLingBtnRedDot.gameObject.SetActive(false);
            }
        }
		
		/// <summary>
		/// 刷新强化币显示
		/// </summary>
        void UpdateForgeMoney()
        {
            // Forge money is read as a long and formatted through Util.F_CostToString before
            // display.
            long ptr = BagMgr.GetInstance().V_BagModel.GetForgeMoneyNum();
            m_ForgeMoney.text = MU.Common.Util.F_CostToString(ptr);
        }

        #region 装备列表
        /// <summary>
        /// 通过Id获取EquipItem
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        EquipForgeItem F_GetEquipItemById(long Id)
        {
            // Linear search that returns the first row with this equipment id, or null.
            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                if (m_EquipItemList[i].V_EquipId == Id)
                {
                    return m_EquipItemList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 通过部位Id获取EquipItem
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        EquipForgeItem F_GetEquipItemByKind(int Kind)
        {
            // Linear search that returns the first row of this part kind, or null.
            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                if (m_EquipItemList[i].V_iKindId == Kind)
                {
                    return m_EquipItemList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 排序
        /// </summary>
        void SortEquipList()
        {
            // 可强化或升阶 - 0，可开启 - 1, 无装备 - 2, 无开启 - 3
            int start = 0;
			// Each state gets its own numeric range: Forge counts from 0, CanOpen from 100,
			// NotWear from 1000, and NotOpen uses 10000 plus the open level. Example: kinds 1
			// Forge, 2 NotOpen at level 40, 3 Forge, 4 CanOpen are named 0, 10040, 1, 100 and end
			// up ordered 1, 3, 4, 2.
			int start1 = 100;
			int start2 = 1000;
			int start3 = 10000;
            // Sorting by kind first makes the counters inside each bucket follow kind order.
            m_EquipItemList.Sort(OnCustomSortKind);

            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                if (m_EquipItemList[i].V_iState == ForgePartState.Forge)
                {
                    // The key is written as a numeric name; OnCustomSortName parses
                    // gameObject.name with int.Parse, which throws on a name that is not a number.
                    m_EquipItemList[i].V_Name = "" + start;
					start++;
                }
                else if (m_EquipItemList[i].V_iState == ForgePartState.CanOpen)
                {
					m_EquipItemList[i].V_Name = "" + start1;
					start1++;
                }
                else if (m_EquipItemList[i].V_iState == ForgePartState.NotWear)
                {
					m_EquipItemList[i].V_Name = "" + start2;
					start2++;
                }
                else if (m_EquipItemList[i].V_iState == ForgePartState.NotOpen)
                {
					// NotOpen rows are ordered by unlock level. Rows with equal levels get equal
					// keys, and List.Sort is unstable, so their relative order is not fixed.
					m_EquipItemList[i].V_Name = "" + (start3 + m_EquipItemList[i].V_OpenLevel);
                }
            }

            m_EquipItemList.Sort(OnCustomSortName);

            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                // Rows are stacked 104 units apart downward in sorted order, so index 2 sits at y
                // = -208.
                m_EquipItemList[i].transform.localPosition = new Vector3(0, -104 * i, 0);
            }
        }

        /// <summary>
        /// Orders rows by ascending part kind id.
        /// </summary>
        int OnCustomSortKind(EquipForgeItem one, EquipForgeItem two)
        {
            // 种类从小到大
            if (one.V_iKindId < two.V_iKindId)
            {
                return -1;
            }
            else if (one.V_iKindId == two.V_iKindId)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Orders rows by their object names read as integers, which hold the keys SortEquipList
        /// wrote.
        /// </summary>
        int OnCustomSortName(EquipForgeItem one, EquipForgeItem two)
        {
            int oneId = int.Parse(one.gameObject.name);
            int twoId = int.Parse(two.gameObject.name);

            if (oneId < twoId)
            {
                return -1;
            }
            else if (oneId == twoId)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// 初始化装备列表
        /// </summary>
        void InitEquipList()
        {
            // Worn equipment is keyed by wear type. Part kind i is cast to EM_EquWearType, so kind
            // numbers and wear-type values have to coincide.
            Dictionary<EM_EquWearType, CEquipItem> dic = BattleMgr.GetInstance().V_UserModel.GetAllEquips();

            // Kinds run from 1 to the part count inclusive; kinds without forge info are skipped
            // and get no row.
            for (int i = 1; i <= BagMgr.GetInstance().V_BagModel.GetForgePartCount(); i++)
            {
                if (BagMgr.GetInstance().V_BagModel.GetForgePartInfo(i) == null)
                {
                    continue;
                }
                // A worn item is passed with bHave true; an empty part gets a row that carries
                // only its forge state.
                if (dic.ContainsKey( (EM_EquWearType)i))
                {
                    AddEquipItem(dic[ (EM_EquWearType)i], i, true);
                }
                else
                {
                    AddEquipItem(null, i, false);
                }                                
            }

            // Sorted after every build, whatever the sort count says.
            SortEquipList();
        }

        /// <summary>
        /// 添加装备
        /// </summary>
        /// <param name="item"></param>
        /// <param name="iKind"></param>
        /// <param name="bHave"></param>
        void AddEquipItem(CEquipItem item, int iKind, bool bHave)
        {
            // With no equipment, only the part kind identifies the row, so an existing row just
            // refreshes its state.
            if (item == null)
            {
                EquipForgeItem i = F_GetEquipItemByKind(iKind);
                if (i != null)
                {
                    i.F_RefreshState(BagMgr.GetInstance().V_BagModel.GetForgePartInfo(iKind));
                }
                else
                {
                    // A new row is created from the template under m_Grid and registered, which
                    // lets later refreshes, sorts and selections reach it.
                    GameObject obj = GameObject.Instantiate(m_EquipItem);
                    if (null != obj)
                    {
                        obj.SetActive(true);
                        obj.transform.parent = m_Grid.transform;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                        EquipForgeItem cItem = obj.GetComponent<EquipForgeItem>();
                        if (null != cItem)
                        {
                            cItem.F_RefreshState(BagMgr.GetInstance().V_BagModel.GetForgePartInfo(iKind));
                            cItem.F_SetEquipForgeView(this);
                            m_EquipItemList.Add(cItem);
                        }
                    }
                }
            }
            else
            {
                // Looks up the equipment id first and falls back to the part kind, so a part's row
                // is reused when a different item is worn there.
                EquipForgeItem retItem = F_GetEquipItemById(item.V_ID);                                
                if (retItem == null)
                {
                    retItem = F_GetEquipItemByKind(iKind);
                }
                if (retItem != null)
                {
                    retItem.F_RefreshState(BagMgr.GetInstance().V_BagModel.GetForgePartInfo(iKind));
                    retItem.F_RefreshItem(item, bHave);
                }
                else
                {
                    GameObject obj = GameObject.Instantiate(m_EquipItem);
                    if (null != obj)
                    {
                        obj.SetActive(true);
                        obj.transform.parent = m_Grid.transform;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                        EquipForgeItem cItem = obj.GetComponent<EquipForgeItem>();
                        if (null != cItem)
                        {
                            cItem.F_RefreshState(BagMgr.GetInstance().V_BagModel.GetForgePartInfo(iKind));
                            cItem.F_RefreshItem(item, bHave);
                            cItem.F_SetEquipForgeView(this);
                            m_EquipItemList.Add(cItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selects by equipment id and deselects every other row. If nothing matches,
        /// m_SelEquipItem keeps its old row and UpdateSelEquip selects it again.
        /// </summary>
        public void F_SetSelectItem(long Id)
        {
            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                if (m_EquipItemList[i].V_EquipId == Id)
                {
                    m_EquipItemList[i].F_SetSelect(true);
                    m_SelEquipItem = m_EquipItemList[i];
                }
                else
                {
                    m_EquipItemList[i].F_SetSelect(false);
                }
            }
            UpdateSelEquip();
        }

        /// <summary>
        /// Same as F_SetSelectItem, but matches on part kind instead of equipment id.
        /// </summary>
        public void F_SetSelectItemByPart(int PartId)
        {
            for (int i = 0; i < m_EquipItemList.Count; i++)
            {
                if (m_EquipItemList[i].V_iKindId == PartId)
                {
                    m_EquipItemList[i].F_SetSelect(true);
                    m_SelEquipItem = m_EquipItemList[i];
                }
                else
                {
                    m_EquipItemList[i].F_SetSelect(false);
                }
            }
            UpdateSelEquip();
        }
        #endregion

        /// <summary>
        /// Without a selection, it picks the first Forge row in list order, then the first NotWear
        /// row. A selection with an equipment item shows the detail area; otherwise everything is
        /// hidden and the no-equipment state is shown.
        /// </summary>
        public void UpdateSelEquip(bool isUpdateUnlock=false)
        {
            // 如果没有选择，则默认选择强化可用的装备
            if (m_SelEquipItem == null)
            {
                for (int i = 0; i < m_EquipItemList.Count; i++)
                {
                    if (m_EquipItemList[i].V_iState == ForgePartState.Forge)
                    {
                        m_SelEquipItem = m_EquipItemList[i];
                        break;
                    }
                }

                if (m_SelEquipItem == null)
                {
                    for (int i = 0; i < m_EquipItemList.Count; i++)
                    {
                        if (m_EquipItemList[i].V_iState == ForgePartState.NotWear)
                        {
                            m_SelEquipItem = m_EquipItemList[i];
                            break;
                        }
                    }
                }

            }
            if (m_SelEquipItem != null && m_SelEquipItem.V_Item!=null)
            {
				// 防止某些时机选择某件装备，但该装备列表中没有，而选中了下一件，导致该件没有被选中
                m_SelEquipItem.F_SetSelect(true);

                m_ForgeEquip.gameObject.SetActive(true);
                m_PropertyArea.gameObject.SetActive(true);
                m_PropertyGrid.gameObject.SetActive(true);
				m_LevelUpProgressBar.gameObject.SetActive(true);
				m_LevelUpProgressBarFlash.gameObject.SetActive(true);

				// The unlock path runs only for a refreshed item at level 1. It animates as a
				// rank-up and lets UpdateProperty flag new special properties.
				if(isUpdateUnlock && m_SelEquipItem.V_CurrentLevel == 1)
				{
					// Remaining levels are nextStage - 1. For example, level 1 with nextStage 5
					// gives 4 remaining and a fill of 1/5 = 0.2.
					F_OnLevelUpProgressChanged(m_SelEquipItem.V_CurrentLevel, m_SelEquipItem.V_ZhuLingTypeInfo.nextStage - 1, true);
					UpdateProperty(true);
				}
				else
				{
					F_OnLevelUpProgressChanged(m_SelEquipItem.V_CurrentLevel, m_SelEquipItem.V_ZhuLingTypeInfo.nextStage - 1, false);
					UpdateProperty(false);
				}

                
            }
            else
            {
                // This branch covers both having no row at all and having a row with no equipment
                // item.
                m_NeededGoldDescGO.SetActive(false);
                m_ForgeEquip.gameObject.SetActive(false);
                m_PropertyArea.gameObject.SetActive(false);
                m_PropertyGrid.gameObject.SetActive(false);
				m_LevelUpProgressBar.gameObject.SetActive(false);
				m_LevelUpProgressBarFlash.gameObject.SetActive(false);
				m_LevelUpProgressThumb.gameObject.SetActive(false);
                m_NoEquip.SetActive(true);
                m_ForgeBtn.SetActive(false);
                m_ForgeBtn_d.SetActive(true);
            }
        }

        /// <summary>
        /// 刷新装备属性显示
        /// </summary>
		void UpdateProperty(bool isUpdateUnlock=false)
        {
            // Fills the detail labels from m_SelEquipItem. It is called from UpdateSelEquip after
            // the progress animation has started and may restart that animation.
            if (m_SelEquipItem != null)
            {
                m_NoEquip.SetActive(false);
                m_ForgeEquip.F_RefreshAll(m_SelEquipItem.V_Item);
                m_ForgeBtn.SetActive(true);
                m_ForgeBtn_d.SetActive(false);

                m_NeededGoldDescGO.SetActive(true);
				// This is the same cost F_ForgeEquip compares with the player's forge money.
				m_NeededGold.text = m_SelEquipItem.V_OpenNeedMoney.ToString();
				
				m_ForgeCurrentLvl.text = m_SelEquipItem.V_CurrentLevel.ToString();
                // Attributes are stored in hundredths of a percent: 1234 becomes 12.34 and is
                // shown as "12.3%".
                m_ForgeCurrentAttr.text = string.Format("{0:#0.0}%", m_SelEquipItem.V_CurrentAttr / 100.0f);

                // Rank 0 at level 0 is displayed as rank one.
                if(m_SelEquipItem.V_CurrentRank == 0 && m_SelEquipItem.V_CurrentLevel == 0)
                {
					m_ForgeCurrentRankLvl1.text = string.Format(Localization.Get("design_forge_12"), Util.ChangeNumToChinesNum(1), 0);
                }
                else
                {
					m_ForgeCurrentRankLvl1.text = string.Format(Localization.Get("design_forge_12"), Util.ChangeNumToChinesNum(m_SelEquipItem.V_CurrentRank));
                }

				m_ForgeCurrentRankLvl2.text = string.Format(Localization.Get("design_forge_21"), m_SelEquipItem.V_CurrentLevel);
                
				// A nextStage of 1 means no levels remain in this stage, since the other branch
				// shows nextStage - 1 as the count left. The tip then shows either a dungeon
				// condition or the rank prompt, and the next-level labels are hidden.
				if (m_SelEquipItem.V_ZhuLingTypeInfo.nextStage == 1)
                {
					int confidid = DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeNextCondition(m_SelEquipItem.V_CurrentRank,
                                                                                   m_SelEquipItem.V_CurrentLevel,
                                                                                   m_SelEquipItem.V_iKindId);

					// The dungeon tip appears only while the player's highest mission id is below
					// the required one. If that config is missing, the tip keeps its previous
					// text.
					if (BagMgr.GetInstance().V_BagModel.GetForgeMaxMissionId() < confidid)
                    {
						CMiracleislandBase config = DBMgr.GetInstance().V_DungeonConfigDB.F_GetMiracleConfigByKey(confidid);
						if (config != null)
                        {
							m_ForgeTip.text = string.Format(Localization.Get("design_forge_23"), config.q_typename, config.q_typeid);
                        }
                    }
                    else
                    {
                        m_ForgeTip.text = string.Format(Localization.Get("design_forge_27"), m_SelEquipItem.V_ZhuLingTypeInfo.nextStage);
                    }

                    if (m_ForgeNextLvl.gameObject.activeSelf)
                    {
                        m_ForgeNextLvl.gameObject.SetActive(false);
                    }

                    if (m_ForgeNextAttr.gameObject.activeSelf)
                    {
                        m_ForgeNextAttr.gameObject.SetActive(false);
                    }

					m_ForgeBtnLabel.text = Localization.Get("design_forge_button1");
                }
				else
                {
                    // For example, nextStage 4 shows 3 levels remaining.
                    m_ForgeTip.text = string.Format(Localization.Get("design_forge_11"), m_SelEquipItem.V_ZhuLingTypeInfo.nextStage - 1);
					
					if(m_ForgeNextLvl.gameObject.activeSelf == false)
                        m_ForgeNextLvl.gameObject.SetActive(true);
					m_ForgeNextLvl.text = (m_SelEquipItem.V_CurrentLevel + 1).ToString();

					if(m_ForgeNextAttr.gameObject.activeSelf == false)
                        m_ForgeNextAttr.gameObject.SetActive(true);
					m_ForgeNextAttr.text = string.Format("{0:#0.0}%", m_SelEquipItem.V_NextAttr / 100.0f);

					m_ForgeBtnLabel.text = Localization.Get("design_forge_button2");
				}

				/// 满阶满级提示处理 ///
                // 获取最大阶级
				int maxRank = DBMgr.GetInstance().V_ItemConfigDB.F_GetForgePartMaxRank(m_SelEquipItem.V_ZhuLingTypeInfo.equipType);
                // 获取最大等级
				int maxLevel = DBMgr.GetInstance().V_ItemConfigDB.F_GetForgePartMaxLvl(m_SelEquipItem.V_ZhuLingTypeInfo.equipType);
                // At max rank and max level, the tip, padding, hidden labels and hidden thumb
                // replace what was set above. At max rank below max level, the bar restarts with
                // the remaining levels counted up to maxLevel.
                if (m_SelEquipItem.V_ZhuLingTypeInfo.stage == maxRank)
				{
					if (m_SelEquipItem.V_ZhuLingTypeInfo.currLv == maxLevel)
					{
						m_ForgeTip.text = Localization.Get("design_forge_24");
						
						// Both labels were rewritten earlier in this call, so the padding does not
						// build up across refreshes.
						m_ForgeCurrentLvl.text = "    " + m_ForgeCurrentLvl.text;
						m_ForgeCurrentAttr.text = "   " + m_ForgeCurrentAttr.text;
						m_ForgeNextLvl.gameObject.SetActive(false);
						m_ForgeNextAttr.gameObject.SetActive(false);
						m_LevelUpProgressThumb.gameObject.SetActive(false);
					}
					else
					{
						m_ForgeTip.text = string.Format(Localization.Get("design_forge_26"), maxLevel - m_SelEquipItem.V_ZhuLingTypeInfo.currLv);
						F_OnLevelUpProgressChanged(m_SelEquipItem.V_CurrentLevel, (maxLevel - m_SelEquipItem.V_ZhuLingTypeInfo.currLv), isUpdateUnlock);
					}
				}

				// 刷新额外属性
				List<SpZhuLingOpen> spZhuLingOpen = m_SelEquipItem.V_SpecialForgeAttr;
				// Ends as the highest id among special properties whose missionId is 0 or less and
				// whose rank condition the current rank meets; it stays -1 when none qualifies.
				int maxSpecialRank = -1;
				for (int i=0; i<spZhuLingOpen.Count; i++)
				{
					if (spZhuLingOpen[i].missionId <= 0 && DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeSpecialAttrConditionById(spZhuLingOpen[i].id) <= m_SelEquipItem.V_CurrentRank)
					{
						if (maxSpecialRank < spZhuLingOpen[i].id)
						{
							maxSpecialRank = spZhuLingOpen[i].id;
						}
					}
				}
                
				// Slot i shows property i; unused slots are hidden. Only the highest unlocked id
				// can be flagged, and only when it exceeds the id recorded for this kind. For
				// example, with a record of 2 and a new max of 3, it is flagged and the record
				// becomes 3, so the next refresh is not flagged.
				for (int i=0; i<m_ForgeSepcialProperty.Count; i++)
				{
					if (i < spZhuLingOpen.Count)
					{
						bool isNewUnlock = false;
						if (maxSpecialRank == spZhuLingOpen[i].id && isUpdateUnlock)
						{
							if ((m_SpecialPropUnlockRecord.ContainsKey(m_SelEquipItem.V_iKindId) && m_SpecialPropUnlockRecord[m_SelEquipItem.V_iKindId] < spZhuLingOpen[i].id)
							    || !m_SpecialPropUnlockRecord.ContainsKey(m_SelEquipItem.V_iKindId))
							{
								isNewUnlock = true;
								m_SpecialPropUnlockRecord[m_SelEquipItem.V_iKindId] = spZhuLingOpen[i].id;
							}
						}
						m_ForgeSepcialProperty[i].F_RefreshItem(spZhuLingOpen[i].id, m_SelEquipItem.V_CurrentRank, spZhuLingOpen[i].missionId, isNewUnlock);
						m_ForgeSepcialProperty[i].F_SetVisible(true);
					}
					else
					{
						m_ForgeSepcialProperty[i].F_SetVisible(false);
					}
				}
            }
        }
        #region 按钮事件
        /// <summary>
        /// 打开魂灵界面
        /// </summary>
        public void F_HuLing()
        {
			// The callback keeps the window so later HuLing-state events can refresh it, and it
			// refreshes the window once right away.
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinHuLing, true, (view) =>
			{
				WinHuLingPreview hulingWin = view as WinHuLingPreview;
				if(hulingWin != null)
				{
					m_HuLingWin = hulingWin;
					hulingWin.F_Refresh();
				}
			}, true);
        }

        /// <summary>
        /// 装备强化
        /// </summary>
        public void F_ForgeEquip()
        {
            if (m_SelEquipItem != null)
            {
                // The item id used for the shortage tip is fixed here.
                int needItemId = 700011;
				long needMoney = m_SelEquipItem.V_OpenNeedMoney;
				// When forge money is below the cost, a tip with ways to get that item is shown
				// and no request is sent. A cost of 0 or less always sends the request.
				if (needItemId > 0 && needMoney > 0 && BagMgr.GetInstance().V_BagModel.GetForgeMoneyNum() < needMoney)
				{
					CItem itemCfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(needItemId, 0);
					if (itemCfg != null)
					{
						CPackItem needItem = new CPackItem(itemCfg);
						if (needItem != null)
						{
							UtilTip.F_ShowTip(needItem, EM_ItemTipType.WaysForAchieving);
						}
					}
					return;
				}

                // The request is identified by the selected row's part kind, not by its equipment
                // id.
                BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqForgeEquip(m_SelEquipItem.V_iKindId);
            }
        }

		/// <summary>
		/// 打开规则说明窗口
		/// </summary>
		public void F_OpenTips()
		{
			// Opens the rule-explanation window.
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinEquipForgeTip, true);
		}
        #endregion
    }
}
