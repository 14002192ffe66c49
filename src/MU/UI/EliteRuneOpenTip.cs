/*
 * Shows a floating tip with the number of open rune grooves, read from the rune manager's model
 * when the panel is initialised. After two seconds it plays its alpha tween forward, and once the
 * tween finishes the tip destroys its own game object.
 */
using UnityEngine;
using MU.Scence.Battle;
using MU;
using MU.Define;

namespace MU.UI
{
    public class EliteRuneOpenTip : Core.Panel.BaseFloatingPanel
    {
        [SerializeField]
        private UILabel m_txt_OpenMsg;
        [SerializeField]
        private TweenAlpha m_AlphaTween;

        #region 方法

        private void F_Refresh()
        {
            m_txt_OpenMsg.text = string.Format(Localization.Get("EliteDungeon_OpenRune"), RuneMgr.GetInstance().V_Model.V_OpenGrooveNum);

            // Invoke looks the method up by its name string, so renaming F_StartAnim stops the
            // tween from ever starting.
            Invoke("F_StartAnim", 2);

            // Destroying the whole game object here is what removes the tip from the screen.
            EventDelegate.Add(m_AlphaTween.onFinished, delegate { F_EndAnim(); });
        }

        private void F_StartAnim()
        {
            m_AlphaTween.PlayForward();
        }

        private void F_EndAnim()
        {
            GameObject.Destroy(gameObject);
        }

        #endregion 方法

        #region 重写基础
        public override Define.EM_FloatGroupType F_GetFloatType()
        {
            return Define.EM_FloatGroupType.RuneOpen;
        }

        public override void F_InitFloatingInfo(object[] pArgs)
        {
            F_Refresh();
        }
        #endregion
    }
}
