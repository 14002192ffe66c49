/*
 * Displays one row of the fashion storage list: the item's icon and name, up to three fire icons
 * for its active level, a red dot when it can be activated, a worn marker and a lock.
 * FashionStorage supplies the attribute through F_Refresh and itself through F_SetParent. After
 * that, the fashion model's FashionActive and FashionChange events redraw the row from the stored
 * attribute. Clicking a locked row only switches the parent to its lock display; clicking an
 * unlocked row opens the fashion item tip.
 */
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.RoleInfo
{
    public class FashionStorageUnit :View
    {
        [SerializeField] private UILabel _labelName;
        [SerializeField] private FashionItem _showItem;
        [SerializeField] private GameObject _fireIcon1;
        [SerializeField] private GameObject _fireIcon2;
        [SerializeField] private GameObject _fireIcon3;
        [SerializeField] private GameObject _equipState;
        [SerializeField] private GameObject _redHot;
        [SerializeField] private GameObject _spWearing;
        [SerializeField] private GameObject _lock;

        public CItemBase Item { get; private set; }
        public CFashionAttribute FashionAttribute { get; private set; }

        /// <summary>
        /// Set by the owning window when the row is filled. It is null until then, and OnClickItem
        /// checks for that.
        /// </summary>
        private FashionStorage _parent; 

        protected override void Awake()
        {
            base.Awake();
            Init(FashionMgr.GetInstance().Model);
            BindModel(EM_FashionEventType.FashionActive, FashionActiveHandle);
            BindModel(EM_FashionEventType.FashionChange, FashionWearHandle);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            UnBindModel(EM_FashionEventType.FashionActive, FashionActiveHandle);
            UnBindModel(EM_FashionEventType.FashionChange, FashionWearHandle);
        }

        public void F_SetParent(FashionStorage view)
        {
            _parent = view;
        }

        public void F_Refresh(CFashionAttribute fashionAttribute)
        {
            FashionAttribute = fashionAttribute;
            // Item is rebuilt from the needed item id every time a recycled row receives a new
            // attribute. The parameterless F_Refresh reads it for the red dot and the worn marker.
            Item = new CEquipItem(fashionAttribute.q_need_item);
            F_Refresh();
        }

        private void F_Refresh()
        {
            int actLevel = FashionMgr.GetInstance().Model.GetActiveFashionLevel(FashionAttribute.q_id);
            CItem itemCfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(FashionAttribute.q_need_item);
            if (itemCfg == null)
            {
                Debuger.Log(string.Format("can't find modelId [{0}]", FashionAttribute.q_need_item));
                return;
            }

            SetFire(actLevel);
            _showItem.F_InitItem(itemCfg);
            _labelName.text = itemCfg.q_name;
            RefreshRedHot();
            // A q_fashio_lock of 1 marks the fashion as locked: its icon is grayed, its quality
            // mark is hidden and the lock is shown.
            if (FashionAttribute.q_fashio_lock == 1)
            {
                _showItem.F_SetIconGray();
                _showItem.HideQualityMark();
            }
            _lock.SetActive(FashionAttribute.q_fashio_lock == 1);
            _spWearing.SetActive(FashionMgr.GetInstance().Model.IsEqualFashion(Item.V_Cfg));
        }

        private void SetFire(int count)
        {
            // Active level 0 shows no fire, level 2 shows the first two icons, and level 3 or more
            // shows all three.
            _fireIcon1.SetActive(count >= 1);
            _fireIcon2.SetActive(count >= 2);
            _fireIcon3.SetActive(count >= 3);
        }

        private void RefreshRedHot()
        {
            _redHot.SetActive(FashionMgr.GetInstance().Model.CanActive(Item.V_Cfg.q_id));
        }
        public void OnClickItem()
        {
            if (FashionAttribute != null)
            {
                _lock.SetActive(FashionAttribute.q_fashio_lock == 1);
                if (_parent != null)
                {
                    _parent.ShowFashionLock(FashionAttribute.q_fashio_lock == 1);
                }

                if (FashionAttribute.q_fashio_lock != 1)
                {
                    FashionMgr.GetInstance().F_ShowTip(Item, EM_ItemTipType.Fashion);
                }
            }
        }

        private void FashionActiveHandle(params System.Object[] objects)
        {
            F_Refresh();
        }

        private void FashionWearHandle(params System.Object[] objects)
        {
            F_Refresh();
        }
    }
}
