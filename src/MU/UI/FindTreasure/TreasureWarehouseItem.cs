/*
 * One warehouse slot icon bound to a FindTreasureGrid entry; a null entry hides the slot. Clicks
 * are counted and resolved 0.3 seconds after the first one. A single click opens the item tip,
 * while two or more request that grid index from the warehouse. gridId reports -1 for an empty
 * slot.
 */
using UnityEngine;
using System.Collections;
using MU.UI.Base;
using MU.Data.Net;
using MU.Define;

namespace MU.UI.FindTreasure
{
    public class TreasureWarehouseItem : ItemIconBase
    {
        private FindTreasureGrid m_item;

        int m_iClickNum = 0;

        public int gridId
        {
            get
            {
                if(m_item == null)
                {
                    return -1;
                }
                return m_item.idx;
            }
        }

        public FindTreasureGrid gridItem
        {
            get
            {
                return m_item;
            }
        }

        public void F_SetScrollView(UIScrollView sView)
        {
            UIDragScrollView scrollViewIcon = this.gameObject.GetComponent<UIDragScrollView>();
            scrollViewIcon.scrollView = sView;
        }

        public void F_Init(FindTreasureGrid item)
        {
            m_item = item;
            if(m_item != null)
            {
                F_SetNum((int)m_item.itemInfo.num);
                F_Refresh(m_item.itemInfo);
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        protected override void OnClick()
        {
            // Only the first click starts the coroutine; later clicks inside the 0.3 s window only
            // raise the count.
            if(m_iClickNum == 0)
                StartCoroutine(OpenTips());
            m_iClickNum++;
        }

        IEnumerator OpenTips()
        {
            yield return new WaitForSeconds(0.3f);
            if(m_iClickNum <= 1)
                UtilTip.F_ShowTip(m_BaseItem, new object[] { EM_ItemTipType.FindAwardPutIn, m_item.idx });
            else if (m_item != null)
                FindTreasureMgr.GetInstance().v_net.SendReqGetItemMessage(m_item.idx);
            // Resetting the count lets the next click open a new window.
            m_iClickNum = 0;
        }

        public void F_SetEmpty()
        {
            m_item = null;
            gameObject.SetActive(false);
        }
    }
}
