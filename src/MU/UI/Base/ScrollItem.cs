/*
 * Measures a prefab-based scroll cell and loads or unloads its content on demand. F_InitItem
 * places a temporary copy of the template m_ItemObj under this object and walks the hierarchy to
 * build the bounding box of every UISprite. It then re-centres the children on the origin and
 * records the size, plus the offset where later copies must sit. F_LoadItem and DelItem create and
 * destroy the real copy. The list set through F_SetScrollItemList is told about each new copy
 * along with v_iIndex, and two flags keep this object and its copy shown or hidden.
 */
namespace MU.UI.Base
{
    using System;
    using UnityEngine;

    public class ScrollItem : BaseMonoBehaviour
    {
        /// <summary>
        /// Template that every measured or loaded copy is instantiated from.
        /// </summary>
        [SerializeField]
        private GameObject m_ItemObj;
        /// <summary>
        /// Default size, overwritten with the measured bounds by F_InitItem.
        /// </summary>
        public int v_iWidth = 0x20;
        public int v_iHeight = 0x20;
        public Vector3 v_CenterPos = Vector3.zero;
        public int v_iIndex = 0;
        private Vector2 m_vMin = Vector2.zero;
        private Vector2 m_vMax = Vector2.zero;
        private bool m_bItemLoad;
        private bool m_bItemVisible;
        private bool m_bVisible;
        private bool m_bReset;
        private bool m_bInit;
        private GameObject m_Item;
        private ScrollItemList m_ItemList;
        [SerializeField]
        private bool m_keepItemObjHiding = false;

        /// <summary>
        /// When the flag is set, hides the template if it sits inside a hierarchy, so the original
        /// never shows next to its copies.
        /// </summary>
        protected override void Awake()
        {
            if ((this.m_keepItemObjHiding && (this.m_ItemObj.transform.parent != null)) && this.m_ItemObj.activeSelf)
            {
                this.m_ItemObj.SetActive(false);
            }
        }

        /// <summary>
        /// Grows the m_vMin/m_vMax box by a sprite's rectangle centred at vPos. For example, a 100
        /// by 40 sprite at scale (2,1) and position (10,0) is 200 by 40, spanning (-90,-20) to
        /// (110,20). Objects without a UISprite add nothing.
        /// </summary>
        private void CompareRect(GameObject Obj, Vector3 vPos, Vector3 vSize)
        {
            UISprite component = Obj.GetComponent<UISprite>();
            if (component != null)
            {
                Vector2 vector = new Vector2(vSize.x * component.width, vSize.y * component.height);
                Vector2 rectMin = new Vector2(vPos.x - (0.5f * vector.x), vPos.y - (0.5f * vector.y));
                if (rectMin.x < this.m_vMin.x)
                {
                    this.m_vMin.x = rectMin.x;
                }
                if (rectMin.y < this.m_vMin.y)
                {
                    this.m_vMin.y = rectMin.y;
                }
                if ((rectMin.x + vector.x) > this.m_vMax.x)
                {
                    this.m_vMax.x = rectMin.x + vector.x;
                }
                if ((rectMin.y + vector.y) > this.m_vMax.y)
                {
                    this.m_vMax.y = rectMin.y + vector.y;
                }
            }
        }

        public void DelItem()
        {
            if (this.m_Item != null)
            {
                UnityEngine.Object.Destroy(this.m_Item);
                this.m_Item = null;
            }
            this.m_bItemLoad = false;
        }

        /// <summary>
        /// Bounds start at the opposite extremes so the first sprite sets both corners. Example: if
        /// the box is (-50,-20) to (150,20), the centre is (50,0) and every child shifts by
        /// (-50,0). Width becomes 200 and height 40, and the measure copy ends at (-50,0), which
        /// becomes v_CenterPos.
        /// </summary>
        public void F_InitItem()
        {
            GameObject measureCopy = null;
            if (this.m_ItemObj != null)
            {
                measureCopy = UnityEngine.Object.Instantiate<GameObject>(this.m_ItemObj);
                measureCopy.transform.parent = base.gameObject.transform;
                measureCopy.transform.localPosition = Vector3.zero;
                measureCopy.transform.localRotation = Quaternion.identity;
                measureCopy.transform.localScale = Vector3.one;
            }
            this.m_vMin = new Vector2(float.MaxValue, float.MaxValue);
            this.m_vMax = new Vector2(float.MinValue, float.MinValue);
            this.CompareRect(base.gameObject, Vector3.zero, Vector3.one);
            foreach (Transform transform in base.gameObject.transform)
            {
                this.GetSize(transform.gameObject, Vector3.zero, Vector3.one);
            }
            Vector3 vector = new Vector3(this.m_vMin.x + (0.5f * (this.m_vMax.x - this.m_vMin.x)), this.m_vMin.y + (0.5f * (this.m_vMax.y - this.m_vMin.y)), 0f);
            foreach (Transform child in base.gameObject.transform)
            {
                // Only direct children move, which carries their subtrees along and centres the
                // box on this object's origin.
                child.localPosition -= vector;
            }
            this.v_iWidth = (int) (this.m_vMax.x - this.m_vMin.x);
            this.v_iHeight = (int) (this.m_vMax.y - this.m_vMin.y);
            if (measureCopy != null)
            {
                this.v_CenterPos = measureCopy.transform.localPosition;
                // DestroyImmediate rather than Destroy, so the copy is gone at once instead of
                // lingering as a child until the frame ends.
                UnityEngine.Object.DestroyImmediate(measureCopy);
            }
            else
            {
                this.v_CenterPos = Vector3.zero;
            }
        }

        /// <summary>
        /// Does nothing if a copy already exists. The copy gets the visibility stored through
        /// V_bItemVisible, and the list can fill it in for this index.
        /// </summary>
        public void F_LoadItem()
        {
            if ((this.m_ItemObj != null) && (this.m_Item == null))
            {
                this.m_Item = UnityEngine.Object.Instantiate<GameObject>(this.m_ItemObj);
                this.m_Item.transform.parent = base.gameObject.transform;
                this.m_Item.transform.localPosition = this.v_CenterPos;
                this.m_Item.transform.localRotation = Quaternion.identity;
                this.m_Item.transform.localScale = Vector3.one;
                this.m_Item.SetActive(this.m_bItemVisible);
                if (this.m_ItemList != null)
                {
                    this.m_ItemList.F_ItemInit(this.m_Item, this.v_iIndex);
                }
                this.m_bItemLoad = true;
            }
        }

        public void F_SetScrollItemList(ScrollItemList ItemList)
        {
            this.m_ItemList = ItemList;
        }

        /// <summary>
        /// Accumulates position and scale down the hierarchy in x and y only. Rotation and z are
        /// ignored, so rotated children are measured as if unrotated.
        /// </summary>
        private void GetSize(GameObject Obj, Vector3 vParentPos, Vector3 vParentSize)
        {
            Vector3 localPosition = Obj.transform.localPosition;
            Vector3 vPos = vParentPos + new Vector3(localPosition.x * vParentSize.x, localPosition.y * vParentSize.y, 0f);
            Vector3 localScale = Obj.transform.localScale;
            Vector3 vSize = new Vector3(localScale.x * vParentSize.x, localScale.y * vParentSize.y, 1f);
            this.CompareRect(Obj, vPos, vSize);
            foreach (Transform transform in Obj.transform)
            {
                this.GetSize(transform.gameObject, vPos, vSize);
            }
        }

        public GameObject V_Item
        {
            get
            {
                return this.m_Item;
            }
        }

        public bool V_bItemLoad
        {
            get
            {
                return this.m_bItemLoad;
            }
        }

        public bool V_bItemVisible
        {
            get
            {
                return this.m_bItemVisible;
            }
            // Stored even with no copy loaded; F_LoadItem applies it when it creates one.
            set
            {
                this.m_bItemVisible = value;
                if (this.m_Item != null)
                {
                    this.m_Item.SetActive(this.m_bItemVisible);
                }
            }
        }

        public bool V_bReset
        {
            get
            {
                return this.m_bReset;
            }
            // Only stored here; nothing in this class reads it.
            set
            {
                this.m_bReset = value;
            }
        }

        public bool V_bVisible
        {
            get
            {
                return this.m_bVisible;
            }
            set
            {
                // The first assignment always reaches SetActive, even when it equals the default
                // false, so the GameObject's state gets synced once; after that, only real changes
                // are applied.
                if ((this.m_bVisible != value) || !this.m_bInit)
                {
                    this.m_bVisible = value;
                    this.m_bInit = true;
                    base.gameObject.SetActive(this.m_bVisible);
                }
            }
        }
    }
}
