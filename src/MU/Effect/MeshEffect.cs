/*
 * Fans each control call out to a serialized array of CurveRangeAni entries, so the whole set can
 * be driven as a unit. Start runs F_Init, then F_Stop(true), then F_Reset over the array, in that
 * order. Every method skips null entries and tolerates a null array. Only F_Init reports the null
 * slots.
 */
using UnityEngine;
using MU.EffectMake;
namespace MU.Effect
{
    public class MeshEffect : MonoBehaviour
    {
        [SerializeField]
        CurveRangeAni[] v_CurveRangeAniList;

        /// <summary>
        /// Returns and replaces the array itself, not a copy. Assigning a new array does not call
        /// F_Init on it, so callers must do that before starting.
        /// </summary>
        public CurveRangeAni[] V_CurveRangeAniList
        {
            get { return v_CurveRangeAniList; }
            set { v_CurveRangeAniList = value; }
        }

        void Start()
        {
            F_Init();
            F_Stop(true);
            F_Reset();
        }

        /// <summary>
        /// Initializes every non-null entry. For each null slot it logs an error naming the
        /// GameObject and the index, then carries on with the rest.
        /// </summary>
        public void F_Init()
        {
            if (null != v_CurveRangeAniList)
            {
                for (int i = 0; i < v_CurveRangeAniList.Length; ++i)
                {
                    if (null != v_CurveRangeAniList[i])
                    {
                        v_CurveRangeAniList[i].F_Init();
                    }
                    else
                    {
                        Debuger.LogError("物体:" + gameObject.name + " CurveRangeAniList " + i + " 为空");
                    }
                }
            }
        }

        /// <summary>
        /// Forwards F_Start to each non-null entry in array order.
        /// </summary>
        public void F_Start()
        {
            if (null != v_CurveRangeAniList)
            {
                for (int i = 0; i < v_CurveRangeAniList.Length; ++i)
                {
                    if (null != v_CurveRangeAniList[i])
                    {
                        v_CurveRangeAniList[i].F_Start();
                    }
                }
            }
        }

        /// <summary>
        /// Passes the same bStop flag to each non-null entry. Start uses this with true before
        /// resetting.
        /// </summary>
        public void F_Stop(bool bStop)
        {
            if (null != v_CurveRangeAniList)
            {
                for (int i = 0; i < v_CurveRangeAniList.Length; ++i)
                {
                    if (null != v_CurveRangeAniList[i])
                    {
                        v_CurveRangeAniList[i].F_Stop(bStop);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the same bLoop flag to each non-null entry.
        /// </summary>
        public void F_Loop(bool bLoop)
        {
            if (null != v_CurveRangeAniList)
            {
                for (int i = 0; i < v_CurveRangeAniList.Length; ++i)
                {
                    if (null != v_CurveRangeAniList[i])
                    {
                        v_CurveRangeAniList[i].F_Loop(bLoop);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards F_Reset to each non-null entry. Start calls this last, after the stop.
        /// </summary>
        public void F_Reset()
        {
            if (null != v_CurveRangeAniList)
            {
                for (int i = 0; i < v_CurveRangeAniList.Length; ++i)
                {
                    if (null != v_CurveRangeAniList[i])
                    {
                        v_CurveRangeAniList[i].F_Reset();
                    }
                }
            }
        }
        /// <summary>
        /// Forwards F_Reversion to each non-null entry in array order.
        /// </summary>
        public void F_Reversion()
        {
            if (null != v_CurveRangeAniList)
            {
                for (int i = 0; i < v_CurveRangeAniList.Length; ++i)
                {
                    if (null != v_CurveRangeAniList[i])
                    {
                        v_CurveRangeAniList[i].F_Reversion();
                    }
                }
            }
        }

        /// <summary>
        /// Forwards F_AddDefault to each non-null entry. A null array leaves this as a no-op.
        /// </summary>
        public void F_AddDefault()
        {
            if (null != v_CurveRangeAniList)
            {
                for (int i = 0; i < v_CurveRangeAniList.Length; ++i)
                {
                    if (null != v_CurveRangeAniList[i])
                    {
                        v_CurveRangeAniList[i].F_AddDefault();
                    }
                }
            }
        }
    }
}
