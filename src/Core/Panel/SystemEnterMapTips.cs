/*
 * Shows a map-entry banner. F_InitTipsInfo takes the map name and an optional flag, fills two
 * labels and picks which child container is visible, then schedules the rest of the sequence with
 * Invoke calls that name methods by string. Start hides the object. ShowAni turns it back on and
 * plays the tween one second after init. OnCloseWin closes the tip through UIManager and destroys
 * the object five seconds after init. Renaming ShowAni or OnCloseWin silently breaks those Invoke
 * calls.
 */
using MU.Define;
using UnityEngine;

namespace Core.Panel
{
    public class SystemEnterMapTips : BaseTips
    {
        [SerializeField]
        protected UILabel m_NameText;
        [SerializeField]
        protected UILabel m_NameText2;
        [SerializeField]
        protected UIPlayTween m_PlayTween;
        [SerializeField]
        private GameObject m_SafeTip;
        private string m_MapName = string.Empty;
        private TweenAlpha m_Tween;
        private void Start()
        {
            gameObject.SetActive(false);
        }
        public override void F_InitTipsInfo(object[] pPar)
        {
            if (pPar.Length == 0)
            {
                Debuger.LogError("参数长度为0");
                return;
            }
            // pPar[0] may be any object, and its ToString result is the name shown on both labels.
            // pPar[1] is never read.
            m_MapName = pPar[0].ToString();
            float OffsetY = 0.0f;
            if (pPar.Length >= 3)
            {
                // The third element must be a boxed int, or the cast throws. Example: {"name",
                // null, 1} shows the safe tip and "Container/two" and hides "Container/one". Any
                // other int hides the safe tip and shows "one".
                bool bShow = (int)pPar[2] == 1;
                m_SafeTip.SetActive(bShow);
                transform.FindChild("Container/two").gameObject.SetActive(bShow);
                transform.FindChild("Container/one").gameObject.SetActive(!bShow);
            }
            else
            {
                m_SafeTip.SetActive(false);
                transform.FindChild("Container/two").gameObject.SetActive(false);
                transform.FindChild("Container/one").gameObject.SetActive(true);
            }
            // Since OffsetY stays 0, the name label sits at the local origin, then resizes freely
            // around a centered pivot.
            m_NameText.transform.localPosition = new Vector3(0, OffsetY, 0);                   
            m_NameText.text = m_NameText2.text = m_MapName;
            m_NameText.depth = 200;
            m_NameText.overflowMethod = UILabel.Overflow.ResizeFreely;
            m_NameText.pivot = UIWidget.Pivot.Center;
            // Only the second label gets wider letter spacing, and only for two-character names.
            if (m_MapName.Length == 2)
            {
                m_NameText2.spacingX = 10;
            }
            Invoke("ShowAni", 1);
            Invoke("OnCloseWin", 5);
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
            return EM_TipsType.SystemEnterMapTips;
        }
        /// <summary>
        /// 显示遮罩动画
        /// </summary>
        private void ShowAni()
        {
            // Unity's overloaded equality reports a destroyed object as null, so the delayed call
            // does nothing if the tip was destroyed first.
            if (this != null)
            {
                gameObject.SetActive(true);
                m_PlayTween.gameObject.SetActive(true);
                m_PlayTween.Play(true);
            }
        }
        private void OnCloseWin()
        {
            // The close request is sent even if the object is already gone; only the Destroy call
            // is guarded.
            UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemEnterMapTips);
            if (this != null)
            {
                Destroy(gameObject);
            }
        }
    }
}
