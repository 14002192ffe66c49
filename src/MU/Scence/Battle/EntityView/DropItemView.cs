/*
 * Shows a dropped battle item as a loaded object under this view's transform and decides whether
 * it can be picked up. While the item still has an entry in the entity model, InitMapEntityView
 * either refreshes the cached DropItemShow or, when none is cached, removes existing children and
 * defers to the base class. The finish callback discards the loaded object if a child already
 * exists or the entry is gone. Otherwise it attaches the object at zero offset and unit scale and
 * caches and refreshes its DropItemShow.
 */
using Core.MVC;
using MU.Define;
using MU.Entity;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
    public class DropItemView : EntityView
    {
        public DropItemShow V_DorpItemShow;

        public DropItemView()
        {
            
        }

        public DropItem V_ItemInfo
        {
            get { return m_Entity as DropItem; } 
        }
   

        /// <summary>
        /// With no show component cached, pickup is allowed; while the show is playing, it is
        /// refused; otherwise the drop data decides.
        /// </summary>
        public bool F_CanPickUp()
        {
            if (V_DorpItemShow == null)
            {
                return true;
            }
            if (V_DorpItemShow.V_Playing)
            {
                return false;
            }
            return V_DropInfo.F_CanPickUp();
        }

        public CDropItem V_DropInfo
        {
            get
            {
                return V_ItemInfo.V_DropItem;
            }
        }

        protected override void  InitMapEntityViewFinsh(Object pObj)
        {
            if (pObj == null || null == this)
            {
                return;
            }
            if (pObj != null)
            {
                // An existing child means an object is already attached, and a missing model entry
                // means the item is gone, so the new object is destroyed either way.
                if (transform.childCount > 0
                    || BattleMgr.GetInstance().V_EntityModel.F_GetDropItemInfo(V_ItemInfo.V_ID) == null)
                {
                    UnityEngine.GameObject.Destroy(pObj);
                    return;
                }
                GameObject go = (GameObject) pObj;
                go.tag = TagDefine.V_TagDefine[EM_Tag.Tag_DropItem];
                go.name = "dropItem";
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                V_DorpItemShow = go.GetComponent<DropItemShow>();
            }

            else
            {
                Debug.Log("没有加载到掉落动画");
            }

            if (V_DorpItemShow != null)
            {
                V_DorpItemShow.F_Refresh(V_ItemInfo);
            }
        }

        protected override void InitMapEntityView()
        {
            if (BattleMgr.GetInstance().V_EntityModel.F_GetDropItemInfo(V_ItemInfo.V_ID) == null)
            {
                return;
            }
            if (V_DorpItemShow == null)
            {
                // Leftover children are removed before a fresh load.
                for (int i = this.transform.childCount - 1; i >= 0; i--)
                {
                    GameObject.Destroy(transform.GetChild(i).gameObject);
                }

                base.InitMapEntityView();
            }
            else
            {
                // A cached show is reused and only refreshed with the current item data.
                V_DorpItemShow.F_Refresh(V_ItemInfo);
            }
        }

        protected override void  InitUIEntityViewFinsh(Object pObj)
        {

        }

        protected override void InitListenEvent()
        {
        }

        protected override void InitViewScript()
        {
        }
    }
}
