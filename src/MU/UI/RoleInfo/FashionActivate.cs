/*
 * A window for one fashion item: it shows the item, its activation level as lit fire objects, and
 * buttons to activate the item again or to wear it. Start takes the model's cached active item
 * into _itemBase, and every refresh and both button handlers read from it. Activate and wear
 * requests go through FashionMgr's logic. Each FashionActive event from the model calls
 * FashionActiveHandle, which redraws the window from the same item and replays a single cached
 * activation effect.
 */
using MU.Define;
using MU.Property;
using MU.Scence.Battle;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.RoleInfo
{
    public class FashionActivate : Core.Panel.BaseWindow
    {
        [SerializeField]
        FashionItem _ShowItem;

        [SerializeField]
        FashionItem _ConsumeItem;

        [SerializeField]
        GameObject _maxTips;

        [SerializeField]
        UIButton _btnActive;

        [SerializeField]
        UISprite _btnSprite;

        [SerializeField]
        UIButton _btnWear;

        [SerializeField]
        UISprite _btnWearSp;

        [SerializeField]
        private GameObject _activeEffect;

        /// <summary>
        /// One object for each activation level; RefreshCurrent turns on the first N, where N is
        /// the item's current activation level.
        /// </summary>
        [SerializeField]
        private GameObject[] _fireObjects;

        /// <summary>
        /// The item being shown. Start sets it from the model's CacheActiveItem, and
        /// RefreshCurrent, RefreshCustom, OnActivate and OnWear all read its V_Cfg.
        /// </summary>
        CItemBase _itemBase;

        /// <summary>
        /// Holds at most one instantiated activation effect. It is created on the first
        /// FashionActive event that has _activeEffect assigned, then reused on later events.
        /// </summary>
        List<GameObject> _EffectCacheGo = new List<GameObject>();

        public FashionActivate()
        {
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.FashionActivate;
        }
       

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
            UtilTip.F_CloseAllTip();
        }

        protected override void Start()
        {
            base.Start();

            Init(FashionMgr.GetInstance().Model);
            // After this binding, each FashionActive event reaches FashionActiveHandle, which
            // redraws the window and replays the effect.
            BindModel(EM_FashionEventType.FashionActive, FashionActiveHandle);

            _itemBase = FashionMgr.GetInstance().Model.CacheActiveItem;

            // Refreshing is skipped when no item is cached, because every refresh step
            // dereferences _itemBase.V_Cfg.
            if (_itemBase != null)
            {
                Refresh(_itemBase);
            }

        }

        private void Refresh(CItemBase itemBase)
        {
            _itemBase = itemBase;
            Refresh();
        }

        private void Refresh()
        {
            RefreshCurrent();
            RefreshCustom();
        }

        void RefreshCurrent()
        {
            _ShowItem.F_InitItem(_itemBase.V_Cfg);
            int nowCount = FashionMgr.GetInstance().Model.GetActiveFashionLevelByItemId(_itemBase.V_Cfg.q_id);
           
            // For example, with three fire objects and level 2, indices 0 and 1 turn on and index
            // 2 turns off. A level of 0 turns them all off.
            for (int i = 0; i < _fireObjects.Length; i++)
                _fireObjects[i].SetActive(i < nowCount);
        }

        void RefreshCustom()
        {
            _ConsumeItem.F_InitItem(_itemBase.V_Cfg);

            int myCount = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(_itemBase.V_Cfg.q_id);
            int nowCount = FashionMgr.GetInstance().Model.GetActiveFashionLevelByItemId(_itemBase.V_Cfg.q_id);
            // A level of 3 or more counts as maxed, and the max tip takes the place of the consume
            // item. Activation needs a level below 3 and at least one copy in the bag, while
            // wearing needs level 1 or more. For example, level 2 with no copies disables activate
            // and enables wear.
            SetMaxState(nowCount >= 3);

            SetActiveBtnAble((nowCount < 3) && (myCount > 0));

            SetCanWear(nowCount > 0);
        }

        void SetMaxState(bool isMax)
        {
            if (isMax)
            {
                _maxTips.SetActive(true);
                _ConsumeItem.gameObject.SetActive(false);
            }
            else
            {
                _maxTips.SetActive(false);
                _ConsumeItem.gameObject.SetActive(true);
            }
        }

        void SetActiveBtnAble(bool active)
        {
            // The button's normalSprite, the visible sprite and isEnabled change together, so the
            // button's look always matches whether it accepts clicks. This one sprite pair is
            // shared with SetCanWear.
            if (active)
            {
                _btnActive.normalSprite = "tongyong_0004";
                _btnSprite.spriteName = "tongyong_0004";
                _btnActive.isEnabled = true;
            }
            else
            {
                _btnActive.normalSprite = "tongyong_0001";
                _btnSprite.spriteName = "tongyong_0001";
                _btnActive.isEnabled = false;
            }
        }

        void SetCanWear(bool can)
        {
            if (can)
            {
                _btnWear.normalSprite = "tongyong_0004";
                _btnWearSp.spriteName = "tongyong_0004";
                _btnWear.isEnabled = true;
            }
            else
            {
                _btnWear.normalSprite = "tongyong_0001";
                _btnWearSp.spriteName = "tongyong_0001";
                _btnWear.isEnabled = false;
            }
        }

        /// <summary>
        /// Repeats RefreshCustom's check with fresh counts, so a click does nothing once the level
        /// reaches 3 or no copy is left. The request carries the fashion id mapped from the item
        /// id, not the item id itself.
        /// </summary>
        public void OnActivate()
        {
            int nowCount = FashionMgr.GetInstance().Model.GetActiveFashionLevelByItemId(_itemBase.V_Cfg.q_id);
            int myCount = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(_itemBase.V_Cfg.q_id);

            if ((nowCount < 3) && (myCount > 0))
            {
                FashionMgr.GetInstance().Logic.ReqActiveFashion(FashionMgr.GetInstance().Model.GetFashionIdByItemId(_itemBase.V_Cfg.q_id));
            }
        }

        public void OnWear()
        {
            // The equip request is sent only when FashionMgr allows wearing this item's config,
            // but OnClickCloseBtn runs either way, which also closes all tips.
            if (FashionMgr.GetInstance().CanApparelFashion(_itemBase.V_Cfg))
            {
                FashionMgr.GetInstance().Logic.ReqEquipFashion(FashionMgr.GetInstance().Model.GetFashionIdByItemId(_itemBase.V_Cfg.q_id));                
            }

            OnClickCloseBtn();
        }

        private void FashionActiveHandle(params object[] objects)
        {
            // The redraw uses the existing _itemBase, so the fire objects and button states show
            // the new level before the effect plays.
            Refresh();

            if (_activeEffect != null)
            {
                GameObject effObj = null;

                if (_EffectCacheGo.Count > 0)
                {
                    effObj = _EffectCacheGo[0];
                }
                else
                {
                    // The new instance is parented under this window at unit scale and zero local
                    // position, then cached so later events reuse it.
                    effObj = GameObject.Instantiate(_activeEffect);

                    if (effObj != null)
                    {
                        Transform effTrans = effObj.transform;

                        effTrans.parent = transform;
                        effTrans.localScale = Vector3.one;
                        effTrans.localPosition = Vector3.zero;

                        _EffectCacheGo.Add(effObj);
                    }
                }

                if (effObj != null)
                {
                    // Switching it off before switching it on makes the object go through enabling
                    // again, even if an earlier activation left it active.
                    effObj.SetActive(false);
                    effObj.SetActive(true);
                }
            }
        }
    }
}
