/*
 * Spawns a separate avatar object from the battle manager's user model at start, parents it beside
 * this object, and destroys it when this component is destroyed.
 */
using UnityEngine;
using MU.Entity;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;

namespace MU.UI.RoleInfo
{
    public class PlayerCamera : BaseMonoBehaviour
    {
        private Transform m_Trans;
        private GameObject cloneObj = null;

        protected override void Awake()
        {
            base.Awake();
            // Cached here because Start reads its parent.
            m_Trans = transform;
        }

        void Start()
        {
            cloneObj = new GameObject("cloneAvatar");
            UserView userview = cloneObj.AddComponent<UserView>();
            userview.F_OnlyInitView(BattleMgr.GetInstance().V_UserModel);
            cloneObj.transform.parent = m_Trans.parent;
            cloneObj.transform.localPosition = Vector3.zero;
            cloneObj.transform.localRotation = Quaternion.identity;
            cloneObj.transform.localScale = new Vector3(900, 900, 900);
            // Applied after the identity rotation, so the avatar is turned 180 degrees about Y.
            cloneObj.transform.Rotate(0, 180, 0);

            RoleRotate rr = cloneObj.GetComponent<RoleRotate>();
            if( null == rr )
            {
                rr = cloneObj.AddComponent<RoleRotate>();
            }

            // Reuses a collider already present on the clone; either way the size below is set.
            CapsuleCollider cc = cloneObj.GetComponent<CapsuleCollider>();
            if( null == cc )
            {
                cc = cloneObj.AddComponent<CapsuleCollider>();
            }
            cc.radius = 1;
            cc.height = 3;
        }

        void OnDestroy()
        {
            Destroy( cloneObj );
        }
    }
}
