/*
 * Bottom bar shown during plots with the player's experience bar, network ping and clock. Start
 * stores the bar's full width set in the editor, shrinks it to 0, draws the current experience,
 * and starts a repeating timer that refreshes ping and clock. OnExpChange sizes the bar as a share
 * of the current level's required experience. It animates the change with TweenWidth and plays a
 * short effect on a level-up or a large gain, using lastLevel and lastExp from the previous call.
 */
using Core.Asset;
using Core.Timer;
using MU;
using MU.Data;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.GameLogin;
using MU.Tool;
using UnityEngine;
using Core.Sound;
using MU.UI.Tip;
using System;
namespace MU.Scence.Plot
{
    public class PlotExpBarUI : Core.Panel.BaseTabPanel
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

        private uint m_TimerId;
        
        private long lastExp;
        private int lastLevel;
        
        /// <summary>
        /// Full bar width, taken from the sprite in Start before it is set to 0.
        /// </summary>
        private int m_OriWidth;

        private bool m_bVisible;
        
        private void Start()
        { 
            m_OriWidth = m_spExpBar.width;
            m_spExpBar.width = 0;
            OnExpChange();
            m_TimerId = TimerHeap.AddTimer(1000, 1000, UpdatePhoneInfo);

        }

        public bool V_bVisible
        {
            get
            {
                return m_bVisible;
            }
            set
            {
                m_bVisible = value;
                this.gameObject.SetActive(m_bVisible);
            }
        }

        protected override void OnDestroy()
        {
            if(m_TimerId > 0)
                TimerHeap.DelTimer(m_TimerId);
        }

        /// <summary>
        /// Ping comes from the login network logic's delay value; the clock is local time as HH:mm.
        /// </summary>
        private void UpdatePhoneInfo()
        {
            m_LblPing.text = string.Format("{0} ms", LoginMgr.GetInstance().V_NetLogic.V_NetDelayTime.ToString());
            System.DateTime currTime = System.DateTime.Now;
            m_LblPhoneTime.text = currTime.ToString("HH:mm");
        }

        /// <summary>
        /// Shows the exact experience numbers only while the bar is held down.
        /// </summary>
        private void OnPress(bool isPressed)
        {
            m_LblExp.gameObject.SetActive(isPressed);
        }
        
        /// <summary>
        /// Returns without changing anything when the level is 0 or the level has no config row.
        /// Width example: current 300 of 1200 with a full width of 400 gives 300*400/1200 = 100,
        /// with the product computed as long before dividing.
        /// </summary>
        private void OnExpChange(params object[] item)
        {          
            int lv =MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Level;
            if (lv == 0)
            {
                return;
            }

            CCharacter info = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel(MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job, lv);
            if (info == null)
            {
                return;
            }

            long totalExp = info.q_exp;
            long curV = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.EXP);
            m_LblExp.text = curV + "/" + totalExp;
            int w1 = (int)(curV * m_OriWidth / totalExp);

            // The first drawn value is set directly without animation.
            if (lastLevel == 0)
            {
                m_spExpBar.width = w1;                
            }
            else if (lastLevel < lv)
            {
                // Level-up: the bar fills over 0.3 s, then a one-shot finish handler empties it
                // and grows it to the new width over another 0.3 s.
                TweenWidth t1 = TweenWidth.Begin(m_spExpBar, 0.3f, m_OriWidth);
                EventDelegate.Add(t1.onFinished, ()=> 
                { 
                    t1.ResetToBeginning();
                    m_spExpBar.width = 0;
                    TweenWidth t2 = TweenWidth.Begin(m_spExpBar, 0.3f, w1);
                }, true);
                showEffect();
            }
            else
            {
                // At the same level the bar tweens over 0.6 s, and the effect plays only when the
                // gain since the last call exceeds the switch value for lastLevel.
                TweenWidth.Begin(m_spExpBar, 0.6f, w1);

                int switchExp = DBMgr.GetInstance().V_CCharacterConfigDB.F_GetExpSwitchByLevel(lastLevel); 
                if (curV - lastExp > switchExp)
                {
                    showEffect();    
                }
            }

            lastLevel = lv;
            lastExp = curV;

        }

        /// <summary>
        /// Loads the effect asynchronously and destroys it if the panel is already gone. It is
        /// placed at the bar's current right end relative to the centre (width 100, full 400 gives
        /// x = -100) and removed after 1.5 s.
        /// </summary>
        private void showEffect()
        {
            string effectURL = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UIEffect, "MainUI/tx_exp");
            Core.Asset.AssetManager.GetInstance().F_GetAsset(effectURL, (UnityEngine.Object effObj) =>
            {
                if (null == this)
                {
                    UnityEngine.Object.Destroy(effObj);
                    return;
                }
                GameObject effGo = (GameObject)effObj;
                NGUITools.SetLayer(effGo, LayerMask.NameToLayer("UI"));
                effGo.name = effectURL;
                effGo.transform.parent = this.transform;
                effGo.transform.localPosition = new Vector2(m_spExpBar.width - m_OriWidth / 2, 0);
                effGo.transform.localEulerAngles = Vector3.zero;
                GameObject.Destroy(effGo, 1.5f);
            }, true);
        }       
    }

}
