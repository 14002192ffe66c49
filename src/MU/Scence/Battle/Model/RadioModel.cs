/*
 * Tracks a native radio stream through four states (none, connecting, play, stoping) and announces
 * each change with a StateChange refresh. F_Play and F_Stop send native requests through
 * PhoneHelper and move into the transitional states. The OnReceive callbacks then settle the
 * state, and SetState arms a timeout so a missing reply falls back to none. While playing,
 * OnUpdate watches the network and stops the radio when Wi-Fi is lost. OnPlayVoiceMsg lowers the
 * radio volume while voice messages play and restores it after the last one ends.
 */
using UnityEngine;
using System;
using MU.Common;
using MU.Define;
using Core.Panel;
using Core.Timer;
using MU.Manager;
using MU.Tool;
using MU.UI;

namespace MU.Scence.Battle.Model
{
    public class RadioModel : Core.MVC.Model
    {

        private RadioModel.enState m_state;
        /// <summary>
        /// Timeout for the connecting and stoping states, passed straight to TimerHeap.AddTimer as
        /// its first argument.
        /// </summary>
        const uint Time_Out = 10000;

        public RadioModel()
        {
            
        }

        /// <summary>
        /// Id of the pending connecting or stoping timeout, 0 when none is armed; SetState deletes
        /// it on every real state change so a stale timeout cannot fire against a newer state.
        /// </summary>
        private uint m_timeoutId;

        public enum enState
        {
            none,
            connecting,
            play,
            stoping
        }

        public RadioModel.enState V_state
        {
            get;
            private set;
        }

        public string V_RoomName {
            get;
            private set;
        }

        public string V_MemberId {
            get;
            private set;
        }

        //标识不提示 【断开连接】 提示
        public bool V_NoTipWhenNoWifi {
            get;
            set;
        }

        /// <summary>
        /// Set on entering play: true when the network at that moment was not Wi-Fi.
        /// </summary>
        public bool V_IsNoWifiWhenPlay {
            get;
            private set;
        }

        /// <summary>
        /// F_Stop only acts in play, where it sends the native stop and enters stoping; the
        /// SetState(none) right after cancels the stoping timeout, so a later stop reply is ignored
        /// because the state is no longer stoping.
        /// </summary>
        public void F_Release()
        {
            F_Stop();
            SetState(RadioModel.enState.none);
            V_NoTipWhenNoWifi = false;
            V_IsNoWifiWhenPlay = false;
        }

        /// <summary>
        /// Only starts from none, so calls while connecting, playing or stopping do nothing; the
        /// voice-message counter is reset so no volume ducking carries over from an earlier
        /// session.
        /// </summary>
        public void F_Play()
        {
            if (V_state != RadioModel.enState.none)
            {
                return;
            }
            m_msgCounter = 0;
            SetState(RadioModel.enState.connecting);
            PhoneHelper.GetInstance().F_PlayRadio();
        }

        /// <summary>
        /// Only acts in play; calling it while connecting does not cancel the connect, which
        /// instead ends through its reply or its timeout.
        /// </summary>
        public void F_Stop()
        {
            if (V_state != RadioModel.enState.play)
            {
                return;
            }
            SetState(RadioModel.enState.stoping);
            PhoneHelper.GetInstance().F_StopRadio();
        }

        /// <summary>
        /// Hidden when the phone version compares lower than the trimmed minimum read from a global
        /// config entry; otherwise visibility follows whether the Radio function is open.
        /// </summary>
        public bool F_IsVisible()
        {
            string version = PhoneHelper.GetInstance().F_GetPhoneVersion();
            string min = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1851).q_string_value.Trim();
            if (version.CompareVer(min) < 0)
            {
                return false;
            }
            else
            {
                return FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.Radio);
            }
        }

        /// <summary>
        /// Number of voice messages currently playing; the first one ducks the radio volume and the
        /// last one to finish restores it.
        /// </summary>
        private int m_msgCounter = 0;

        /// <summary>
        /// Network state seen on the last play entry or OnUpdate check, used to detect a change
        /// from Wi-Fi to another network.
        /// </summary>
        private bool beforeIsWifi = true;

        /// <summary>
        /// Setting the current state again returns early without a refresh. Any real change first
        /// cancels the pending timeout, then arms a new one for connecting or stoping. On play it
        /// records the network and opens or mutes the native volume according to the RadioOpen
        /// setting.
        /// </summary>
        private void SetState(RadioModel.enState s) {

            if (V_state == s)
            {
                return;
            }
            V_state = s;
            if (m_timeoutId != 0)
            {
                TimerHeap.DelTimer(m_timeoutId);
                m_timeoutId = 0;
            }
            if (s == RadioModel.enState.connecting)
            {
                m_timeoutId = TimerHeap.AddTimer(Time_Out, 0, delegate()
                {
                    // Both timeout callbacks set V_state directly instead of calling SetState.
                    // This avoids re-arming a timer. The connecting timeout still raises
                    // StateChange so listeners leave the connecting display.
                    if (this == null)
                    {
                        return;
                    }
                    if (V_state != RadioModel.enState.connecting)
                    {
                        return;
                    }
                    UIManager.GetInstance().F_ShowSystemTips(274002);
                    m_timeoutId = 0;
                    V_state = RadioModel.enState.none;
                    Refresh(EM_RadioType.StateChange);
                    
                    // The native stop is still sent after the timeout; if a success reply arrives
                    // later anyway, OnReceivePlayRadioSuccess sees none and stops the radio again.
                    PhoneHelper.GetInstance().F_StopRadio();
                }, 1);
            }
            else if (s == RadioModel.enState.stoping)
            {
                m_timeoutId = TimerHeap.AddTimer(Time_Out, 0, delegate()
                {
                    if (this == null)
                    {
                        return;
                    }
                    if (V_state != RadioModel.enState.stoping)
                    {
                        return;
                    }
                    Debuger.LogError("停止电台竟然超时");
                    m_timeoutId = 0;
                    V_state = RadioModel.enState.none;
                }, 1);
            }
            else if (s == RadioModel.enState.play)
            {
                V_IsNoWifiWhenPlay = PhoneHelper.GetInstance().F_GetCurNetType() != EM_NetType.WIFI;
                beforeIsWifi = PhoneHelper.GetInstance().F_GetCurNetType() == EM_NetType.WIFI;
                PhoneHelper.GetInstance().F_OpenRadioVolume(SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.RadioOpen));
            }
            //触发状态变变消息
            Refresh(EM_RadioType.StateChange);
        }

        /// <summary>
        /// data is split at '|' into room and member, e.g. "r1|42" gives room r1 and member 42, and
        /// missing parts become empty. A success outside connecting, such as after the timeout
        /// already fell back to none, is answered with a native stop.
        /// </summary>
        public void OnReceivePlayRadioSuccess(string data)
        {
            if (V_state != RadioModel.enState.connecting)
            {
                if (V_state != RadioModel.enState.none)
                {
                    SetState(RadioModel.enState.none);
                }
                PhoneHelper.GetInstance().F_StopRadio();
            }
            else
            {
                string[] values = data.Split('|');
                V_RoomName = values.Length > 0 ? values[0] : string.Empty;
                V_MemberId = values.Length > 1 ? values[1] : string.Empty;
                SetState(RadioModel.enState.play);
            }
        }

        /// <summary>
        /// The state always returns to none. Tips are shown only for a failure that arrives while
        /// connecting and whose code parses: codes 5 and 204 show the text after '|', and other
        /// codes show the generic tip.
        /// </summary>
        public void OnReceivePlayRadioFail(string data)
        {
            if (V_state == RadioModel.enState.connecting )
            {
                Debuger.Log("电台进入房间失败:"+data);
                int code;
                string msg;
                if (TryGetError(data, out code, out msg))
                {
                    if (code == 5 || code == 204)
                    {
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg }, false, true);
                    }
                    else
                    {
                        UIManager.GetInstance().F_ShowSystemTips(274002);
                    }
                }
            }

            SetState(RadioModel.enState.none);
        }

        /// <summary>
        /// Splits at the first '|': "5|full" gives code 5 and msg "full", "7" gives code 7 and an
        /// empty msg, and "x|y" returns false with msg "y".
        /// </summary>
        private bool TryGetError(string data, out int code, out string msg)
        {
            code = 0;
            msg = string.Empty;
            int idx = data.IndexOf("|");
            if (idx == -1)
                return int.TryParse(data, out code);
            string codestr = data.Substring(0, idx);
            msg = data.Substring(idx + 1);
            return int.TryParse(codestr, out code);
        }

        /// <summary>
        /// Both stop replies end in none, but only while stoping; replies arriving after the stop
        /// timeout or F_Release are dropped.
        /// </summary>
        public void OnReceiveStopRadioSuccess(string data)
        {
            if (V_state != RadioModel.enState.stoping)
            {
                return;
            }
            SetState(RadioModel.enState.none);
        }

        public void OnReceiveStopRadioFail(string data)
        {
            if (V_state != RadioModel.enState.stoping)
            {
                return;
            }
            SetState(RadioModel.enState.none);
        }

        //播放语音消息
        public void OnPlayVoiceMsg(float len)
        {
            // Ignored unless the radio is playing and the RadioOpen setting is on.
            if (len <= 0 || V_state != RadioModel.enState.play || !SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.RadioOpen))
            {
                return;
            }
            int volumePercent = SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.RadioVolume);
            // Volumes of 10 or less are left unchanged. Otherwise the ducked level is a tenth, at
            // least 3: 60 gives 6 and 25 gives 3.
            if (volumePercent <= 10)
            {
                return;
            }
            volumePercent = Mathf.Max((int)(volumePercent * 0.1f), 3);
            m_msgCounter++;
            if (m_msgCounter == 1)
            {
                //正在播放 
                PhoneHelper.GetInstance().F_SetRadioVolume(volumePercent); //设置成十分一音量
            }
            // Each message schedules its own end after len scaled by 1000, e.g. 2.5 gives 2500.
            // With overlapping messages of 2 and 5 the counter goes 1, then 2, then 1 when the
            // first ends and 0 when the second ends, which restores the setting volume.
            TimerHeap.AddTimer(((uint)(len*1000)), 0, delegate()
            {
                if (this == null)
                {
                    return;
                }
                if (m_msgCounter == 0)
                {
                    return;
                }
                m_msgCounter--;
                if (V_state != RadioModel.enState.play || !SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.RadioOpen))
                {
                    return;
                }
                if (m_msgCounter == 0)
                {
                    //语音播放完
                    PhoneHelper.GetInstance().F_SetRadioVolume(SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.RadioVolume));
                }
            }, 1);
        }

        /// <summary>
        /// Only a change from Wi-Fi to another network stops the radio. If play began off Wi-Fi,
        /// beforeIsWifi starts false and the radio keeps playing until the network moves to Wi-Fi
        /// and then away again.
        /// </summary>
        public void OnUpdate(params object[] arg1)
        {
            if (V_state != RadioModel.enState.play)
            {
                return;
            }

            EM_NetType current = PhoneHelper.GetInstance().F_GetCurNetType();
            if (beforeIsWifi && current != EM_NetType.WIFI)
            {
                F_Stop();
            }

            //当wifi变为非wifi时关闭
            beforeIsWifi = current == EM_NetType.WIFI;
        }

    }
}
