/*
 * Shows a kill-combo tip with the combo count drawn as digit sprites and an optional experience
 * line. F_InitTipsInfo reads the count and the experience text from the parameter array, picks one
 * or two digit sprites, fills the label from a localized format and then calls StartShow.
 * StartShow fades the tip in over 0.4 s, and 2000 ms later a timer fades it out over 0.4 s and
 * destroys the GameObject. Both fades go through F_SetTweenAlphaProperty, which reuses the same
 * TweenAlpha component and so shares the m_Tween state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using MU.Scence.Battle;
using MU.Define;
using Core.Timer;
using MU.UI;

namespace Core.Panel
{
    /// <summary>
    /// 炫耀武力连杀 新发生连杀提示
    /// </summary>
    public class AngmarComboTip : BaseTips
    {
        #region UI定义
        [SerializeField]
        private GameObject m_single;
        [SerializeField]
        private UISprite m_singleSprite;

        [SerializeField]
        private GameObject m_double;
        [SerializeField]
        private UISprite m_num;
        [SerializeField]
        private UISprite m_ten;
        [SerializeField]
        private UILabel m_expTips;
        #endregion


        private TweenAlpha m_Tween;
        private string m_combo;
        private string m_exp;
        public override void F_InitTipsInfo(object[] pPar)
        {
            // Only an empty array is rejected here, but element 1 is also read below, so the combo
            // count comes first and the experience text second.
            if (pPar.Length <= 0)
            {
                Debuger.LogError("参数长度为0");
                return;
            }
            m_combo = pPar[0].ToString();
            m_exp = pPar[1].ToString();

            // int.Parse throws if the first parameter's text is not an integer.
            int comboCount =int.Parse(m_combo);
            // Counts below 10 use a single sprite named after the digit, so 7 gives "liansha_07".
            if (comboCount < 10)
            {
                m_single.SetActive(true);
                m_double.SetActive(false);
                m_singleSprite.spriteName = "liansha_0"+ comboCount;
            }
            else
            {
                m_single.SetActive(false);
                m_double.SetActive(true);
                // Larger counts are split into ones and tens. For 23, single is 3 and ten is 2, so
                // m_num shows "liansha_03" and m_ten shows "liansha_02".
                int single = comboCount%10;
                int ten = comboCount/10;
                m_num.spriteName = "liansha_0" + single;
                m_ten.spriteName = "liansha_0" + ten;
            }

            // An empty experience value blanks the label rather than formatting the localized text
            // with nothing in it.
            if (string.IsNullOrEmpty(m_exp))
            {
                m_expTips.text = string.Empty;
            }
            else
            {
                m_expTips.text = string.Format(Localization.Get("design_WinAngmarDone_Text7"), m_exp);
            }

            m_expTips.depth = 200;
            m_expTips.pivot = UIWidget.Pivot.Center;

            StartShow();
        }


        protected override void OnCloseToDo()
        {
            
        }

        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Replace;
        }

        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.AngmarCombo;
        }

        private void StartShow()
        {
            F_SetTweenAlphaProperty(0, 1, 0.4f, () =>
            {
            });

           // The bool test on this is false once Unity has destroyed the component, so a removed
           // tip is not faded again. The fade-out ends by destroying the whole GameObject.
           Timer.TimerHeap.AddTimer(2000, 0, ()=>
           {
               if (this)
               {
                   F_SetTweenAlphaProperty(1, 0, 0.4f, () =>
                   {
                       Destroy(gameObject);
                   });
               }

            });
        }

        /// <summary>
        /// 协程中获得具体时间
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        IEnumerator Wait(float time)
        {
            // Adds each frame's deltaTime, yielding one frame per pass, until the total reaches
            // time.
            float i = 0.0f;
            while (i < time)
            {
                yield return 0;
                i += Time.deltaTime;
            }
        }
        private void F_SetTweenAlphaProperty(float from, float to, float durationTime,EventDelegate.Callback OnFinishCallBack = null)
        {
            // Each call restarts the same tween from from. SetOnFinished replaces the earlier
            // finish callback, while a null callback leaves the earlier one in place.
            m_Tween = gameObject.GetComponent<TweenAlpha>();
            m_Tween.from = from;
            m_Tween.to = to;
            m_Tween.duration = durationTime;
            m_Tween.ResetToBeginning();
            m_Tween.PlayForward();
            if (OnFinishCallBack != null)
            {
                m_Tween.SetOnFinished(OnFinishCallBack);
            }
            
        }


    }
}
