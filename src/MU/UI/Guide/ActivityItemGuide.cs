/*
 * Ties a UI element's lifetime to the guides whose ids are in V_GuildId. Each guide is shown
 * through GuideMgr when the component starts. Each is hidden with true on click and with false
 * when the component is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using MU.Define;
using MU.Data;

namespace MU.UI.Guide
{
    public class ActivityItemGuide : UIGuideView
    {
        #region Method

        private void Start()
        {
            if (V_GuildId.Count > 0)
            {
                for (int i = 0; i < V_GuildId.Count; i++)
                {
                    MU.Scence.Battle.GuideMgr.GetInstance().F_ShowGuide((EM_GuideType)V_GuildId[i]);
                }
            }
        }

        private void OnClick()
        {
            if (V_GuildId.Count > 0)
            {
                for (int i = 0; i < V_GuildId.Count; i++)
                {
                    MU.Scence.Battle.GuideMgr.GetInstance().F_HideUIGuide((EM_GuideType)V_GuildId[i], true);
                }
            }
        }

        /// <summary>
        /// This hides every listed guide with false, unlike OnClick's true, and does so before the
        /// base teardown runs.
        /// </summary>
        protected override void OnDestroy()
        {
            if (V_GuildId.Count > 0)
            {
                for (int i = 0; i < V_GuildId.Count; i++)
                {
                    MU.Scence.Battle.GuideMgr.GetInstance().F_HideUIGuide((EM_GuideType)V_GuildId[i], false);
                }
            }
            
            base.OnDestroy();
        }

        #endregion
    }
}
