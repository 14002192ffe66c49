/*
 * Shows a boss name banner. F_Init picks an art-text label from an icon name and aims a position
 * tween from a start marker to an end marker, and setting V_bVisible true replays the appearance
 * animation and tween from the start. F_DelayHide schedules OnHide, and any later show or delayed
 * hide cancels the pending one.
 */
using UnityEngine;
using Core.Panel;

namespace MU.Scence.Plot
{
    public class PlotNameUI : BaseMonoBehaviour
    {
        [SerializeField]
        private Animator m_NameAni;
        [SerializeField]
        private TweenPosition m_TweenPos;
        [SerializeField]
        private GameObject m_Aword;
        [SerializeField]
        private GameObject m_StartPos;
        [SerializeField]
        private GameObject m_EndPos;
        [SerializeField]
        private UIArtLabel m_SpriteName;


        private bool m_bVisible = false;
        private bool m_bUpdate;
        public bool V_bVisible
        {
            get { return m_bVisible; }
            set {
                // Setting true cancels any pending hide, plays "tx_boss_appearance", moves m_Aword
                // to the start marker and restarts the tween. Setting false only deactivates the
                // object.
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
                if(m_bVisible)
                {
                    CancelInvoke();
                    m_NameAni.Play("tx_boss_appearance");
                    m_Aword.transform.localPosition = m_StartPos.transform.localPosition;
                    m_TweenPos.ResetToBeginning();
                    m_TweenPos.PlayForward();
                }
            }
        }

        public void F_DelayHide(float fTime)
        {
            CancelInvoke();
            // Invoke finds the method by name, so OnHide must keep that name.
            Invoke("OnHide", fTime);
        }
        private void OnHide()
        {
            V_bVisible = false;
        }

        public void F_Init(string IconName)
        {
            // The sprite stays disabled until the first Update after F_Init, which moves it to the
            // start marker first.
            var sprite = m_Aword.GetComponent<UISprite>();
            if (sprite != null)
                sprite.enabled = false;
            m_bUpdate = false;
            if (m_TweenPos != null && m_StartPos != null && m_EndPos != null)
            {
                m_TweenPos.from = m_StartPos.transform.localPosition;
                m_TweenPos.to = m_EndPos.transform.localPosition;
            }
            if (IconName != null && !string.IsNullOrEmpty(IconName) && m_SpriteName != null)
            {
                // Every "i8" is removed, and the rest is parsed, incremented and padded to four
                // digits: "i85" gives 5, then 6, then "ArtText_BossName_0006". Values of 1000 or
                // more are unpadded, and a non-numeric remainder makes int.Parse throw.
                string splitString = IconName.Replace("i8", string.Empty);
                int spriteIndex = int.Parse(splitString);
                spriteIndex += 1; //为了图片的标号同怪物的一样
                string artLabel = "ArtText_BossName_";
                if (spriteIndex < 10) {
                    artLabel = artLabel + "000" + spriteIndex;
                } else if (spriteIndex<100) {
                    artLabel = artLabel + "00" + spriteIndex;
                } else if (spriteIndex<1000) {
                    artLabel = artLabel + "0" + spriteIndex;
                } else {
                    artLabel += spriteIndex;
                }
                m_SpriteName.F_SetText(artLabel, Vector3.zero,string.Empty);
            }
            else
            {
                Debuger.LogError("剧情动画,怪物名字为空");
            }
        }

        private void Update()
        {
            // The tween endpoints are read again every frame, so the tween follows the markers if
            // they move.
            if (m_TweenPos != null && m_StartPos != null && m_EndPos != null)
            {
                m_TweenPos.from = m_StartPos.transform.localPosition;
                m_TweenPos.to = m_EndPos.transform.localPosition;
            }
            //新手引导中显示怪物名字的时候会有一帧显示在怪物正上方
            //这里将这个星星屏蔽掉
            if (!m_bUpdate)
            {
                m_bUpdate = true;
                m_Aword.transform.localPosition = m_StartPos.transform.localPosition;
                var sprite = m_Aword.GetComponent<UISprite>();
                if (sprite != null)
                    sprite.enabled = true;
            }
        }
    }
}
