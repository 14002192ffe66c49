/*
 * A selectable leaf node for one compose recipe. It shows the recipe's item name and swaps between
 * active and inactive visuals on selection. It also tracks which bag items the recipe consumes.
 * F_SetCompoundID fills in the name, and F_AddItemCallback parses the recipe config into
 * m_CastItems. F_IsCastItemEnough and RefreshCastItems then compare that map with bag counts.
 * Selection is passed up to the parent node. A press reports the id to the owning sub-window or,
 * if there is none, to SelectCallBack.
 */
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Bag;
using MU.Data.Config;
using MU.Manager;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Compound
{
    public class ComoundNodeChild : View
    {
        CompoundSubWinBase m_Parent;

        [SerializeField]
        UILabel m_ActiveNameLabel;
        [SerializeField]
        UILabel m_DicactiveNameLabel;

        [SerializeField]
        GameObject m_CanCompoudMark;

        [SerializeField]
        List<GameObject> m_ActiveObjs;
        [SerializeField]
        List<GameObject> m_DisactiveObjs;
        CompoundNodeParent m_ParentNode;
        /// <summary>
        /// The value -1 means no recipe; OnBtnDown and F_AddItemCallback only act on positive ids.
        /// </summary>
        protected int m_CompoundID = -1;
        bool m_IsSelect;
        public System.Action<int, bool> SelectCallBack;
        /// <summary>
        /// Maps each consumed item id to the count the recipe requires.
        /// </summary>
        Dictionary<int, int> m_CastItems = new Dictionary<int, int>();

        protected virtual void SetName(string txt)
        {
            m_ActiveNameLabel.text = txt;
            m_DicactiveNameLabel.text = txt;
        }

        /// <summary>
        /// The changed item's id is read from the third argument, and the check runs again only
        /// when the recipe consumes that item.
        /// </summary>
        void OnBagItemChange(params object[] args)
        {
            if (args.Length > 2)
            {
                int itemID = (int)args[2];
                if (m_CastItems.ContainsKey(itemID))
                {
                    RefreshCastItems();
                }
            }
        }

        void ShowTipMark(bool show) {
            if (m_CanCompoudMark != null)
            {
                m_CanCompoudMark.SetActive(show);
            }
        }

        /// <summary>
        /// The mark is shown only if every consumed item meets its required count. For example, if
        /// the recipe needs {101:3} and the bag holds 2, the mark is hidden. When the map is empty,
        /// the mark is left as it is.
        /// </summary>
        void RefreshCastItems()
        {
            if (m_CastItems.Count>0)
            {
                foreach (int id in m_CastItems.Keys)
                {
                    int count = BagMgr.GetInstance().V_BagModel.F_GetItemCount(id);
                    if (count < m_CastItems[id])
                    {
                        ShowTipMark(false);
                        return;
                    }
                }
                ShowTipMark(true);
            }
        }

        public bool F_IsShow() {
            return gameObject.activeSelf;
        }

        public void F_SetShow(bool show) {
            gameObject.SetActive(show);
        }

        public bool F_IsCastItem(int id)
        {
            return m_CastItems.ContainsKey(id);
        }

        public bool F_IsCastItemEnough()
        {
            // Unlike RefreshCastItems, an empty map counts as enough and returns true.
            if (m_CastItems.Count > 0)
            {
                foreach (int id in m_CastItems.Keys)
                {
                    int count = BagMgr.GetInstance().V_BagModel.F_GetItemCount(id);
                    if (count < m_CastItems[id])
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public void F_AddItemCallback() {
            // Clearing first keeps entries from a previous recipe from lingering. The use_item
            // text holds ';'-separated "id,count" pairs, so "101,3;102,1" gives {101:3, 102:1}.
            // Pairs without a comma are logged and skipped, and non-numeric parts make int.Parse
            // throw.
            m_CastItems.Clear();
            if (m_CompoundID>0)
            {
                CEquipCompose composeConfig = DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(m_CompoundID);
                if (composeConfig != null)
                {
                    string[] caseItems = composeConfig.use_item.Split(';');
                    for (int j = 0; j < caseItems.Length; j++)
                    {
                        string[] item = caseItems[j].Split(',');
                        if (item.Length>1)
                        {
                            int itemId = int.Parse(item[0]);
                            int count = int.Parse(item[1]);
                            // A repeated id keeps the last count.
                            m_CastItems[itemId]= count;
                        }
                        else
                        {
                            Debuger.LogError("合成所需物品配置错误!");
                        }
                    }
                }
            }
        }

        public void F_SetCompoundID(int id)
        {
            // Skips the config lookup and label writes when the id is unchanged. The id must have
            // a compose entry, because composeConfig is used without a null check.
            if (m_CompoundID==id)
            {
                return;
            }
            m_CompoundID = id;
            CEquipCompose composeConfig = DBMgr.GetInstance().V_CompoundDB.F_GetComposeInfo(id);
            string itemName = composeConfig.item_name;
            
            SetName(itemName);
        }

        public void F_SetParent(CompoundSubWinBase parent)
        {
            m_Parent = parent;
        }

        public void F_SetParentNode(CompoundNodeParent node) {
            m_ParentNode = node;
        }

        public CompoundNodeParent F_GetParentNode()
        {
            return m_ParentNode;
        }

        /// <summary>
        /// Active objects follow val, and inactive objects take the opposite state.
        /// </summary>
        public void F_SetActive(bool val)
        {
            for (int i = 0; i < m_ActiveObjs.Count; i++)
            {
                m_ActiveObjs[i].SetActive(val);
            }
            for (int i = 0; i < m_DisactiveObjs.Count; i++)
            {
                m_DisactiveObjs[i].SetActive(!val);
            }
        }

        public void F_Select(bool select, bool isUpdateParent=true)
        {
            // The parent node is updated even when this child's own state is unchanged; the early
            // return below only skips the redraw. Pass false to leave the parent node alone.
            if (isUpdateParent && m_ParentNode!=null)
            {
                m_ParentNode.F_SetSelect(select);
            }
            if (m_IsSelect == select)
            {
                return;
            }
            m_IsSelect = select;
            F_SetActive(select);
        }

        public virtual void OnBtnDown()
        {
            // Presses are ignored until a positive recipe id is set, and a parent window takes
            // precedence over SelectCallBack.
            if (m_CompoundID>0)
            {
                if (m_Parent!=null)
                {
                    m_Parent.F_SetSelectCompoundID(m_CompoundID, false);
                }else if (SelectCallBack!=null)
                {
                    SelectCallBack(m_CompoundID, false);
                }
            }
        }

    }
}
