/*
 * Plays an AnimationCurve by advancing an elapsed time by the frame delta times speed times speed
 * zoom, then sampling the curve offset by its first key's time. F_Init must run after the keys are
 * set so that it records the first key time and the span between the first and last keys. F_Update
 * reports whether playback is still running or looping. F_ReSize and F_Reversion rewrite the key
 * values in place, either stretching them to a set range or mirroring them vertically.
 */
using System;
using UnityEngine;

namespace MU.Effect
{
    [Serializable]
    public class CurveAni
    {
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool v_Enable = false;

        /// <summary>
        /// 速度
        /// </summary>
        [SerializeField]
        private float v_Speed = 1.0f;

        /// <summary>
        /// 值长度
        /// </summary>
        [SerializeField]
        private float v_ValueLen = 0;

        /// <summary>
        /// 是否循环
        /// </summary>
        [SerializeField]
        private bool v_Loop = true;
        
        /// <summary>
        /// 曲线
        /// </summary>
        public AnimationCurve v_Curve = new AnimationCurve();

        /// <summary>
        /// Multiplies v_Speed in F_Update, so callers can scale playback without changing the
        /// configured speed.
        /// </summary>
        private float m_fSpeedZoom = 1.0f;

        /// <summary>
        /// 速度缩放
        /// </summary>
        public float V_SpeedZoom
        {
            set { m_fSpeedZoom = value; }
            get { return m_fSpeedZoom; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public float V_Value
        {
            get { return m_Value; }
        }

        /// <summary>
        /// 是否循环
        /// </summary>
        public bool V_Loop
        {
            get { return v_Loop; }
            set { v_Loop = value; }
        }



        private float m_Value = 0;

        /// <summary>
        /// m_Time counts from the first key, m_KeyLen is the time from the first key to the last,
        /// and m_fStartTime is the first key's time.
        /// </summary>
        private float m_Time = 0;
        private float m_KeyLen;
        private float m_fStartTime;


        /// <summary>
        /// 初始化
        /// </summary>
        public void F_Init()
        {
            m_Time = 0;
            var t_arrKeys = v_Curve.keys;
            // With no keys, the previous span and start time are kept; both start at 0.
            if (t_arrKeys != null && t_arrKeys.Length > 0)
            {
                Keyframe t_Start = t_arrKeys[0];
                m_fStartTime = t_Start.time;
                Keyframe t_End = t_arrKeys[t_arrKeys.Length - 1];
                m_KeyLen = t_End.time - m_fStartTime;
            }
            m_Value = v_Curve.Evaluate(m_Time);
        }

        /// <summary>
        /// 设置关键帧
        /// </summary>
        /// <param name="kf"></param>
        public void F_SetKeyFrame(Keyframe[] kf)
        {
            int t_nLen = 0;
            if (v_Curve.keys != null)
            {
                t_nLen = v_Curve.keys.Length;
            }

            if (t_nLen > 0)
            {
                // Removing index 0 once per original key clears every old key before the new ones
                // are added. The span is not updated here, so F_Init must run again afterwards.
                for (int t_nIndex = 0; t_nIndex < t_nLen; ++t_nIndex)
                {
                    v_Curve.RemoveKey(0);
                }
            }

            if (kf != null)
            {
                for (int t_nIndex = 0; t_nIndex < kf.Length; ++t_nIndex)
                {
                    v_Curve.AddKey(kf[t_nIndex]);
                }
            }
        }

        /// <summary>
        /// 设置速度
        /// </summary>
        /// <param name="fSpeed"></param>
        public void F_SetSpeed(float fSpeed)
        {
            v_Speed = fSpeed;
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void F_Start()
        {
            // Only rewinds the time; m_Value keeps its old sample until the next F_Update.
            m_Time = 0;
        }

        public void F_ReSize()
        {
            // Maps the keys linearly so the minimum stays and the maximum becomes minimum plus
            // v_ValueLen. For example, keys 2, 4, 6 with length 10 have range 4 and become 2, 7,
            // 12.
            if (v_ValueLen>0)
            {
                var t_arrKeys = v_Curve.keys;
                if (t_arrKeys!=null)
                {
                    float t_fMin = float.MaxValue;
                    float t_fMax =float.MinValue;
                    for (int t_nIndex = 0; t_nIndex < t_arrKeys.Length; ++t_nIndex)
			        {
                        if (t_arrKeys[t_nIndex].value > t_fMax)
                        {
                            t_fMax = t_arrKeys[t_nIndex].value;
                        }

                        if (t_arrKeys[t_nIndex].value < t_fMin)
                        {
                            t_fMin = t_arrKeys[t_nIndex].value;
                        }			 
			        }

                    float t_fVal = t_fMax - t_fMin;
                    if (t_fVal>0)
                    {
                        for (int t_nIndex = 0; t_nIndex < t_arrKeys.Length; ++t_nIndex)
			            {
                            float t_OldVal = t_arrKeys[t_nIndex].value;
                            float t_fNew = t_fMin + (t_OldVal - t_fMin) / t_fVal * v_ValueLen; 
                            t_arrKeys[t_nIndex].value = t_fNew;
                            // Only values change, so the time order and indices of the keys are
                            // preserved.
                            v_Curve.MoveKey(t_nIndex,t_arrKeys[t_nIndex]);
			            }
                    }else{
                        for (int t_nIndex = 0; t_nIndex < t_arrKeys.Length; ++t_nIndex)
			            {
                            t_arrKeys[t_nIndex].value = t_fMin + v_ValueLen;
                            v_Curve.MoveKey(t_nIndex,t_arrKeys[t_nIndex]);
			            }
                    }                    
                }
            }
        }

        public void F_Reversion()
        {
            var t_arrKeys = v_Curve.keys;
            if (t_arrKeys != null)
            {
                float t_fMin = float.MaxValue;
                float t_fMax = float.MinValue;
                for (int t_nIndex = 0; t_nIndex < t_arrKeys.Length; ++t_nIndex)
                {
                    if (t_arrKeys[t_nIndex].value > t_fMax)
                    {
                        t_fMax = t_arrKeys[t_nIndex].value;
                    }

                    if (t_arrKeys[t_nIndex].value < t_fMin)
                    {
                        t_fMin = t_arrKeys[t_nIndex].value;
                    }
                }

                for (int t_nIndex = 0; t_nIndex < t_arrKeys.Length; ++t_nIndex)
                {
                    // Mirrors each value between the extremes; keys 1, 3, 4 become 4, 2, 1.
                    t_arrKeys[t_nIndex].value = t_fMax - t_arrKeys[t_nIndex].value + t_fMin; 
                    v_Curve.MoveKey(t_nIndex, t_arrKeys[t_nIndex]);
                }
            }
        }
        /// <summary>
        /// 重置
        /// </summary>
        public void F_Reset()
        {
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public bool F_Update()
        {
            // The end test runs before time advances, so the final sample can land up to one step
            // past the last key. For example, with a span of 1 and steps of 0.1, time 1.0 still
            // advances to 1.1.
            if (m_Time <= m_KeyLen)
            {
                m_Time += Time.deltaTime * m_fSpeedZoom * v_Speed;
                m_Value = v_Curve.Evaluate(m_Time + m_fStartTime);
                return true;
            }
            else
            {
                if( v_Loop )
                {
                    // Looping rewinds without sampling, so m_Value keeps the last sample until the
                    // next call.
                    m_Time = 0;
                    return true;
                }
            }

            // Returned once playback passes the end without looping; m_Value keeps its last
            // sample.
            return false;
        }
    }
}
