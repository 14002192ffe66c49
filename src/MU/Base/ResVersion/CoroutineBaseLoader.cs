/*
 * Tracks load progress for a loader that maps its own 0-to-1 completion onto a slice of a shared
 * 0–100 scale given by m_StaPos and m_EndPos. Subclasses implement Start and call F_CountProgress
 * as work advances, and GetProgress reports the scaled value. Dispose drops all three callbacks so
 * the loader no longer reaches its listeners.
 */
using System;
using UnityEngine;
 
namespace MU.Base.ResVersion
{
    /// <summary>
    /// 一个loader 多次Start会走一遍，but 已经完成的工作文件没有再走了啊！！
    /// </summary>
    public abstract class CoroutineBaseLoader : IDisposable
    { 
        protected int m_StaPos;
        protected int m_EndPos;

        private int m_Progress = 0;

        public VoidDelegate V_CompleteCallback;
        public Action<string> V_ErrorCallback;
        public VoidDelegate V_StatCallback;

        public bool V_CountProgress = false;
         
        public CoroutineBaseLoader(bool countProgress, int staPos, int endPos)
        {
            // Out-of-range positions are only logged; the values are still stored and used as
            // given.
            if (staPos > 100 || endPos > 100)
            {
                Debuger.Log("pos 最大为100");
            }
            m_StaPos = staPos;
            m_EndPos = endPos;
            V_CountProgress = countProgress;
            if (V_CountProgress)
            {
                m_Progress = m_StaPos;
            }
        } 

        public abstract void Start();

        protected void F_CountProgress(float curSize, float totalSize)
        {
            if (V_CountProgress)
            {
                float rate =  curSize / totalSize;
                // With staPos 20, endPos 60 and half the work done, 20 + 0.5 × 40 gives 40.
                m_Progress = (int)(m_StaPos + rate * (m_EndPos - m_StaPos));
            }
        }

        public virtual int GetProgress()
        {
            return m_Progress;
        }
         
        public virtual void Dispose()
        {
            V_CompleteCallback = null;
            V_ErrorCallback = null;
            V_StatCallback = null;
        }

        /// <summary>
        /// 一个loader 可能要多次调用，after第一次完成，又要满足其他条件,loader再走
        /// </summary>
        public virtual void CheckLoadState()
        { 

        }
    }
} 
