/*
 * Shows a short-lived tip with a task name followed by its progress, such as "name(3/10)". When
 * the alpha tween finishes, the tip asks the UI manager to close the TaskNumTips tip type and
 * destroys its own GameObject. It reports itself as the TaskNumTips type with the Replace show
 * type.
 */
using MU.Define;
using UnityEngine;
using Core.Panel;

namespace MU.UI.Task
{
    public class TaskNumTips : BaseTips
    {
        [SerializeField]
        private UILabel m_Text;
        [SerializeField]
        private TweenAlpha m_TweenAlpha;

        /// <summary>
        /// pPar must hold at least three entries: the name as a string, then the current and
        /// maximum counts as boxed ints. A null entry keeps its default of "" or 0. For "A", 3, 10
        /// the label reads A(3/10); when pPar is null it reads (0/0).
        /// </summary>
        public override void F_InitTipsInfo(object[] pPar)
        {
            string strMsg = string.Empty;
            int numCurrent = 0;
            int numMax = 0;

            if (pPar != null)
            {
                //任务name
                if (pPar[0] != null)
                {
                    strMsg = (string)pPar[0];
                }
                //当前数量
                if (pPar[1] != null)
                {
                    numCurrent = (int)pPar[1];
                }
                //最大数量
                if (pPar[2] != null)
                {
                    numMax = (int)pPar[2];
                }
            }
            else
            {
                m_Text.text = string.Empty;
            }

            m_Text.text = strMsg + "(" + numCurrent + "/" + numMax + ")";

            if(m_TweenAlpha != null)
            {
                // The finish callback is registered each time the tip is initialised, and it runs
                // when the fade ends.
                m_TweenAlpha.SetOnFinished(
                () =>
                {
                    //动画结束后自动关闭
                    UIManager.GetInstance().F_CloseTips(EM_TipsType.TaskNumTips);
                    // Unity's overloaded comparison makes this false once the component has been
                    // destroyed, so Destroy is skipped in that case.
                    if (this != null)
                    {
                        Destroy(this.gameObject);
                    }
                });
            }
        }

        protected override void OnCloseToDo()
        {
        }

        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Replace;
        }

        public override MU.Define.EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.TaskNumTips;
        }
    }
}
