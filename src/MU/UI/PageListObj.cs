/*
 * One bag grid slot that shows a bag item, a lock for an unopened cell, or an empty background,
 * and follows bag model events for its position. PageList calls F_Fresh with the slot number right
 * after cloning, before Start, so Start can match the slot against the bag model. Item events
 * create or refresh a child BagItemView; removal or an opened cell destroys the child and restores
 * the background and collider.
 */
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Define;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI
{
    public class PageListObj : View
    {
        [SerializeField]
        private UISprite m_sp_bg;//空格子默认图片
        [SerializeField]
        private GameObject m_obj_packItem;
        [SerializeField]
        private GameObject m_obj_lock;//格子未开放
        /// <summary>
        /// 1-based slot number, compared with the position in every bag event.
        /// </summary>
        private int m_GridPos;

        private Property.CItemBase m_Item;
        private MU.UI.Bag.BagItemView m_bagItemView;
        private GameObject m_itemObj;
        private WinBag m_bagWin;

        void Start()
        {
            BagModel model = MU.Bag.BagMgr.GetInstance().V_BagModel;
            Init(model);
            BindModel(EM_BagEventType.AddBagItem2, new StandardDelegate(AddOrChangeBagItem));
            BindModel(EM_BagEventType.ChangeBagItem2, new StandardDelegate(AddOrChangeBagItem));
            BindModel(EM_BagEventType.RemoveBagItem2, new StandardDelegate(OnRemoveBagItem));
            BindModel(EM_BagEventType.OpenCellResult, new StandardDelegate(OnOpenCellSuccess));
            BindModel(EM_BagEventType.EquipScoreRefresh, new StandardDelegate(RefreshItemScore));

            // An occupied slot shows its item; otherwise a slot above the open cell count shows a
            // lock; any other slot stays empty.
            if (MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo().ContainsKey(m_GridPos))
            {
                Property.CItemBase item = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo()[m_GridPos];
                ResetGridOrAddNewItem(item);
                m_sp_bg.gameObject.SetActive(false);
                // The collider stays enabled only on empty slots; occupied and locked slots turn
                // it off.
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                
            }else if(m_GridPos >= MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetCellNum() + 1)
            {
                // Example: with 30 open cells, slots 31 and up get a lock.
                AddLockItem(m_GridPos);
                m_sp_bg.gameObject.SetActive(false);
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
            }

        }

        protected override void OnDestroy()
        {
            // Unbinds only when a model was bound; new delegates over the same methods match those
            // bound in Start.
            if(_bindModel!= null)
            {
                UnBindModel(EM_BagEventType.AddBagItem2, new StandardDelegate(AddOrChangeBagItem));
                UnBindModel(EM_BagEventType.ChangeBagItem2, new StandardDelegate(AddOrChangeBagItem));
                UnBindModel(EM_BagEventType.RemoveBagItem2, new StandardDelegate(OnRemoveBagItem));
                UnBindModel(EM_BagEventType.OpenCellResult, new StandardDelegate(OnOpenCellSuccess));
                UnBindModel(EM_BagEventType.EquipScoreRefresh, new StandardDelegate(RefreshItemScore));
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Must run before Start, which reads m_GridPos to pick the initial content.
        /// </summary>
        public void F_Fresh(int pGridPos)
        {
            m_GridPos = pGridPos;
        }

        void AddOrChangeBagItem(params object[] pArgs)
        {
            // Each handler takes the bag position as its first argument and ignores other slots.
            int pos = (int)pArgs[0];
            if(pos == m_GridPos)
            {
                // The item is reloaded from the model by position; a null result only logs an
                // error.
                m_Item = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetPackItem(pos);
                if (m_Item != null)
                {
                    ResetGridOrAddNewItem(m_Item);
                    m_sp_bg.gameObject.SetActive(false);
                    this.gameObject.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    Debuger.LogError("添加背包参数为null？？？");
                }


            }
        }

        void OnRemoveBagItem(params object[] pArgs)
        {
            int pos = (int)pArgs[0];
            if (pos == m_GridPos)
            {
                //移动物品
                //不清除m_obj_packItem,因为数据上可能和该格子不符，不清除减少移动格子时的逻辑出错
                //清除格子背景
                RemoveGridInfo();
            }
        }
        void OnOpenCellSuccess(params object[] pArgs)
        {
            int pos = (int)pArgs[0];
            if(pos == m_GridPos)
            {
                // An opened cell drops its lock child the same way a removed item is cleared.
                RemoveGridInfo();
            }
        }

        void RefreshItemScore(params object[] pArgs)
        {
            int pos = (int)pArgs[0];
            if(pos == m_GridPos)
            {
                RefreshItemScore();
            }
        }

        void RefreshItemScore()
        {
            if(m_bagItemView != null)
            {
                m_bagItemView.F_FreshFightScore();
            }
            else
            {
                Debuger.LogError("BagItemView is nul");
            }
        }

        void ResetGridOrAddNewItem(Property.CItemBase pItem)
        {
            // Reuses the item view when both it and its object are set; after RemoveGridInfo the
            // view is null, so a new child is cloned.
            if(m_bagItemView != null&& m_itemObj != null)
            {
                m_bagItemView.F_Refresh(m_GridPos ,pItem);
            }else
            {
                m_itemObj = GameObject.Instantiate(m_obj_packItem);
                m_itemObj.name = "BagItemView" + m_GridPos;
                m_itemObj.SetActive(true);
                m_itemObj.transform.parent = this.transform;
                m_itemObj.transform.localPosition = Vector3.zero;
                m_itemObj.transform.localScale = Vector3.one;

                // If the clone has no BagItemView, the object stays but is not filled.
                m_bagItemView = m_itemObj.GetComponent<MU.UI.Bag.BagItemView>();
                if(m_bagItemView != null)
                {
                    m_bagItemView.F_Refresh(m_GridPos, pItem);
                }
            }
        }

        void AddLockItem(int pGridId)
        {
            if (m_bagWin == null)
            {
                m_bagWin = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinBag) as WinBag;
            }

            // The lock is held in m_itemObj, so RemoveGridInfo destroys it when the cell opens.
            m_itemObj = GameObject.Instantiate(m_obj_lock);
            m_itemObj.name = "lock" + pGridId;
            m_itemObj.SetActive(true);
            m_itemObj.transform.parent = this.transform;
            m_itemObj.transform.localPosition = Vector3.zero;
            m_itemObj.transform.localScale = Vector3.one;
            MU.UI.Bag.PackLockItem scp = m_itemObj.GetComponent<MU.UI.Bag.PackLockItem>();

            if (scp != null)
            {
                scp.LockPos = pGridId;
                if (m_bagWin != null)
                {
                    // The lock is registered only when both the component and the bag window are
                    // found.
                    m_bagWin.F_PushToUnLockList(scp);
                }
            }
            
        }

        void RemoveGridInfo()
        {
            // Destroys whichever child is held, item or lock; m_Item keeps its value.
            GameObject.Destroy(m_itemObj);
            m_bagItemView = null;
            m_sp_bg.gameObject.SetActive(true);
            this.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
    }
}
