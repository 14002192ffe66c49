/*
 * Shows the player's experience as a sprite whose width scales with exp over the exp needed for
 * the current level, plus ping, clock, network signal and battery. Start binds OnExpChange to the
 * EXP property, captures the full bar width, zeroes the bar and draws the first state. Update
 * polls signal and time every 30 frames and battery every 9000. OnExpChange compares against the
 * level and exp it last saw to choose between setting, tweening or refilling the bar after a
 * level-up, and spawns a short-lived effect on level-ups or large gains.
 */
using System;
using Core.MVC;
using MU.Data;
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;
using MU.Manager;
using MU.Data.Config;
using MU.Tool;
using MU.Scence.GameLogin;
using Core.Net.Sockets;

namespace MU.UI
{
    public class ExpBarView : View
    {
        [SerializeField]
        private UISprite m_spExpBar;
        [SerializeField]
        private UILabel m_LblExp;
        [SerializeField]
        private UISprite m_SignamIntensity;
        [SerializeField]
        private UISlider m_PhoneBattery;
        [SerializeField]
        private UILabel m_LblPing;
        [SerializeField]
        private UILabel m_LblPhoneTime;
		[SerializeField]
		private GameObject m_expEffObj;
        /// <summary>
        /// Values from the previous OnExpChange; lastLevel 0 means nothing has been drawn yet.
        /// </summary>
        private long lastExp = 0;
        private int lastLevel = 0;

        /// <summary>
        /// Full bar width as set in the editor; every target width is a fraction of it.
        /// </summary>
        int m_oriWidth;
        bool m_inited = false;

        void Start()
        {
            Init(BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_Property.EXP, OnExpChange);
            // Must be read before the next line zeroes the width, or m_oriWidth would be 0 and the
            // bar would never grow.
            m_oriWidth = m_spExpBar.width;
            m_spExpBar.width = 0;
            this.OnExpChange();
            // Set only after m_oriWidth is valid, so V_bVisible does not redraw before Start has
            // run.
            m_inited = true;
            OnBatteryLevelTimer();
        }

        void Update()
        {
            if (Time.frameCount % 30 == 0)
            {
                OnSignalTimer();
            }
            if (Time.frameCount % 9000 == 0)//9000帧大约每5分钟检测一次电量
            {
                OnBatteryLevelTimer();
            }
        }

        protected override void OnDestroy()
        {
            // Removes the callback bound in Start.
            UnBindModel(EM_Property.EXP, OnExpChange);
        }

        public bool V_bVisible
        {
            set
            {
                this.gameObject.SetActive(value);
                // Redraws on every visibility change once initialised, so the bar reflects exp
                // gained while hidden.
                if (m_inited)
                {
                    OnExpChange();
                }
            }
        }

        /// <summary>
        /// 更新信号和时间
        /// </summary>
        private void OnSignalTimer()
        {
            m_LblPing.text = string.Format("{0} ms", LoginMgr.GetInstance().V_NetLogic.V_NetDelayTime.ToString());
            DateTime date = System.DateTime.Now;
            m_LblPhoneTime.text = date.ToString("HH:mm");
            EM_NetType eNetType = PhoneHelper.GetInstance().F_GetCurNetType();
            int iSignalIntensity = PhoneHelper.GetInstance().F_GetSignalIntendity();
            switch (eNetType)
            {
                case EM_NetType._2G:
                case EM_NetType._3G:
                case EM_NetType._4G:
                    // Mobile networks use suffix 5 minus intensity, e.g. intensity 3 gives suffix
                    // 2; WIFI uses 8 minus intensity; any other type leaves the sprite unchanged.
                    m_SignamIntensity.spriteName = string.Format("zhujiemian_s_005{0}", 5 - iSignalIntensity);
                    break;
                case EM_NetType.WIFI:
                    m_SignamIntensity.spriteName = string.Format("zhujiemian_s_005{0}", 8 - iSignalIntensity);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 更新电量
        /// </summary>
        private void OnBatteryLevelTimer()
        {
            int batteryLevel = PhoneHelper.GetInstance().F_GetBatteryLevel();
            // The level is read as a percentage: 75 becomes slider value 0.75.
            m_PhoneBattery.value = batteryLevel / 100.0f;
        }

        void OnPress(bool isPressed)
        {
            // The exp text is only shown while the bar is held down.
            m_LblExp.gameObject.SetActive(isPressed);
        }

        void OnExpChange(params object[] item)
        {
            int level = BattleMgr.GetInstance().V_UserModel.V_Level;

            // Level 0 skips drawing and leaves lastLevel and lastExp untouched.
            if (level == 0)
            {
                return;
            }

            CCharacter character = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel(BattleMgr.GetInstance().V_UserModel.V_Job, level);
            if (character == null)
            {
                return;
            }
            long totalExp = character.q_exp;
            long exp = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.EXP);
            m_LblExp.text = exp + "/" + totalExp;

            // Divides as double to avoid long integer division, and clamps at 1 when exp exceeds
            // the level total; e.g. 300 of 1200 gives 0.25, and with m_oriWidth 400 the target is
            // 100.
            float rio = (float)(exp / (double)totalExp);
            if (rio > 1)
                rio = 1;
            int toWidth = (int)(rio * m_oriWidth);
            // First draw sets the width directly with no animation or effect.
            if (lastLevel == 0)
            {
                m_spExpBar.width = toWidth;
            }
            else if (lastLevel < level)
            {
                // On a level-up the bar first tweens to full width; when that finishes it restarts
                // from 0 and tweens to the new level's width if it is short of it.
                TweenWidth tweenToMax = TweenWidth.Begin(m_spExpBar, 0.3f, m_oriWidth);
                EventDelegate.Add(tweenToMax.onFinished, delegate()
                {
                    if (m_spExpBar.width < toWidth)
                    {
                        tweenToMax.ResetToBeginning();
                        m_spExpBar.width = 0;
                        TweenWidth.Begin(m_spExpBar, 0.3f, toWidth);
                    }
                    else
                    {
                        m_spExpBar.width = toWidth;
                    }
                }, true);
                showEffect();
            }
            else
            {
                // Within the same level, growth is animated but a shrink is applied at once.
                if (m_spExpBar.width < toWidth)
                {
                    TweenWidth.Begin(m_spExpBar, 0.6f, toWidth);
                }
                else
                {
                    m_spExpBar.width = toWidth;
                }
                // The effect only plays when the gain since the last call exceeds the threshold
                // configured for lastLevel.
                int switchEffect = DBMgr.GetInstance().V_CCharacterConfigDB.F_GetExpSwitchByLevel(lastLevel);
                if ((exp - lastExp) > switchEffect)
                {
                    showEffect();
                }
            }
            // Saved for the next call's level-up and gain checks.
            lastLevel = level;
            lastExp = exp;
        }

		private void showEffect() {
			// The copy is parented to this view on the UI layer, placed at the bar's current width
			// minus 640, and destroyed after 1.5 seconds.
			GameObject expEffObj = GameObject.Instantiate(m_expEffObj);
            NGUITools.SetLayer(expEffObj, LayerMask.NameToLayer("UI"));
			expEffObj.transform.parent = this.transform;
            expEffObj.transform.localPosition = new Vector2(m_spExpBar.width - 640, 0);
			expEffObj.transform.localEulerAngles = Vector3.zero;
			expEffObj.SetActive(true);
			GameObject.Destroy(expEffObj, 1.5f);
		}

    }
}
