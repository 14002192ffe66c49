/*
 * Lists swallowable bag items and lets the player send a chosen set of them as an experience-up
 * request. The list holds bag items of type 44, plus equipment that has at least one excellence
 * attribute, no strengthening and no gems. Each item has one view, kept in m_EquipItemDict under
 * its bag id. The quality and step filters come from buttons whose GameObject names are parsed as
 * integers, and RefreshSelectEquipList uses them to mark matching views as selected. The ids that
 * are sent live in m_SelectItemList, which changes only through F_AddSelect, F_RemoveSelect and
 * ClearAllSelect. The value 100 on either filter puts both into a clear mode where nothing is
 * pre-selected, and F_SetIsFull locks the window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using MU.Scence;
using MU.Scence.Battle;
using MU.Data;
using MU.Data.Config;
using MU.Property;
using MU.Manager;
using MU.Define;
using MU.Tool;
using MU.Common;
using MU.Bag;
using Core.Panel;
using Core;
using MU.Scence.Battle.EntityView;

namespace MU.UI.eudemon
{
    /**
     * 仙器凝炼界面
     */
    public class EudemonEquipSwallowWin : BaseMonoBehaviour
    {
        /// <summary>
        /// Used on Start, in F_ClearInfo, and when the step filter leaves clear mode.
        /// </summary>
        private const int DEFAULT_QUALITY = 3;           // 默认品质
        private const int DEFAULT_STEPLV = 0;
        /// <summary>
        /// While quality or step holds this value, RefreshSelectEquipList only clears the
        /// selection. The two button handlers set both filters to it together.
        /// </summary>
        private const int CLEAR_IDX = 100;


        [SerializeField]
        private UIScrollView        m_ScrollView;
        [SerializeField]
        private UIGrid              m_Grid;
        [SerializeField]
        private GameObject          m_EquipItemPrefab;

        [SerializeField]
        private UIButton            m_SwallowBtn;
        [SerializeField]
        private UISprite            m_SwallowBtnBg;

        [SerializeField]
        private GameObject          m_QualityListObj;
        [SerializeField]
        private UIToggle            m_QualityTog;
        [SerializeField]
        private UILabel             m_QualityLabel;             // 品质筛选
        [SerializeField]
        private List<UIButton>      m_QualityBtnList = new List<UIButton>();

        [SerializeField]
        private GameObject          m_StepListObj;
        [SerializeField]
        private UIToggle            m_StepTog;
        [SerializeField]
        private UILabel             m_StepLabel;                // 阶级筛选
        [SerializeField]
        private List<UIButton>      m_StepBtnList = new List<UIButton>();

        [SerializeField]
        private GameObject          m_FullLvMark;               // 当前仙器已满级提示
        [SerializeField]
        private GameObject          m_NoneMark;                 // 没有可吞噬物品提示



        private int                 m_CurQuality    = DEFAULT_QUALITY;
        private int                 m_CurStep       = DEFAULT_STEPLV;

        /// <summary>
        /// Keyed by bag item id. Dictionary.Add throws on a duplicate key, so every caller checks
        /// ContainsKey before creating a view.
        /// </summary>
        private Dictionary<long, EudemonEquipItemView> m_EquipItemDict = new Dictionary<long, EudemonEquipItemView>();

        /// <summary>
        /// Ids in the order they were added, with no duplicates, because F_AddSelect checks first.
        /// </summary>
        private List<long>          m_SelectItemList    = new List<long>();                 // 选中道具列表(可能是装备也可能是道具)

        /// <summary>
        /// Time.time of the last request actually sent, used by the two-second throttle.
        /// </summary>
        private float               m_LastClickTime = 0;

        /// <summary>
        /// Set only by F_SetIsFull. While true, both filter handlers ignore clicks.
        /// </summary>
        private bool                m_IsFull        = false;


        /// <summary>
        /// Every filter button shares one handler per filter, and that handler reads
        /// UIButton.current to find which button was clicked. After that the filters are reset, the
        /// list is built, and the global EudemonExp value is set to "0".
        /// </summary>
        void Start()
        {
            for (int i = 0; i < m_QualityBtnList.Count; i++)
            {
                EventDelegate.Add(m_QualityBtnList[i].onClick, OnQualityBtnClick);
            }

            for (int i = 0; i < m_StepBtnList.Count; i++)
            {
                EventDelegate.Add(m_StepBtnList[i].onClick, OnStepBtnClick);
            }

            F_ClearInfo();
            F_RefreshAllEquip();
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.EudemonExp, "0");
        }

        // 重置为默认状态
        public void F_ClearInfo()
        {
            m_CurQuality = DEFAULT_QUALITY;
            m_CurStep = DEFAULT_STEPLV;

            m_QualityTog.value = false;
            m_StepTog.value = false;

            ClearAllSelect();
        }

        /// <summary>
        /// Each new view sits under the grid with unit scale and zero position. The grid lays the
        /// views out when F_RefreshAllEquip calls Reposition.
        /// </summary>
        private void CreateEquipItemView(CItemBase item)
        {
            GameObject obj = Instantiate(m_EquipItemPrefab);
            if (obj != null)
            {
                obj.SetActive(true);
                obj.transform.parent = m_Grid.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;

                EudemonEquipItemView equip = obj.GetComponent<EudemonEquipItemView>();
                if (null != equip)
                {
                    // Each view's parent is the WinEudemonSwallow found above this window in the
                    // hierarchy.
                    equip.F_SetParent(GetComponentInParent<WinEudemonSwallow>());
                    equip.F_RefreshAll(item);
                    m_EquipItemDict.Add(item.V_ID, equip);
                }
            }
        }

        /// <summary>
        /// Returns true only when the item has at least one excellence attribute, a strengthen
        /// level of 0 and an empty gem list. For example, an item with two excellence attributes
        /// and strengthen level 1 returns false.
        /// </summary>
        private bool CheckCanSwallow(CEquipItem item)
        {
            // 有极品属性
            int cnt = UtilItem.F_GetExcellenceKeyList(item.V_GoodAttributes).Count;
            if (cnt < 1)
            {
                return false;
            }

            // 强化过的装备不能吞噬
            if (item.V_StrengLv > 0)
            {
                return false;
            }

            // 镶嵌过的装备不能吞噬
            if (item.V_GemInfo.Count > 0)
            {
                return false;
            }

            return true;
        }

        // 刷新所有装备列表
        public void F_RefreshAllEquip()
        {
            // Clears the selection first. Stale ids are removed and views are added, then the
            // filter pre-selection is applied again at the end.
            ClearAllSelect();

            // 先删除不存在的物品
            List<long>  keyList = new List<long>();
            foreach (long key in m_EquipItemDict.Keys)
            {
                CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(key);
                if (null == item)
                {
                    keyList.Add(key);
                }
            }
            // Ids are collected first because removing entries while enumerating Keys throws.
            for (int i = 0; i < keyList.Count; ++i)
            {
                long  id = keyList[i];
                // DestroyImmediate takes the child off the grid in this frame, so the Reposition
                // call below no longer counts it.
                DestroyImmediate(m_EquipItemDict[id].gameObject);
                m_EquipItemDict.Remove(id);
            }


            // 添加
            Dictionary<int, CItemBase> allPack = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
            foreach (CItemBase item in allPack.Values)
            {
                // Type-44 items get a view without passing CheckCanSwallow.
                if (44 == item.V_Cfg.q_type && !m_EquipItemDict.ContainsKey(item.V_ID))
                {
                    CreateEquipItemView(item);
                }
            }

            Dictionary<long, CEquipItem> equipPack = BagMgr.GetInstance().V_BagModel.F_GetPackEquipItems();
            foreach (CEquipItem equip in equipPack.Values)
            {
                if (CheckCanSwallow(equip) && !m_EquipItemDict.ContainsKey(equip.V_ID))
                {
                    CreateEquipItemView(equip);
                }
            }

            if (m_EquipItemDict.Count > 0)
            {
                m_NoneMark.SetActive(false);
            }
            else
            {
                m_NoneMark.SetActive(true);
            }

            m_Grid.Reposition();
            m_ScrollView.ResetPosition();

            // Marks the views that match the current filters on the rebuilt list.
            RefreshSelectEquipList();
        }

        // 删除所有选中标记
        private void ClearAllSelect()
        {
            // Ids that no longer have a view are dropped without any call.
            for (int i = 0; i < m_SelectItemList.Count; ++i)
            {
                long  id = m_SelectItemList[i];
                if (m_EquipItemDict.ContainsKey(id))
                {
                    m_EquipItemDict[id].F_SetSelectEx(false);
                }
            }

            m_SelectItemList.Clear();
        }

        // 刷新选中物品列表
        private void RefreshSelectEquipList()
        {
            ClearAllSelect();

            // The label keys are built from the current values; for example, quality 3 gives
            // "eudemon_SelQuality_3".
            m_QualityLabel.text = Localization.Get(string.Format("eudemon_SelQuality_{0}", m_CurQuality));
            m_StepLabel.text    = Localization.Get(string.Format("eudemon_Step_{0}", m_CurStep));

            if (CLEAR_IDX == m_CurQuality || CLEAR_IDX == m_CurStep)
            {
                return;
            }


            // The keys are copied so that entries can be removed inside the loop.
            foreach (long key in new List<long>(m_EquipItemDict.Keys))
            {
                CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(key);
                if (null == item)
                {
                    // Destroy is deferred to the end of the frame, and the grid is not
                    // repositioned here.
                    Destroy(m_EquipItemDict[key].gameObject);
                    m_EquipItemDict.Remove(key);
                    continue;
                }

                // Only items whose runtime type is exactly CEquipItem go through the filters.
                // Every other item, including a subclass of CEquipItem, is selected.
                if (item.GetType() == typeof(CEquipItem))
                {
                    CEquipItem equip = item as CEquipItem;

                    if (equip.V_StrengLv > 0)               // 已强化
                    {
                        continue;
                    }

                    // 鉴定过的装备不选中
                    if (equip.V_IsWashed)
                    {
                        continue;
                    }

                    int  curDumpCount = UtilItem.F_GetExcellenceKeyList(equip.V_GoodAttributes).Count;
                    if (curDumpCount < 1)                   // 无极品属性
                    {
                        continue;
                    }

                    // 品质高于选中品质的直接忽略
                    if (m_CurQuality != 0 && (m_CurQuality < equip.V_Cfg.q_quality_lv || curDumpCount > m_CurQuality - 2))
                    {
                        continue;
                    }

                    // 阶级高于选中阶级直接忽略
                    if (m_CurStep != 0 && m_CurStep < equip.V_Cfg.q_equip_steplv)
                    {
                        continue;
                    }


                    m_EquipItemDict[key].F_SetSelect(true);
                }
                else
                {
                    m_EquipItemDict[key].F_SetSelect(true);
                }
            }
        }

        /// <summary>
        /// The button component is disabled and the background tinted black; enabling restores
        /// white.
        /// </summary>
        private void EnableSwallowBtn(bool isEable)
        {
            if (isEable)
            {
                m_SwallowBtnBg.color = Color.white;
                m_SwallowBtn.enabled = true;
            }
            else
            {
                m_SwallowBtn.enabled = false;
                m_SwallowBtnBg.color = Color.black;
            }
        }

        // 窗体开关
        public void F_SetShow(bool show)
        {
            gameObject.SetActive(show);
        }

        public void F_AddSelect(long id)
        {
            if (!m_SelectItemList.Contains(id))
            {
                m_SelectItemList.Add(id);
            }
        }

        public void F_RemoveSelect(long id)
        {
            if (m_SelectItemList.Contains(id))
            {
                m_SelectItemList.Remove(id);
            }
        }

        /// <summary>
        /// Passing false only re-enables the button; the scroll view and the full mark are left as
        /// they were.
        /// </summary>
        public void F_SetIsFull(bool isFull)
        {
            m_IsFull = isFull;

            EnableSwallowBtn(!isFull);

            if (isFull)
            {
                m_ScrollView.gameObject.SetActive(false);
                m_FullLvMark.SetActive(true);
            }
        }



#region OnUI Method
        private void OnQualityBtnClick()
        {
            // The dropdown is closed before the checks, so a blocked click still closes it.
            m_QualityTog.value = false;

            if (m_IsFull)
            {
                return;
            }

            if (null == UIButton.current)
            {
                return;
            }

            // The button's GameObject name must be an integer, or int.Parse throws.
            int  lv = int.Parse(UIButton.current.gameObject.name);

            if (m_CurQuality != lv)
            {
                m_CurQuality = lv;

                // Choosing 100 turns the step to 100 as well. Choosing any other value while the
                // step is 100 resets the step to 0, which turns the step filter off.
                if (CLEAR_IDX == m_CurQuality)
                {
                    m_CurStep = CLEAR_IDX;
                }
                else if (CLEAR_IDX == m_CurStep)
                {
                    m_CurStep = 0;
                }
                RefreshSelectEquipList();
            }
        }
        
        private void OnStepBtnClick()
        {
            m_StepTog.value = false;

            if (m_IsFull)
            {
                return;
            }

            if (null == UIButton.current)
            {
                return;
            }

            int  lv = int.Parse(UIButton.current.gameObject.name);

            if (m_CurStep != lv)
            {
                m_CurStep = lv;

                // Mirrors the quality handler, except that leaving clear mode restores quality to
                // DEFAULT_QUALITY, not 0.
                if (CLEAR_IDX == m_CurStep)
                {
                    m_CurQuality = CLEAR_IDX;
                }
                else if (CLEAR_IDX == m_CurQuality)
                {
                    m_CurQuality = DEFAULT_QUALITY;
                }
                
                RefreshSelectEquipList();
            }
        }

        public void OnQualityTog(bool val)
        {
            m_QualityListObj.SetActive(val);
        }

        public void OnStepTog(bool val)
        {
            m_StepListObj.SetActive(val);
        }

        public void OnStartSwallowBtnClick()
        {
            // An empty selection shows a system-message tip and sends nothing.
            if (m_SelectItemList.Count <= 0)
            {
                CSystemmessage cSysMsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(126009);
                if (null != cSysMsg)
                {
                    object[] args = new object[1];
                    args[0] = cSysMsg.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args);
                }

                return;
            }

            // 不能频繁点击
            if (Time.time - m_LastClickTime < 2)
            {
                return;
            }


            BattleMgr.GetInstance().V_EudemonNetLogic.F_ReqUpEudemonExp(m_SelectItemList);
            m_LastClickTime = Time.time;
        }
#endregion
    }
}
