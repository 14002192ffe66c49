using UnityEngine;
using MU.Define;

namespace MU.UI.SelRole
{
    /// <summary>
    /// The role model's animation on the create/select screen: the show clip ("birth") when the
    /// role is chosen for creation, then idle, with an occasional rest clip ("idle1"). The eragon
    /// class plays the same clips on its dragon, which follows the rider.
    /// </summary>
    public class RoleRandAction : BaseMonoBehaviour
    {
        public RoleType RoleType;
        public int RoleJob;

        [SerializeField]
        private string m_AniShow = "birth";
        [SerializeField]
        private string m_AniIdle = "idle";
        [SerializeField]
        private string m_AniRest = "idle1";
        [SerializeField]
        private float m_RestInterval = 6f;

        private Animator m_Ani;
        private Animator m_DragonAni;
        private bool m_IsShowing;
        private float m_Time;

        /// <summary>
        /// 根据职业取得动画组件
        /// </summary>
        public void setActions()
        {
            m_Ani = GetComponent<Animator>();
            if (m_Ani == null)
            {
                m_Ani = GetComponentInChildren<Animator>();
            }
        }

        public void F_SetDragonAndEragon(GameObject pEragon, GameObject pDragon)
        {
            if (pDragon == null)
            {
                return;
            }
            pDragon.transform.parent = pEragon.transform;
            pDragon.transform.localPosition = Vector3.zero;
            pDragon.transform.localRotation = Quaternion.identity;
            m_DragonAni = pDragon.GetComponent<Animator>();
        }

        /// <summary>
        /// 创建角色时播放展示动画，否则待机
        /// </summary>
        public void F_Init(bool pIsCreate)
        {
            if (m_Ani == null)
            {
                setActions();
            }
            m_Time = 0;
            m_IsShowing = pIsCreate;
            Play(pIsCreate ? m_AniShow : m_AniIdle);
        }

        private void Play(string pName)
        {
            if (m_Ani != null)
            {
                m_Ani.Play(pName);
            }
            if (m_DragonAni != null)
            {
                m_DragonAni.Play(pName);
            }
        }

        void Update()
        {
            m_Time += Time.deltaTime;
            if (m_IsShowing && m_Time >= 3f)
            {
                m_IsShowing = false;
                m_Time = 0;
                Play(m_AniIdle);
            }
            else if (!m_IsShowing && m_Time >= m_RestInterval)
            {
                m_Time = 0;
                Play(m_AniRest);
            }
        }
    }
}
