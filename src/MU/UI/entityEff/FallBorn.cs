/*
 * Moves an object from a start local position toward a target, with speed that grows over time
 * like a fall, then calls a callback with the object. F_Init sets the start, target, duration and
 * callback and enables the component; Update then advances it each frame. Motion stops on timeout,
 * when the position is changed from outside, or when the object drops below the target height.
 */
using UnityEngine;
using System;
using MU.Entity.Motor;
using MU.Scence.Battle.EntityView;

namespace MU.UI.entityEff
{
    //出生下落特效
    public class FallBorn : BaseMonoBehaviour
    {
        private Vector3 m_TargetPos;

        private Vector3 m_LastPos;

        private float m_TrackSeconds;

        private bool m_BeginTrack;

        private float m_HadTrackTime;

        private float m_V0 = 7.0f;

        private int m_G = 20;

        private Action<GameObject> m_FinishCb;

        void Update()
        {
            if(null == gameObject)
            {
                enabled = false;
                return;
            }

            // Ends once the remaining time fits within one frame; the callback runs but the
            // position is not snapped to the target.
            float fRemTime = m_TrackSeconds - m_HadTrackTime;
            if (fRemTime <= Time.deltaTime)
            {
                if (null != m_FinishCb)
                    m_FinishCb(gameObject);

                enabled = false;
                return;
            }

            // If something else moved the transform since the last frame, the effect stops without
            // calling the callback.
            if (transform.localPosition != m_LastPos)
            {
                enabled = false;
                return;
            }

            Vector3 vDir = m_TargetPos - m_LastPos;

            // vDir is the remaining offset, so each frame covers a fraction of it:
            // deltaTime×(m_V0+m_G×elapsed). With the default 0.3 s and dt 0.02, the first frame
            // covers 0.02×13.67 ≈ 27% of the remaining offset.
            var moveDist = (Time.deltaTime * (m_V0 + m_G * m_HadTrackTime)) * vDir;

            transform.localPosition += moveDist;


            m_LastPos = transform.localPosition;

            m_HadTrackTime += Time.deltaTime;

            // On passing below the target height, the callback runs first and the position is then
            // snapped to the target.
            if (transform.localPosition.y < m_TargetPos.y)
            {
                if (null != m_FinishCb)
                    m_FinishCb(gameObject);

                transform.localPosition = m_TargetPos;
                enabled = false;
                return;
            }
        }

        public void F_Init(Vector3 vInitPos,Vector3 target,float fTrackSec = 0.3f,Action<GameObject> finishCb = null)
        {
            // Overrides the field's initial 7; for 0.3 s it gives (5 − 0.5·20·0.09)/0.3 ≈ 13.67.
            m_V0 = (float)(5 - 0.5 * m_G * fTrackSec * fTrackSec) / fTrackSec;
     
            transform.localPosition = vInitPos;
            m_LastPos = vInitPos;
            m_TargetPos = target;
            m_TrackSeconds = fTrackSec;
            m_HadTrackTime = 0.0f;
            m_FinishCb = finishCb;



            enabled = true;
        }
    }
}
