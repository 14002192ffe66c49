/*
 * Draws one stage marker of the fifth promotion. Its state is read from PromotionMgr's shared
 * model and the user's job level each time InitOrRefresh runs. The sprite is lit only when the
 * stage is reached and its chips are lit. The lock effect marks the current stage while the job
 * level is below 5. The ready effect marks passed stages, or every stage once the job level is 5
 * or higher.
 */
using Core;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Effect;
using MU.Scence.Battle;
using System.Collections.Generic;
using UnityEngine;


namespace MU.UI.Promotion
{
    /// <summary>
    /// 五转时，阶段item
    /// </summary>
    public class FifthTransStageItem : BaseMonoBehaviour
    {
        /// <summary>
        /// 阶段
        /// </summary>
        [SerializeField]
        private int m_Stage;

        /// <summary>
        /// 锁特效
        /// </summary>
        [SerializeField]
        private GameObject m_LockEff;

        /// <summary>
        /// 阶段图标
        /// </summary>
        [SerializeField]
        private UISprite m_Sprite;

        /// <summary>
        /// 表示该阶段已经完成，可以到下一阶段了
        /// </summary>
        [SerializeField]
        private GameObject m_ReadyToNextStageEff = null;

        /// <summary>
        /// Both lists are indexed by m_Stage - 1, so m_Stage must be 1 to 3.
        /// </summary>
        private static List<string> m_ActiveSpriteName = new List<string>{
            "wuzhuan_0004",
            "wuzhuan_0005",
            "wuzhuan_0006"
        };

        private static List<string> m_DisactiveSpriteName = new List<string> { 
            "wuzhuan_0015",        
            "wuzhuan_0021",        
            "wuzhuan_0022"       
        };

        #region public

        /// <summary>
        /// Example with V_FifthTransStage = 2 and job level below 5. Stage 2 gets the lock effect,
        /// no ready effect, and a lit sprite if its chips are lit. Stage 1 gets no lock and the
        /// ready effect. Stage 3 gets the unlit sprite.
        /// </summary>
        public void InitOrRefresh()
        {
            int job_stage = PromotionMgr.GetInstance().V_model.V_FifthTransStage;
            bool isActive = m_Stage <= job_stage;
            bool isNoLightChip = PromotionMgr.GetInstance().V_model.F_IsStageNoLightChip(m_Stage);


            if (this == null || gameObject == null || m_Sprite == null){return;}
            if (isActive && !isNoLightChip)
            {
                m_Sprite.spriteName = m_ActiveSpriteName[m_Stage - 1];
            }
            else
            {
                m_Sprite.spriteName = m_DisactiveSpriteName[m_Stage - 1];
            }
            // Resizes the sprite to the native size of the newly chosen image.
            m_Sprite.MakePixelPerfect();

            // A job level of 5 or higher counts every stage as complete: the lock is hidden and
            // the ready effect is shown.
            bool bUpperFive = UtilJob.F_GetJobLevel(BattleMgr.GetInstance().V_UserModel.V_Job) >= 5;

            if(job_stage==m_Stage && !bUpperFive)
            {
                m_LockEff.SetActive(true);
            }
            else
            {
                m_LockEff.SetActive(false);
            }

            if (job_stage > m_Stage || bUpperFive)
            {
                // 已完成
                SetReadyToNextStageEff(true);
            }
            else
            {
                SetReadyToNextStageEff(false);
            }
           
        }


        /// <summary>
        /// 设置是否可以升级下一阶
        /// </summary>
        private void SetReadyToNextStageEff(bool active)
        {
            if (m_ReadyToNextStageEff != null)
            {
                m_ReadyToNextStageEff.SetActive(active);
            }
        }

        #endregion


        #region 静态特效
        public void F_ShowDynamicEffect(GameObject  effect)
        {
            float lifetime = 2;
            // Plays the given effect on this item's object with a lifetime of 2.
            EffectMgr.GetInstance().F_PlayUIEffect( gameObject, effect, lifetime, null);      
        }

        #endregion
    }
         

}
