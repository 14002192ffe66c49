/*
 * Drives one clickable icon in the Hawkeye find game. F_InitIconHawkeye loads the icon's sprite
 * and size from its source config, fits a BoxCollider to it, turns it by a random number of
 * quarter turns and records the start position. OnClick sends the object's instance id and either
 * the pig id or the icon id. The server reply comes back through F_RefreshResult, which shows a
 * mark. A correct answer, or any icon that has had PigReplace, shrinks the icon, then re-inits it
 * 0.7 s later with the id from F_GetHawkeyeIconSizeLess. A wrong answer shakes the icon and
 * enables clicks again after half a second.
 */
using UnityEngine;

using MU.Scence.Battle;
using MU.Manager;

using MU.Define;
using Core.Panel;
using System;
using System.Collections.Generic;
using MU.Data.Config;

namespace MU.UI {
    class PanelIconHawkeye : BaseMonoBehaviour {

        [SerializeField]
        UISprite m_SpIcon;
        [SerializeField]
        UISprite m_SpResult;
        [SerializeField]
        UISprite m_SpBackGround;

        int m_IconId;
        int m_CurBank;
        /// <summary>
        /// Half-width of the wrong-answer shake along x.
        /// </summary>
        static Vector3 m_V3ShakeRange = new Vector3(5, 0, 0);
        /// <summary>
        /// Number of quarter turns applied by IconRandRotate; F_RefreshResult uses it to place the
        /// result mark.
        /// </summary>
        int m_Dir;
        /// <summary>
        /// Offsets in multiples of the sprite's width and height, added after rotating by 90 times
        /// the key. For a 100 by 80 sprite, key 2 moves the icon by (100, 80).
        /// </summary>
        readonly Dictionary<int, Vector2> m_RotateDelta = new Dictionary<int, Vector2> {
            {0, new Vector2(0, 0)},
            {1, new Vector2(1, 0)},
            {2, new Vector2(1, 1)},
            {3, new Vector2(0, 1)},
        };

        /// <summary>
        /// Static, so it is shared by every icon instance.
        /// </summary>
        static bool showBackGround = false;

        /// <summary>
        /// Handle of the pending shrink-and-replace timer. 0 means none is pending, and this allows
        /// at most one at a time.
        /// </summary>
        uint m_ReplaceTimer = 0;
        Vector3 m_StartPosition = Vector3.zero;
        bool m_CanClick = true;
        /// <summary>
        /// Earliest time the next click is accepted, not the time of the last click.
        /// </summary>
        float m_clickTime = 0;
        /// <summary>
        /// Config id shown by PigReplace, or 0 while the icon shows its own id.
        /// </summary>
        int m_isPigIcon = 0;

        public int V_IconId
        {
            get { return m_IconId; }
        }

        public int V_PigIconId
        {
            get
            {
                return m_isPigIcon;
            }
        }

        void OnDestroy()
        {
            // Cancels the pending replace so its callback cannot run on a destroyed icon.
            if (m_ReplaceTimer > 0)
                Core.Timer.TimerHeap.DelTimer(m_ReplaceTimer);
            m_ReplaceTimer = 0;
        }

        public void PigReplace(int _pigId,bool _shake = false)
        {
            
            // The current icon's source is looked up only to compare scales with the replacement.
            CHawkeyeSource tSource = MU.Manager.DBMgr.GetInstance().V_HawkeyeConfigDB.F_GetHawkeyeSource(m_IconId);
            m_CanClick = true;
            m_isPigIcon = _pigId;
            CHawkeyeSource tData = MU.Manager.DBMgr.GetInstance().V_HawkeyeConfigDB.F_GetHawkeyeSource(_pigId);
            if (tData != null)
            {
                m_SpIcon.spriteName = tData.q_icon;
                // The sprite is resized, and the collider refitted, only when the replacement's
                // q_scale is smaller than the current icon's. Otherwise the old size and collider
                // stay.
                if (tSource != null && tSource.q_scale > tData.q_scale)
                {
                    if (CHawkeyeConfigDB.V_IconSize.ContainsKey(tData.q_scale))
                    {
                        m_SpIcon.width = (int)CHawkeyeConfigDB.V_IconSize[tData.q_scale].x;
                        m_SpIcon.height = (int)CHawkeyeConfigDB.V_IconSize[tData.q_scale].y;
                    }
                    else
                    {
                        m_SpIcon.MakePixelPerfect();
                    }
                    BoxCollider tColider = this.gameObject.GetComponent<BoxCollider>();
                    if (tColider == null)
                    {
                        tColider = this.gameObject.AddComponent<BoxCollider>();
                    }
                    if (tColider != null)
                    {
                        tColider.size = m_SpIcon.localSize;
                        tColider.center = m_SpIcon.localSize / 2;
                    }
                }
            }
            // The shake reuses a TweenPosition already on the object, swinging 15 units either
            // side of the current position. F_InitIconHawkeye disables it again.
            if(_shake)
            {
                TweenPosition tween = gameObject.GetComponent<TweenPosition>();
                if(tween != null)
                {
                    tween.enabled = true;

                    tween.from = this.transform.localPosition - new Vector3(15, 0, 0);
                    tween.to = this.transform.localPosition + new Vector3(15, 0, 0);
                }
            }
        }
        public void F_InitIconHawkeye(int pId, int pCurBank)
        {
            m_IconId = pId;
            m_CurBank = pCurBank;

            m_CanClick = true;
            m_isPigIcon = 0;
            // Captured before IconRandRotate adds its offset, so later restores return to the
            // unrotated spot.
            m_StartPosition = this.transform.localPosition;

            CHawkeyeSource tData = MU.Manager.DBMgr.GetInstance().V_HawkeyeConfigDB.F_GetHawkeyeSource(pId);
            if (tData != null)
            {
                m_SpIcon.spriteName = tData.q_icon;
                if (CHawkeyeConfigDB.V_IconSize.ContainsKey(tData.q_scale))
                {
                    m_SpIcon.width = (int)CHawkeyeConfigDB.V_IconSize[tData.q_scale].x;
                    m_SpIcon.height = (int)CHawkeyeConfigDB.V_IconSize[tData.q_scale].y;
                }
                else
                {
                    m_SpIcon.MakePixelPerfect();
                }
            }
            // NGUI sends OnClick to objects with a collider, so every icon needs this box. It is
            // added on first init and reused after that.
            BoxCollider tColider = this.gameObject.GetComponent<BoxCollider>();
            if (tColider == null)
            {
                tColider = this.gameObject.AddComponent<BoxCollider>();
            }
            if (tColider != null)
            {
                tColider.size = m_SpIcon.localSize;
                // Centring at half the size makes the box span from the local origin to localSize.
                tColider.center = m_SpIcon.localSize / 2;
            }
            m_SpResult.gameObject.SetActive(false);
            IconRandRotate();
            if (showBackGround)
            {
                ShowBackGround();
            }

            TweenPosition tween = gameObject.GetComponent<TweenPosition>();
            if (tween != null)
            {
                tween.enabled = false;
            }
        }
        public void F_RefreshResult(bool pResult)
        {
            // Clicks stay off after a correct answer until the replace timer re-inits the icon.
            m_CanClick = false;
            if (!pResult)
            {
                // This timer's handle is not kept, so OnDestroy cannot cancel it; the null check
                // keeps it from touching a destroyed icon.
                Core.Timer.TimerHeap.AddTimer(500, 0, () =>
                {
                    if (this != null)
                    {
                        m_CanClick = true;
                    }
                });
            }
            m_SpResult.gameObject.SetActive(true);
            // The mark is made pixel-perfect and then stretched to the icon's size.
            m_SpResult.spriteName = pResult ? "yingyan_0010" : "yingyan_0011";
            m_SpResult.MakePixelPerfect();
            m_SpResult.width = m_SpIcon.width;
            m_SpResult.height = m_SpIcon.height;
            // The mark sits under the rotated object, so its position is moved by its width to
            // match the quarter turn. Its world rotation is then zeroed so it stays upright.
            if(m_Dir == 0)
            {
                m_SpResult.transform.localPosition = Vector3.zero;
            }else if(m_Dir == 1)
            {
                m_SpResult.transform.localPosition = new Vector3(0, m_SpResult.width, 0);
            }
            else if(m_Dir == 2)
            {
                m_SpResult.transform.localPosition = new Vector3(m_SpResult.width, m_SpResult.width, 0);
            }
            else if(m_Dir == 3)
            {
                m_SpResult.transform.localPosition = new Vector3(m_SpResult.width, 0, 0);
            }
            
            m_SpResult.transform.rotation = Quaternion.Euler(Vector3.zero);
            
            // A pig-replaced icon takes the shrink path even on a wrong answer.
            if (pResult || m_isPigIcon > 0)
            {
                // Shrinks the icon from full size to half over 0.7 s; the 700 ms timer matches
                // this length.
                TweenScale tween = m_SpIcon.gameObject.AddComponent<TweenScale>();
                if (tween != null)
                {
                    tween.duration = 0.7f;
                    tween.from = Vector3.one;
                    tween.to = Vector3.one / 2;
                    if (m_ReplaceTimer == 0)
                    {
                        m_ReplaceTimer = Core.Timer.TimerHeap.AddTimer(700, 0, () =>
                        {
                            // Skips the reset if the mark's object is already destroyed, but still
                            // clears the handle.
                            if (m_SpResult != null && m_SpResult.gameObject != null)
                            {
                                GameObject.Destroy(tween);
                                m_SpResult.gameObject.SetActive(false);
                                m_SpIcon.transform.localScale = Vector3.one;
                                // Position and rotation are restored first, so the fresh random
                                // rotation from re-init starts from the original spot. Without
                                // this, the offsets would pile up.
                                this.transform.localPosition = m_StartPosition;
                                this.transform.localRotation = Quaternion.Euler(Vector3.zero);
                                // The icon is replaced by the id that the config returns for the
                                // current id and bank.
                                int tIdLess = MU.Manager.DBMgr.GetInstance().V_HawkeyeConfigDB.F_GetHawkeyeIconSizeLess(m_IconId, m_CurBank);
                                F_InitIconHawkeye(tIdLess, m_CurBank);
                            }
                            m_ReplaceTimer = 0;
                        });
                    }
                }

            }
            else
            {
                Vector3 curPos = this.transform.localPosition;
                TweenPosition tween = m_SpIcon.gameObject.AddComponent<TweenPosition>();
                if (tween != null)
                {
                    tween.duration = 0.08f;
                    tween.from = curPos - m_V3ShakeRange;
                    tween.to = curPos + m_V3ShakeRange;
                    // Ping-pongs 5 units either side of the current position, 0.08 s per swing.
                    // After 200 ms the tween is removed and the position restored.
                    tween.style = UITweener.Style.PingPong;
                    Core.Timer.TimerHeap.AddTimer(200, 0, () =>
                    {
                        GameObject.Destroy(tween);
                        m_SpResult.gameObject.SetActive(false);
                        m_SpIcon.transform.localPosition = curPos;
                    });
                }
            }
        }
        void OnClick()
        {
            // Accepts at most one click per half second. A click at 10.0 sets 10.5, so a click at
            // 10.3 is ignored and one at 10.6 is sent.
            if (m_CanClick && (Time.time - m_clickTime) > 0)
            {
                m_clickTime = Time.time + 0.5f;
                BattleMgr.GetInstance().V_HawkeyeNetLogic.F_ReqFindYourSisterClick(this.gameObject.GetInstanceID(),m_isPigIcon > 0 ? m_isPigIcon : m_IconId);
            }
        }

        /// <summary>
        /// Returns the UI-camera raycast hit in this object's local space. A miss gives zero, the
        /// same value as a hit exactly at the origin.
        /// </summary>
        Vector2 MousePos2Widget(Vector3 pMousePos)
        {
            Ray ray = UICamera.mainCamera.ScreenPointToRay(pMousePos);
            RaycastHit tHit;
            if (Physics.Raycast(ray, out tHit))
            {
                var localPos = transform.InverseTransformPoint(tHit.point);
                return new Vector2(localPos.x, localPos.y);
            }
            return Vector2.zero;
        }

        void IconRandRotate()
        {
            // Unity's integer Range excludes its upper bound, so this picks 0, 1 or 2 quarter
            // turns.
            m_Dir = UnityEngine.Random.Range(0, 3);
            if (m_Dir > 0)
            {
                this.transform.localRotation = Quaternion.Euler(0, 0, 90 * m_Dir);
                UISprite tSp = this.GetComponent<UISprite>();
                if (tSp != null)
                {
                    // Uses the size of the UISprite on this object, not m_SpIcon, to work out the
                    // position shift.
                    Vector3 tAdd = new Vector3(tSp.localSize.x * m_RotateDelta[m_Dir].x, tSp.localSize.y * m_RotateDelta[m_Dir].y, 0);
                    this.transform.localPosition += tAdd;
                }
                
            }
        }
        void ShowBackGround()
        {
            if(m_SpBackGround != null)
            {
                m_SpBackGround.gameObject.SetActive(true);
                m_SpBackGround.transform.localRotation = Quaternion.Euler(Vector3.zero);
                m_SpBackGround.MakePixelPerfect();
                m_SpBackGround.width = m_SpIcon.width;
                m_SpBackGround.height = m_SpIcon.height;
                // Drawn two depth steps below the icon so it stays behind it, sized and unrotated
                // to match.
                m_SpBackGround.depth = m_SpIcon.depth - 2;
            }
            
        }
    }
}
