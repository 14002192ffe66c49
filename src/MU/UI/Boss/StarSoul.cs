/*
 * Shows one star of a star-soul panel and lets the player light it. F_Init stores which soul this
 * star stands for. F_FreshState switches its sprites between the unlit, floating and lit looks. A
 * click acts only when this star's id matches the soul manager's current soul id. It then either
 * shows a not-enough-pieces tip or sends a light-up request, with the current soul id taken from
 * the model.
 */
using UnityEngine;
using MU.Manager;
using MU.Scence.Battle;
using Core.Panel;

namespace MU.UI.Boss
{
    public class StarSoul : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_sp_bg;
        [SerializeField]
        private UISprite m_sp_fore;
        [SerializeField]
        private UISprite m_sp_mark;
        [SerializeField]
        private UISprite m_sp_line;

        [HideInInspector]
        public int V_SoulId;

        private void Start()
        {
            
        }

        /// <summary>
        /// Must be called before clicks matter, since OnClick compares V_SoulId against the model's
        /// current soul id.
        /// </summary>
        public void F_Init(int pSouldId)
        {
            V_SoulId = pSouldId;
        }

        /// <summary>
        /// 根据pState状态更新界面显示状态。0表示未激活，1表示漂浮，2表示点亮
        /// </summary>
        public void F_FreshState(int pState)
        {
            // Any value other than 0 or 1 falls to the last branch and shows the lit look.
            // m_sp_line is optional, so every branch checks it for null before toggling it.
            if (pState == 0)
            {
                m_sp_bg.gameObject.SetActive(true);
                m_sp_fore.gameObject.SetActive(false);
                m_sp_mark.gameObject.SetActive(false);
                if (null != m_sp_line)
                {
                    m_sp_line.gameObject.SetActive(false);
                }
            }
            else if(pState == 1)
            {
                m_sp_bg.gameObject.SetActive(true);
                m_sp_fore.gameObject.SetActive(false);
                m_sp_mark.gameObject.SetActive(true);
                if (null != m_sp_line)
                {
                    m_sp_line.gameObject.SetActive(false);
                }
            }
            else
            {
                m_sp_bg.gameObject.SetActive(false);
                m_sp_fore.gameObject.SetActive(true);
                m_sp_mark.gameObject.SetActive(false);
                if (null != m_sp_line)
                {
                    m_sp_line.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Clicks on stars other than the current soul do nothing.
        /// </summary>
        void OnClick()
        {
            int tCurSoulId = SoulMgr.GetInstance().V_Model.V_CurSoulId;
            if (tCurSoulId == V_SoulId)
            {
                // For example, with 3 pieces held and q_nextlv_piece 5, the tip shows; with 5 or
                // more, the light-up request is sent.
                if (SoulMgr.GetInstance().V_Model.V_CurSoulCount < SoulMgr.GetInstance().V_Model.V_CurSoul.q_nextlv_piece)
                {
                    UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, new object[] { Localization.Get("StarSoul_NotEnoughSoul") });
                }
                else
                {
                    SoulMgr.GetInstance().V_NetLogic.F_ReqLightUpSoul(SoulMgr.GetInstance().V_Model.V_CurSoulId);
                }
            }
        }
    }
}
