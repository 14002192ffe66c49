/*
 * Shows the radio strip: scrolling title, play/stop button and an optional button that opens the
 * host chat channel. Start subscribes Refresh to function-open changes for Radio and to radio
 * state changes, and OnDestroy removes the radio subscription. LateUpdate polls the radio model
 * and moves the strip between two heights. Clicking the main button checks a level gate, then
 * starts, stops or reports connecting depending on the radio state.
 */
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Tool;
using UnityEngine;
using System;
using Core.Panel;
using static Core.MVC.Notifier;


namespace MU.UI.Chat
{
    public class RadioView : Core.MVC.View
    {
        [SerializeField]
        private GameObject m_activeCheck;

        [SerializeField]
        private GameObject m_activeTarget;

        [SerializeField]
        private float m_activePos;

        [SerializeField]
        private float m_inactivePos;

        [SerializeField]
        private Base.UIRoll m_roll;

        [SerializeField]
        private UILabel m_title;

        [SerializeField]
        private UISprite m_btnIcon;

        [SerializeField]
        private UIButton m_btn;

        [SerializeField]
        private UIButton m_btnHost;

        void Start()
        {
            Init(FunctionOpenMgr.GetInstance().V_Model);
            BindModel(EM_FunctionType.Radio, Refresh);
            ChatManager.GetInstance().V_Radio.AddEventHandlerEx(EM_RadioType.StateChange, Refresh);

            EventDelegate.Set(m_btn.onClick, OnClickBtn);
            EventDelegate.Set(m_btnHost.onClick, onClickHostBtn);

            // Config 1853 scales the roll speed: the int value is used when the string is empty,
            // otherwise the string is parsed; a base speed of 40 with "1.5" gives 60.
            MU.Data.Config.CGlobal configSpeed = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1853);
            float roll_up = 1f;
            if (string.IsNullOrEmpty(configSpeed.q_string_value))
            {
                roll_up = configSpeed.q_int_value;
            }
            else
            {
                roll_up = float.Parse(configSpeed.q_string_value);
            }
            // Multiplied onto the current speed, so this must run only once per instance.
            m_roll.V_speed = m_roll.V_speed * roll_up;
            // 先复位再刷新播放字幕，防止父物体上设置UIScrollView相应等值，导致播放出问题，具体值可根据实际情况调整
            m_roll.F_ResetStop();
            Refresh();
        }

        /// <summary>
        /// Removes the same Refresh handler added in Start, so a destroyed view is not called on
        /// later radio state changes.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            ChatManager.GetInstance().V_Radio.RemoveEventHandleEx(EM_RadioType.StateChange, Refresh);
        }

        void LateUpdate()
        {
            if (m_activeTarget.activeSelf)
            {
                // Polls the radio model every 30th frame, roughly twice a second at 60 fps, and
                // only while the strip is shown.
                if (Time.frameCount % 30 == 0)
                {
                    ChatManager.GetInstance().V_Radio.OnUpdate();
                }

                //切换位置
                var pos = m_activeTarget.transform.localPosition;
                // The strip sits at one of two heights depending on whether the check object is
                // active in the hierarchy; the host button's parent is moved to the same y.
                float target = m_activeCheck.activeInHierarchy ? m_activePos : m_inactivePos;
                if (pos.y != target)
                {
                    pos.y = target;
                    m_activeTarget.transform.localPosition = pos;
                    //同时设置按钮的位置
                    m_btnHost.transform.parent.localPosition = new Vector3(m_btnHost.transform.parent.localPosition.x,
                        pos.y,
                        m_btnHost.transform.parent.localPosition.z);
                }
            }
        }

        /// <summary>
        /// Arguments are ignored, so it serves as both event handler and direct call. When hidden
        /// it returns before touching the title or the roll.
        /// </summary>
        private void Refresh(params object[] args)
        {
            var model = ChatManager.GetInstance().V_Radio;
            var active = model.F_IsVisible();
            m_activeTarget.SetActive(active);
            m_btnHost.transform.parent.gameObject.SetActive(active);
            if (!active)
                return;
            //默认隐藏聊天按钮
            m_btnHost.transform.parent.gameObject.SetActive(false);
            var state = model.V_state;
            m_btnIcon.spriteName = ((state == RadioModel.enState.play || state == RadioModel.enState.stoping) ? "zhujiemian_s_0204" : "zhujiemian_s_0206");

            // Connecting and stoping states change only the icon and keep the previous title and
            // roll state.
            if (state == RadioModel.enState.play)
            {
                m_title.text = Localization.Format("design_radio_desc2", model.V_RoomName);
                m_roll.F_ResetPlay();
                //设置打开聊天窗口是否需要主播聊天开启
                bool open = false;
                MU.Data.Config.CGlobal hostData = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(7014);
                if (hostData != null && hostData.q_int_value == 1)
                {
                    open = true;
                    // Only ever sets the flag to true here; a later config value other than 1 does
                    // not clear it.
                    ChatManager.GetInstance().V_ChatModel.isHostFunctionOpen = open;
                }

                m_btnHost.transform.parent.gameObject.SetActive(open);
            }
            else if (state == RadioModel.enState.none)
            {
                m_title.text = Localization.Get("design_radio_desc1");
                m_roll.F_ResetStop();
            }
        }

        private void OnClickBtn()
        {
            long level = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
            int vip = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1852).q_int_value;
            // Config 1852 holds the minimum level; the tip 274001 is shown with that level as its
            // argument.
            if (level < vip)
            {
                UIManager.GetInstance().F_ShowSystemTips(274001, vip);
                return;
            }

            var model = ChatManager.GetInstance().V_Radio;
            var state = model.V_state;
            if (state == RadioModel.enState.none)
            {
                // The mobile-data warning is skipped when the user turned it off, on WIFI, or with
                // no network.
                if (!model.V_NoTipWhenNoWifi && PhoneHelper.GetInstance().F_GetCurNetType() != EM_NetType.WIFI && PhoneHelper.GetInstance().F_GetCurNetType() != EM_NetType.NONE)
                {
                    UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemThirdAlert, null,
                        (view) =>
                        {
                            var prefab = view as SystemThirdAlert;
                            prefab.F_Refresh(Localization.Get("design_radio_desc3"), Localization.Get("Earning_Not_tip"));
                        },
                        (type, para) =>
                        {
                            // para[0] is the confirm choice and para[1] the do-not-remind choice;
                            // cancelling leaves the radio stopped and the setting unchanged.
                            if (para != null && para.Length > 0)
                            {
                                var isOk = (bool)para[0];
                                if (isOk)
                                {
                                    model.V_NoTipWhenNoWifi = (bool)para[1];
                                    model.F_Play();
                                }
                            }
                        }, true, false);
                    return;
                }

                model.F_Play();
            }
            else if (state == RadioModel.enState.play)
            {
                // A click during stoping matches no branch and does nothing.
                model.F_Stop();
            }
            else if (state == RadioModel.enState.connecting)
            {
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, Localization.Get("design_radio_desc4"));
            }
        }

        private void onClickHostBtn()
        {
            //判断聊天按钮是否开启
            var chatIsOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.Chat);
            //判断私聊按钮是否开启
            var mailIsOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.Mail);
            //当仅且聊天、私聊都未开启时候就不打开聊天窗口
            if (!chatIsOpen && !mailIsOpen)
            {
                return;
            }
            // The callback runs with the window and switches the chat model to the HOST channel
            // with no private target.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinChat, false, (v) =>
                {
                    //切换到主播频道
                    var wndView = (WinChatView)v;
                    ChatManager.GetInstance().V_ChatModel.m_ChatUIType = EM_ChatType.HOST;
                    ChatManager.GetInstance().V_ChatModel.m_ChatPrivateName = string.Empty;
                });
        }
    }
}
