/*
 * Shows the rune exchange list and the player's fragment count. Start first loads every exchange
 * config and fills the scroll list, with one slot per config. Each row's view is filled through
 * the OnInitItem callback and stored by its config id. After that, the panel is given the rune
 * manager's model, subscribes to fragment-count changes and refreshes the label once, so the count
 * shows before any change event arrives.
 */
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using MU.UI.rune;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// 符文兑换面板
    /// </summary>
    public class PanelRuneExchange : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        ScrollItemList m_ScrollItemList;//兑换列表
        [SerializeField]
        UILabel m_FragmentNumLabel;
        Dictionary<int, ExchangeItemView> m_ItemDict = new Dictionary<int, ExchangeItemView>();

        List<CRuneExchange> m_AllItemModels = new List<CRuneExchange>();

        void Start()
        {
            InitRuneItems();

            Init(RuneMgr.GetInstance().V_Model);

            //初始化碎片数量监听
            BindModel(EM_RuneEventType.RuneFragmentNumChange, OnRefreshFragmentNum);

            OnRefreshFragmentNum();
        }
        /// <summary>
        /// 初始化兑换列表
        /// </summary>
        void InitRuneItems()
        {
            m_AllItemModels = DBMgr.GetInstance().V_RuneConfigDB.F_GetAllRuneExchangeList();
            // With no exchange configs, the scroll list gets no callback and no slots.
            if (m_AllItemModels.Count < 1)
            {
                return;
            }
            // The callback is registered before the slots are reset, so every row that loads
            // afterwards passes through OnInitItem.
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);

            for (int i=0;i<m_AllItemModels.Count;i++)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }
            m_ScrollItemList.F_UpdateItemList();       
        }
        /// <summary>
        /// 初始化兑换条
        /// </summary>
        /// <param name="go">实例化出来的item</param>
        /// <param name="idx">item位置</param>
        void OnInitItem(GameObject go, int idx)
        {
            // Slot indices beyond the config list are ignored.
            if(idx<m_AllItemModels.Count)
            {
                //item组件
                ExchangeItemView runeItem = go.GetComponent<ExchangeItemView>();
                if(null!=runeItem)
                {
                    int id = m_AllItemModels[idx].q_id;
                    runeItem.F_Refresh(id);

                    // With a duplicate id, the first view stays in the dictionary and an error is
                    // logged, but the row is still refreshed.
                    if(!m_ItemDict.ContainsKey(id))
                    {
                        m_ItemDict.Add(id, runeItem);
                    }
                    else
                    {
                        Debuger.LogError("存在相同的键值!");
                    }
                }
            }
        }
        void OnRefreshFragmentNum(params object[] args)
        {
            // The event arguments are ignored, and the count is read straight from the model.
            m_FragmentNumLabel.text = RuneMgr.GetInstance().V_Model.V_FragmentNum.ToString();
        }
    }
}
