/*
 * Pairs activity ids with guide types through a serialized list, and attaches each guide to the
 * activity item view registered under that id. m_ActivityItemDict must already be filled when
 * InitAllGuides runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.activity
{
    [Serializable]
    public class ActivityItemGuideInfo
    {
        public int ActivityId;
        public Define.EM_GuideType GuideType;
    }
    public class PanelActivityBase : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        protected List<ActivityItemGuideInfo> m_GuideInfoList = new List<ActivityItemGuideInfo>();
        
        protected Dictionary<int, ActivityItemView> m_ActivityItemDict = new Dictionary<int, ActivityItemView>();
        public bool V_IsAniFinish = false;

        protected virtual void Start()
        {

        }

        protected void InitAllGuides()
        {
            for (int i = 0; i < m_GuideInfoList.Count; ++i)
            {
                ActivityItemGuideInfo info = m_GuideInfoList[i];
                // Null entries and ids that have no view in the dictionary are skipped silently.
                if (info != null && m_ActivityItemDict.ContainsKey(info.ActivityId))
                {
                    m_ActivityItemDict[info.ActivityId].F_AddGuide(info.GuideType);
                }
            }
           // This is set once the loop ends, whether or not any guide was added.
           V_IsAniFinish = true;
        }

    }
}
