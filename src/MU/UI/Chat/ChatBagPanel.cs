/*
 * Builds the list of items the player can insert into chat and feeds it to a recycling scroll
 * list. F_Init creates the list, registers OnInitItem as the row loader and fills it, equipped
 * items first and then pack contents. F_InitChatBagInfo switches rows on or off to match the
 * count, and the scroll list calls OnInitItem to bind each row to its entry.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.UI.Base;

namespace MU.UI.Chat
{
    /// <summary>
    /// v_Item holds the equipment or pack object itself, v_bEquip tells which of the two it is, and
    /// v_bWear marks items currently equipped.
    /// </summary>
    public class InsertBagItem
    {
        public int v_ModelId;
        public bool v_bEquip;
        public object v_Item;
        public bool v_bWear;
    }

    public class ChatBagPanel : BaseMonoBehaviour
    {
        [SerializeField]
        private ScrollItemList m_ListView;

        private List<InsertBagItem> m_AllItemList;

        /// <summary>
        /// Row count applied last time, used to hide rows left over from a longer list.
        /// </summary>
        private int m_iItemNum;

        public delegate void ClickChatBagItemCallBack(object item);
        private ClickChatBagItemCallBack m_ClickCallBack;

        public void F_Init()
        {
            m_AllItemList = new List<InsertBagItem>();
            m_ListView.F_Init();
            m_ListView.F_SetItemLoadCallBack(new ScrollItemList.ItemLoad(OnInitItem));
            InitList();
        }

        public void F_SetVisible(bool bVisible)
        {
            gameObject.SetActive(bVisible);
        }


        /// <summary>
        /// Appends rather than replaces, relying on F_Init having just created an empty list.
        /// </summary>
        private void InitList()
        {
            Dictionary<MU.Define.EM_EquWearType, MU.Property.CEquipItem> pEquipDict = Scence.Battle.BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            foreach (KeyValuePair<MU.Define.EM_EquWearType, MU.Property.CEquipItem> pItem in pEquipDict)
            {
                InsertBagItem pData = new InsertBagItem();
                pData.v_ModelId = pItem.Value.V_ModelID;
                pData.v_bEquip = true;
                pData.v_Item = pItem.Value;
                pData.v_bWear = true;
                m_AllItemList.Add(pData);
            }

            List<System.Object> pPackList = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetAllPackItemAssginType();

            for (int i = 0; i < pPackList.Count; i++)
            {
                // Each pack entry is tested for CEquipItem before CPackItem; entries of neither
                // type are left out.
                if (pPackList[i] is MU.Property.CEquipItem)
                {
                    MU.Property.CEquipItem pEquipSet = (MU.Property.CEquipItem)pPackList[i];

                    InsertBagItem pData = new InsertBagItem();
                    pData.v_bWear = false;
                    pData.v_ModelId = pEquipSet.V_ModelID;      
                    pData.v_bEquip = true;
                    pData.v_Item = pEquipSet;
                    m_AllItemList.Add(pData);

                }
                else if (pPackList[i] is MU.Property.CPackItem)
                {
                    MU.Property.CPackItem pEquipSet = (MU.Property.CPackItem)pPackList[i];

                    InsertBagItem pData = new InsertBagItem();
                    pData.v_bWear = false;
                    pData.v_ModelId = pEquipSet.V_ModelID;
                    pData.v_bEquip = false;
                    pData.v_Item = pEquipSet;
                    m_AllItemList.Add(pData);
                }
            }

            F_InitChatBagInfo();
        }

        public void F_SetItemClickCallBack(ClickChatBagItemCallBack cb)
        {
            m_ClickCallBack = cb;
        }

        /// <summary>
        /// Shows one row per entry and hides rows past the end that were shown before; going from
        /// 12 entries to 8 hides rows 8 to 11.
        /// </summary>
        public void F_InitChatBagInfo()
        {
            for (int i = 0; i < m_AllItemList.Count; i++)
            {
                m_ListView.F_ResetItem(i, true);
            }

            //小于已加载item x设置不显示
            for (int i = m_AllItemList.Count; i < m_iItemNum; i++)
            {
                m_ListView.F_ResetItem(i, false);
            }

            m_iItemNum = m_AllItemList.Count;
            m_ListView.F_UpdateItemList();
        }


        /// <summary>
        /// Indexes past the list and objects without a ChatBagItem are skipped. The click callback
        /// is read here, so a callback set later reaches only rows bound after it.
        /// </summary>
        private void OnInitItem(GameObject Obj, int iIndex)
        {
            ChatBagItem Pitem = Obj.GetComponent<ChatBagItem>();
            if (null != Pitem && iIndex < m_AllItemList.Count)
            {
                
                Pitem.F_InitItem(m_AllItemList[iIndex], m_ClickCallBack);
            }
        }
    }
}
