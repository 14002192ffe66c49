/*
 * Shows the player's resolvable fashion items in a scroll list of at most 48 slots, lets them
 * toggle which ones to resolve, and displays the summed resolve experience of the selection. Start
 * builds three lists matched by position: the items, their fashion attribute rows, and the unit
 * components handed over by the scroll list's load callback. Changing the selection recomputes the
 * total, the resolve action sends the selected item IDs in one request, and an item-changed event
 * closes the window.
 */
using System.Collections.Generic;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.Base;
using Core.Panel;
using UnityEngine;

namespace MU.UI.RoleInfo
{
    public class FashionResolve : BaseWindow
    {
        private const int SLOT_MAX_COUNT = 48;
        [SerializeField]
        private ScrollItemList m_scrollList;
        [SerializeField]
        private UILabel m_resolveExp;
        [SerializeField]
        private UIGrid m_bgGrid;
        [SerializeField]
        private GameObject m_bgPrefab;
        /// <summary>
        /// Entry i here belongs to _fashionItemBases[i] and _fashionResolveUnits[i]; the experience
        /// sums and the ID collection rely on that alignment.
        /// </summary>
        private List<CFashionAttribute> _fashionAttributes = new List<CFashionAttribute>();
        private List<CItemBase> _fashionItemBases;
        private readonly List<FashionResolveUnit> _fashionResolveUnits = new List<FashionResolveUnit>();
        
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.FashionResolve;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
            m_resolveExp.text = string.Empty;
            // 获取可分解时装
            _fashionItemBases = FashionMgr.GetInstance().Model.GetCanResolveItems();
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnItemChangedHandle);
            m_scrollList.F_Init();
            m_scrollList.F_SetItemLoadCallBack(InitItem);
            // Caps the slot count, so 60 resolvable items give 48 slots and the rest are not
            // listed, while zero items give no slots.
            var tmp = Mathf.Clamp(_fashionItemBases.Count, 0, SLOT_MAX_COUNT);
            for (var i = 0; i < tmp; i++)
            {
                m_scrollList.F_AddItem(true);
                _fashionAttributes.Add(DBMgr.GetInstance().V_FashionAttributeDB.GetFashionAttributeByItemModel(_fashionItemBases[i].V_Cfg.q_id));
            }
            m_scrollList.F_UpdateItemList();
            InitExp();
            InitBg();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _fashionAttributes?.Clear();
            _fashionAttributes = null;
            // Uses the same event key string as Start so that the handler registered there is the
            // one removed.
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnItemChangedHandle);
        }

        private void InitItem(GameObject go, int idx)
        {
            var fashionUnit = go.GetComponent<FashionResolveUnit>();
            // Every unit starts selected, so the first total counts every loaded unit.
            fashionUnit.Selected = true;
            fashionUnit.Refresh(_fashionAttributes[idx].q_need_item);
            // Appended in callback order rather than stored at idx, so units line up with the
            // attribute list only when they load in index order.
            _fashionResolveUnits.Add(fashionUnit);
        }
        
        private void InitExp()
        {
            var exp = 0;
            for (var i = 0; i < _fashionResolveUnits.Count; i++)
            {
                exp += _fashionAttributes[i].q_resolve_exp;
            }
            m_resolveExp.text = exp.ToString();
        }

        private void InitBg()
        {
            // Adds all 48 background cells whatever the item count, so slots without an item still
            // show a background.
            for (var i = 0; i < SLOT_MAX_COUNT; i++)
            {
                NGUITools.AddChild(m_bgGrid.gameObject, m_bgPrefab);
            }
            m_bgGrid.Reposition();
        }
        
        public void OnItemSelectChange()
        {
            var exp = 0;
            for (var i = 0; i < _fashionResolveUnits.Count; i++)
            {
                if (_fashionResolveUnits[i].Selected)
                {
                    // For example, two selected units worth 10 and 5 give "15".
                    exp += _fashionAttributes[i].q_resolve_exp;
                }
            }
            m_resolveExp.text = exp.ToString();
        }
        
        public void OnResolveHnalde()
        {
            var itemIds = new List<long>();
            for (var i = 0; i < _fashionResolveUnits.Count; i++)
            {
                if (_fashionResolveUnits[i].Selected)
                {
                    itemIds.Add(_fashionItemBases[i].V_ID);
                }
            }
            // With nothing selected, a tip is shown and no request is sent.
            if (itemIds.Count == 0)
            {
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("script_FashionResolve_desc0") }, false, true);
                return;
            }
            FashionMgr.GetInstance().Logic.ReqSwallowFashion(itemIds);
        }

        private void OnItemChangedHandle(params object[] objects)
        {
            // Any item change refreshes the red point and closes the window instead of rebuilding
            // the list.
            FashionMgr.GetInstance().UpdateRedPoint();
            OnClickCloseBtn();
        }
    }
}
