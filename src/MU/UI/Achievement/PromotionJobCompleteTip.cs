/*
 * Shows a slide-in notice when a promotion main task is completed, then slides it out and destroys
 * it. F_InitTipsInfo takes a task id from the first parameter, looks up its main-task config, and
 * fills a chapter title and the task name. It then plays the entry tween. When that tween
 * finishes, OnFinish removes it and starts MonveFinish. MonveFinish waits two seconds, slides
 * m_CompleteTip out with a new tween, and destroys the whole tip shortly after.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;

namespace MU.UI.Achievement
{
    /// <summary>
    /// Content : 晋升页面-完成提示
    /// </summary>
    public class PromotionJobCompleteTip : Core.Panel.BaseTips
    {
        [SerializeField]
        private UILabel m_txt_titleName;
        [SerializeField]
        private UILabel m_txt_name;

        [SerializeField]
        private GameObject m_CompleteTip;
        [SerializeField]
        private TweenPosition m_tweenPos;

        #region Override Method

        public override void F_InitTipsInfo(object[] pPar)
        {
            if ((pPar != null) && (pPar.Length > 0))
            {
                // The first parameter must be a boxed int; any other type makes this cast throw.
                int taskModelId = (int)pPar[0];

                CTaskMain taskInfo = DBMgr.GetInstance().V_TaskConfigDB.F_GetMainTaskInfoById(taskModelId);

                if (taskInfo != null)
                {
                    int chapterId = taskInfo.q_chapter_changejob;

                    // The chapter is shown one-based: a q_chapter_changejob of 0 is passed as 1 to
                    // Util.F_Num2CNString before it is inserted into the localized format.
                    m_txt_titleName.text = string.Format(Localization.Get("Promption_Chapter"), Util.F_Num2CNString(chapterId+1));
                    m_txt_name.text = taskInfo.q_name;
                }
            }
            // The tween is started even when no parameters or config were found, so the tip still
            // animates and removes itself with whatever the labels already held.
            m_tweenPos.AddOnFinished(OnFinish);
            m_tweenPos.PlayForward(); 
        }

        private void OnFinish()
        {
            // Removes the finished entry TweenPosition component; the exit motion uses a fresh
            // component added in MonveFinish.
            Destroy(m_tweenPos);
            StartCoroutine(MonveFinish());
        }

        private IEnumerator MonveFinish()
        {
            yield return new WaitForSeconds(2f);
            // The exit tween plays once over 0.2 s, moving m_CompleteTip from the origin to x =
            // -1000.
            TweenPosition newTween = m_CompleteTip.AddComponent<TweenPosition>();
            newTween.style = UITweener.Style.Once;
            newTween.duration = 0.2f;
            newTween.from = Vector3.zero;
            newTween.to = new Vector3(-1000, 0, 0);
            newTween.PlayForward(); 
            // The object is destroyed 2 s after the exit starts, so it lives about 4 s after the
            // entry tween ends.
            Destroy(gameObject, 2);
        }

        protected override void OnCloseToDo()
        {
           
        }

        /// <summary>
        /// 显示类型
        /// </summary>
        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Replace;
        }

        /// <summary>
        /// 类型
        /// </summary>
        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.PromotionJobComplete;
        }

        #endregion
    }
}
