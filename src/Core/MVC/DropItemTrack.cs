/*
 * Makes a drop object fly to the player's view once F_StartSeek is called. That call removes the
 * "dropItem" child, adds a sphere collider and a gravity-free rigidbody, and turns on steering in
 * Update. Each frame the object turns toward a point 0.9 above the player and moves forward, its
 * speed rising to a cap. Touching an object tagged as the user destroys it.
 */
using UnityEngine;
using MU.Manager;
using MU.Scence.Battle;
using MU.Define;

namespace Core.MVC
{
    public class DropItemTrack : BaseMonoBehaviour
    {
        GameObject target;
        bool m_startSeek = false;
        float m_rotateSpeed = 10;
        float m_Speed = 0.01f;
        float m_SpeedMax = 10f;
        float m_SpeedMult = 0.2f;
        bool m_missleJump = true;
        Vector3 m_targetAddPos = new Vector3(0, 0.9f, 0);      //追踪目标偏移值
        Vector3 m_jumpAddPos = new Vector3(0, 1f, 0);                //往上跳偏移值

        void Update()
        {
            if (m_startSeek)
            {
                target = BattleMgr.GetInstance().V_AllViewMgr.V_UserView.gameObject;
                //加上 偏移 跳转过去
                Vector3 TargetPos = target.transform.position + m_targetAddPos;
                if (m_missleJump != true)    //往上跳
                {
                    base.transform.position += m_jumpAddPos;
                    m_missleJump = true;
                }
                Quaternion _lookRotation = Quaternion.LookRotation(TargetPos - transform.transform.position);
                // Slerp by deltaTime times 10 covers part of the remaining angle each frame, so
                // the heading eases onto the target instead of snapping.
                base.transform.rotation = Quaternion.Slerp(base.transform.rotation, _lookRotation, Time.deltaTime * m_rotateSpeed);
                Vector3 dir = (TargetPos - base.transform.position).normalized;
                float direction = Vector3.Dot(dir, base.transform.forward);
                if (direction < .5f)
                {
                    target = null;
                }
                // Speed grows by 0.2 per frame, not per second, from 0.01; after 50 frames it
                // reaches 10.01 and is clamped to 10.
                m_Speed += m_SpeedMult;
                if (m_Speed > m_SpeedMax)
                {
                    m_Speed = m_SpeedMax;
                }
                // Movement follows the current forward vector rather than the direct line, so the
                // path curves while the rotation catches up.
                base.transform.position += m_Speed * Time.deltaTime * gameObject.transform.forward;
            }
        }
        //碰撞回调方法
        private void OnTriggerEnter(Collider collider)
        {
            if (collider.gameObject.tag.Equals(TagDefine.V_TagDefine[EM_Tag.Tag_User]))
            {
                Destroy(gameObject);
            }
        }
        public void F_StartSeek()
        {
            // A child named "dropItem" must exist; FindChild returns null otherwise and reading
            // .gameObject throws.
            GameObject dropItem = transform.FindChild("dropItem").gameObject;
            Destroy(dropItem);
            gameObject.AddComponent<SphereCollider>().radius = 1;
            // Unity sends trigger callbacks for moving colliders only when a Rigidbody is
            // involved; gravity is off so only Update moves the object.
            gameObject.AddComponent<Rigidbody>().useGravity = false;
            m_startSeek = true;
        }

    }
}
