/*
 * Shows a ring icon popup for a ring dungeon and animates it into the main UI. A caller passes a
 * ring id to F_ShowRing, which loads the icon texture asynchronously and, a second later, scales
 * the window and moves it toward the ring icon slot under the main UI's left-centre anchor. When
 * the move tween finishes, OnMoveAnimationFinish pops the icon, shows the effect, raises the
 * animation-state event and closes the window. A timer started in Start also closes it, which
 * covers the case where the move never starts.
 */
#region using

using System;
using Core;
using Core.Panel;
using Core.Timer;
using MU.Manager;
using UnityEngine;
using MU.Data.Config;
using MU.Define;
using Core.Asset;
using MU.Tool;

#endregion

namespace MU.UI
{
    public class WinRingDungeonShow : BaseWindow
    {
        #region Members

        [SerializeField]
        private TweenTransform m_UITween;
        [SerializeField]
        private TweenScale m_TweenScale;
        [SerializeField]
        private GameObject m_goEffect;
        [SerializeField]
        private TweenScale m_IconScale;
        [SerializeField]
        private UISprite m_spRingIcon;

        /// <summary>
        /// Id of the close timer started in Start, kept so OnDestroy can cancel it; 0 is treated as
        /// no timer.
        /// </summary>
        private uint m_Timer;

        private Entity.User m_User { get { return Scence.Battle.BattleMgr.GetInstance().V_UserModel; } }

        #endregion

        #region MyRegion

        /// <summary> 打开时调用
        /// </summary>
        protected override void Start()
        {
            base.Start();
            // All three tweens start disabled so nothing plays until F_ShowRing and
            // OnMoveAnimationFinish switch them on.
            m_UITween.enabled = m_TweenScale.enabled = m_IconScale.enabled = false;
            m_Timer = TimerHeap.AddTimer(4000, 0, () =>
            {
                // Unity's overloaded null check is true once the window object has been destroyed,
                // so the callback skips closing a window that is already gone.
                if (this != null)
                {
                    OnClickCloseBtn();
                }
            });
        }



        public override bool F_CheckCanOpen()
        {
            return true;
        }

        /// <summary> 销毁时调用
        /// </summary>
        protected override void OnDestroy()
        {
            if (m_Timer > 0)
            {
                TimerHeap.DelTimer(m_Timer);
            }
            base.OnDestroy();
        }



        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinRingDungeonShow;
        }

        #endregion

        #region Show Ring

        public void F_ShowRing(int pRingId)
        {
            CRing temp = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(pRingId);
            if (temp != null)
            {
                string tPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RingIcon, temp.q_icon);

                // The icon is drawn through a UITexture on the sprite's object, added on the first
                // call and reused on later ones, with its depth and size copied from the sprite.
                UITexture tex = m_spRingIcon.gameObject.GetComponent<UITexture>();
                if (tex == null)
                {
                    tex = m_spRingIcon.gameObject.AddComponent<UITexture>();
                }
                tex.depth = m_spRingIcon.depth;
                tex.width = m_spRingIcon.width;
                tex.height = m_spRingIcon.height;
                // With no atlas, the NGUI sprite draws nothing while the texture loads; the sprite
                // is disabled once the texture arrives.
                m_spRingIcon.atlas = null;
                AssetManager.GetInstance().F_GetAsset(tPath, (UnityEngine.Object go) =>
                    {
                        Texture2D img = go as Texture2D;
                        if (img != null)
                        {
                            tex.mainTexture = img;
                            m_spRingIcon.enabled = false;
                        }
                    }, typeof(Texture2D), true);
            }
            // Runs whether or not the ring config was found, so the animation still plays when the
            // id is unknown, with the sprite left as it was.
            TimerHeap.AddTimer(1000, 0, () =>
            {
                if (this == null)
                {
                    return;
                }
                m_TweenScale.enabled = true;
                m_TweenScale.duration = 1.5f;
                var win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
                // If the main UI or its anchor is missing, the move tween never starts and
                // OnMoveAnimationFinish never runs, so only the timer from Start closes the
                // window.
                if (win != null)
                {
                    Transform anchor = win.F_GetAnchorTransform(EM_MainUIAnchorType.LeftCenter_pos);
                    if (anchor != null)
                    {
                        // Reset first so the tween starts from its beginning before its target is
                        // changed.
                        this.m_UITween.ResetToBeginning();
                        // The target is the ring icon node inside the main UI's dungeon detail
                        // panel; FindChild returns null if that path is absent.
                        this.m_UITween.to = anchor.FindChild("PanelDungeonDetail/ringDungeonDetail/RingIcon");

                        this.m_UITween.enabled = true;
                        this.m_UITween.duration = 1.5f;
                        EventDelegate.Add(this.m_UITween.onFinished, OnMoveAnimationFinish);
                    }
                }
            });
        }

        /// <summary>
        /// Final step of the sequence: it pops the icon, shows the effect after 600, tells
        /// listeners the ring animation state is true, then closes the window after 1000.
        /// </summary>
        void OnMoveAnimationFinish()
        {
            m_IconScale.enabled = true;
            if (m_goEffect != null)
            {
                TimerHeap.AddTimer(600, 0, () =>
                    {
                        if (this != null && m_goEffect != null)
                        {
                            m_goEffect.SetActive(true);
                        }
                    });
            }
            EventMgr.GetInstance().RaiseEvent(EM_EventType.RingDungeonAnimationState.ToString(), new object[] { true });
            TimerHeap.AddTimer(1000, 0, () =>
                {
                    OnClickCloseBtn();
                });
        }
        #endregion



    }
}
