/*
 * Abstract base for gesture guides. Subclasses store a guide id and a gesture id through
 * F_SetGuideInfo, and FinishToDo reports that pair to GuideMgr. Both ids stay at -1 until they are
 * set.
 */
using MU.Scence.Battle;
using UnityEngine;


namespace MU.UI.Guide
{
    public abstract class GestureGuideBase : BaseMonoBehaviour
    {
        protected int m_GuideId = -1;
        protected int m_GestureId = -1;
        #region Method

        public abstract void F_SetGuideInfo(int guideId, int gestureId);

        protected virtual void FinishToDo()
        {
            GuideMgr.GetInstance().F_GestureFinish(m_GuideId, m_GestureId);
        }

        #endregion
    }
}
