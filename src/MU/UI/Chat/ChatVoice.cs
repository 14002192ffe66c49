using System;
using Core.Sound;
using MU.Define;
using MU.Scence.Battle.Logic;
using UnityEngine;

namespace MU.UI.Chat
{
    /// <summary>
    /// Records and plays chat voice lines. It lives on the sound manager's microphone layer
    /// (SoundManager.F_GetMicroPhone adds it); GetInstance finds it there. A recording is 16-bit
    /// mono PCM at VoiceMgr.RATE and goes out through ChatNetLogic.F_ReqVChat when it stops.
    /// </summary>
    public class ChatVoice : MonoBehaviour
    {
        /// <summary>
        /// 最长录音秒数
        /// </summary>
        public const int MAX_RECORD_SECONDS = 20;

        private static ChatVoice m_Instance;

        private AudioClip m_RecordClip;
        private float m_RecordStartTime;
        private bool m_IsRecord;
        private bool m_Cancel;
        private Action m_OnStop;
        private EM_ChatType m_ChatType;
        private long m_TargetId;
        private AudioSource m_Source;

        public static ChatVoice GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = SoundManager.GetInstance().F_GetMicroPhone();
            }
            return m_Instance;
        }

        void Awake()
        {
            m_Instance = this;
        }

        public bool IsRecord { get { return m_IsRecord; } }

        public bool IsPlayVoice { get { return m_Source != null && m_Source.isPlaying; } }

        /// <summary>
        /// Starts recording a line for the channel (and private target). Refused while a recording
        /// runs. onStop is called when the recording ends, however it ends.
        /// </summary>
        public bool F_StartRecord(Action onStop, EM_ChatType type, long targetId)
        {
            if (m_IsRecord)
            {
                return false;
            }
            m_OnStop = onStop;
            m_ChatType = type;
            m_TargetId = targetId;
            m_Cancel = false;
            m_RecordClip = Microphone.Start(null, false, MAX_RECORD_SECONDS, VoiceMgr_RATE);
            m_RecordStartTime = Time.realtimeSinceStartup;
            m_IsRecord = true;
            Invoke("F_StopRecord", MAX_RECORD_SECONDS);
            return true;
        }

        /// <summary>
        /// The recording is thrown away when it stops (the finger left the button).
        /// </summary>
        public void F_ClearRecord()
        {
            m_Cancel = true;
        }

        /// <summary>
        /// Ends the recording and sends it, unless it was cleared or is shorter than a second.
        /// </summary>
        public void F_StopRecord()
        {
            if (!m_IsRecord)
            {
                return;
            }
            CancelInvoke("F_StopRecord");
            m_IsRecord = false;
            float seconds = Mathf.Min(Time.realtimeSinceStartup - m_RecordStartTime, MAX_RECORD_SECONDS);
            Microphone.End(null);

            if (!m_Cancel && seconds >= 1f)
            {
                byte[] data = F_GetRecordData(m_RecordClip, seconds);
                ChatManager.GetInstance().V_ChatNetLogic.F_ReqVChat(m_ChatType, m_TargetId, Mathf.CeilToInt(seconds), data, 0);
            }
            m_RecordClip = null;
            if (m_OnStop != null)
            {
                Action cb = m_OnStop;
                m_OnStop = null;
                cb();
            }
        }

        /// <summary>
        /// 16-bit little-endian PCM of the recorded part; without a recorded clip (no microphone)
        /// the line is silence of the recorded length. ReqVChat carries the bytes behind a short
        /// count, so the line is cut to what that count can hold.
        /// </summary>
        public static byte[] F_GetRecordData(AudioClip clip, float seconds)
        {
            int count = Mathf.Min((int)(seconds * VoiceMgr_RATE), short.MaxValue / 2);
            float[] samples = new float[count];
            if (clip != null)
            {
                count = Mathf.Min(count, clip.samples);
                samples = new float[count];
                clip.GetData(samples, 0);
            }
            byte[] data = new byte[count * 2];
            for (int i = 0; i < count; i++)
            {
                short s = (short)(Mathf.Clamp(samples[i], -1f, 1f) * short.MaxValue);
                data[i * 2] = (byte)(s & 0xff);
                data[i * 2 + 1] = (byte)((s >> 8) & 0xff);
            }
            return data;
        }

        /// <summary>
        /// Plays a received line (the first len bytes of 16-bit PCM); voiceType is the sender's
        /// voice change, applied when the line was recorded.
        /// </summary>
        public void F_PlayVoice(byte voiceType, byte[] data, int len)
        {
            if (data == null)
            {
                return;
            }
            len = Mathf.Min(len, data.Length);
            int count = len / 2;
            float[] samples = new float[count];
            for (int i = 0; i < count; i++)
            {
                short s = (short)(data[i * 2] | (data[i * 2 + 1] << 8));
                samples[i] = s / (float)short.MaxValue;
            }
            AudioClip clip = AudioClip.Create("ChatVoice", Mathf.Max(count, 1), 1, VoiceMgr_RATE, false);
            clip.SetData(samples, 0);
            if (m_Source == null)
            {
                m_Source = gameObject.GetComponent<AudioSource>();
                if (m_Source == null)
                {
                    m_Source = gameObject.AddComponent<AudioSource>();
                }
            }
            m_Source.Stop();
            m_Source.clip = clip;
            m_Source.Play();
        }

        private const int VoiceMgr_RATE = MU.Manager.VoiceMgr.RATE;
    }
}
