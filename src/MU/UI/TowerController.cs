/*
 * Drives a 3D tower view whose floors show finished, current and future states, and keeps its
 * sub-camera fitted to the screen shape. F_SetCurrentTower sets floor states, stops the animator
 * and sets the lowest drag offset, which F_Drag then clamps against. F_BeginChallenge and
 * F_BeginChangeTower enable the animator and play a clip with a sound event. Update turns the
 * animator off once the clip ends, and only then applies a reset requested earlier through
 * F_Reset.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Timer;
using MU.Define;
using MU.Manager;

namespace MU.UI
{
    public class TowerController : BaseMonoBehaviour
    {
        [SerializeField]
        private Camera m_camera;
        [SerializeField]
        private Animator m_animator;
        [SerializeField]
        private List<EliteTower> m_towerList;
        [SerializeField]
        private GameObject m_tower;
        [SerializeField]
        private GameObject m_bomb;

        /// <summary>
        /// Set by F_Reset and cleared in Update once the next playing animation finishes, so the
        /// reset waits for that clip to end.
        /// </summary>
        private bool m_shouleReset;
        /// <summary>
        /// Lowest allowed drag value, -3.5 per floor index; F_Drag clamps into the range [m_minY,
        /// 0].
        /// </summary>
        private float m_minY;

        public Camera V_Subcamera { get { return m_camera; } }
        protected override void Awake()
        {
            base.Awake();
            // At or below a 16:9 ratio the viewport is widened instead. For example, at 4:3
            // (1.333) the width becomes 1 + 0.444 = 1.444.
            if (m_camera != null && Screen.height != 0 && Screen.width / (float)Screen.height <= 1.7777777f)
            {
                m_camera.rect = new Rect(0f, 0f, 1f + (1.7777777f - Screen.width / (float)Screen.height), 1f);
            }
            else
            {
                // Wider than 16:9 narrows the field of view. For example, at a ratio of 2.0 it
                // becomes 17 - 6.637 × 0.222 ≈ 15.5.
                m_camera.fieldOfView = -6.636752f * (Screen.width / (float)Screen.height - 1.7777777f) + 17f;
            }
        }
        // Use this for initialization
        void Start()
        {
            m_animator.enabled = false;
        }

        public void F_RefreshEffects(int pIndex)
        {
            // Floors below pIndex are finished and floors above it are future. An index past the
            // end marks every floor finished, and a negative index marks all of them future.
            for (int i = 0; i < m_towerList.Count; i++)
            {
                if (i < pIndex)
                {
                    m_towerList[i].F_SetState(EM_TowerState.Elt_Finish);
                }
                else if (i == pIndex)
                {
                    m_towerList[i].F_SetState(EM_TowerState.Elt_Now);
                }
                else
                {
                    m_towerList[i].F_SetState(EM_TowerState.Elt_Future);
                }
            }
        }

        public void F_SetCurrentTower(int pIndex)
        {
            F_RefreshEffects(pIndex);
            m_animator.enabled = false;
            // For example, pIndex 2 gives -7, which places the tower at y = 12 with no drag.
            m_minY = -3.5f * pIndex;
            m_tower.transform.localPosition = new UnityEngine.Vector3(-11.1f, 19 + m_minY);
        }
        public void F_SetTowerChangePos()
        {
            m_tower.transform.localPosition = new UnityEngine.Vector3(-11f, 0);
        }
        public void F_Drag(float dragY)
        {
            // Clamps dragY to [m_minY, 0]. With m_minY = -7, dragY 0 keeps y at 12 and dragY -7
            // raises it to 19, the base height.
            if (dragY > 0)
            {
                dragY = 0f;
            }
            if (dragY < m_minY)
            {
                dragY = m_minY;
            }
            m_tower.transform.localPosition = new UnityEngine.Vector3(-11.1f, 19 + m_minY - dragY);
        }
        public void F_ShowBomb(bool pIsShow)
        {
            m_bomb.SetActive(pIsShow);
        }

        public void F_BeginChallenge()
        {
            m_animator.enabled = true;
            m_animator.Play("jytz02Ani");

            EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), new object[]{ EM_EventSoundType.TowerRise});
        }

        public void F_BeginChangeTower()
        {
            m_animator.enabled = true;
            m_animator.Play("jytz02Ani_fall1");
            EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), new object[] { EM_EventSoundType.TowerDown });
            // The rise sound follows the fall clip after the 3000 delay passed to TimerHeap. The
            // this != null check relies on Unity's overloaded equality, so a destroyed controller
            // skips the event.
            TimerHeap.AddTimer(3000, 0, () =>
            {
                if (this != null)
                {
                    EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), new object[] { EM_EventSoundType.TowerRise });
                }
            });
        }

        public void F_Reset()
        {
            m_shouleReset = true;
        }
        // Update is called once per frame
        void Update()
        {
            // Repeats the Awake fit every frame so the camera follows resolution or window
            // changes.
            if (m_camera != null && Screen.height != 0 && Screen.width / (float)Screen.height <= 1.7777777f)
            {
                m_camera.rect = new Rect(0f, 0f, 1f + (1.7777777f - Screen.width / (float)Screen.height), 1f);
            }
            else
            {
                m_camera.fieldOfView = -6.636752f * (Screen.width / (float)Screen.height - 1.7777777f) + 17f;
            }

            if (m_animator.enabled)
            {
                // A normalizedTime of 1 means the current state has played once; disabling the
                // animator freezes the last pose.
                if (m_animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
                {
                    m_animator.enabled = false;
                    if (m_shouleReset)
                    {
                        m_shouleReset = false;
                        // Restores fixed camera and tower poses that the played clip may have
                        // moved.
                        m_camera.transform.localPosition = new UnityEngine.Vector3(0f, 28f, -50f);
                        m_camera.transform.localRotation = UnityEngine.Quaternion.Euler(-5f, -5f, 0f);
                        m_tower.transform.localRotation = UnityEngine.Quaternion.identity;
                        m_tower.transform.localPosition = new UnityEngine.Vector3(-11.1f, 19);
                    }
                }
            }
        }
    }
}
