/*
 * Plays footstep sounds at configured fractions of a looping normalized time. A new non-null
 * CEventsound makes UpdateNormalizedTime rebuild one MoveSoundPlay per semicolon-separated
 * q_moveframe entry, keyed by the entry divided by 100. Every call then forwards pNormal to all of
 * them, and each one keeps its own armed state between calls.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using MU.Data.Config;
using MU.Define;


namespace Core.Sound
{
    public class MoveSoundPlayHelper
    {
        /// <summary>
        /// A different non-null instance causes a rebuild; the same instance or null keeps the
        /// current players.
        /// </summary>
        private CEventsound m_EventSound;
        /// <summary>
        /// 播放声音的类
        /// </summary>
        Dictionary<float, MoveSoundPlay> dic = new Dictionary<float, MoveSoundPlay>();
        public MoveSoundPlayHelper()
        {

        }

        /// <summary>
        /// 更加对应的声音信息播放声音
        /// </summary>
        public void UpdateNormalizedTime(Transform  tran, float pNormal,CEventsound pEventSound)
        {
            if (pEventSound != null&&pEventSound!=m_EventSound)
            {
                dic.Clear();
                m_EventSound = pEventSound;
                string[] strings = m_EventSound.q_moveframe.Split(';');
                for (int i = 0; i < strings.Length; i++)
                {
                    // A non-numeric entry, or a repeated value that makes Add throw on a duplicate
                    // key, is logged and skipped.
                    try
                    {
                        //如果此帧也是移动的播放零时就在这播放
                        float temp = Convert.ToInt32(strings[i]) / 100f;
                        string soundName = null;
                        if (!string.IsNullOrEmpty(m_EventSound.q_EventSoundID_horse))
                        {
                            soundName = m_EventSound.q_EventSoundID_horse;
                        }

                        // Checked last, so a non-empty role id overrides the horse id.
                        if (!string.IsNullOrEmpty(m_EventSound.q_EventSoundID_role))
                        {
                            soundName = m_EventSound.q_EventSoundID_role;
                        }

                        if (string.IsNullOrEmpty(soundName))
                        {
                            Debuger.Log("没有获取到播放的声音 id：" + m_EventSound.q_id);
                            continue;
                        }

                        MoveSoundPlay moveSoundPlay = new MoveSoundPlay(soundName, temp);
                        dic.Add(temp, moveSoundPlay);
                    }
                    catch
                    {
                        Debuger.LogError("解析失败");
                    }
                }

            }

            foreach (float temp in dic.Keys)
            {
                dic[temp].UpdateSoundPlay(tran, pNormal);
            }

        }

        /// <summary>
        /// Plays once per loop: a rise in pNormal's integer part (starting from 0) arms it, then
        /// the first fraction above m_normal plays and disarms it.
        /// </summary>
        private class MoveSoundPlay
        {
            private float m_normal;
            private string m_soundSt;
            private bool m_change;
            private int m_LastRenum;
            public MoveSoundPlay(string pSound, float pNormal)
            {
                m_soundSt = pSound;
                m_normal = pNormal;
            }

            public void UpdateSoundPlay(Transform tran, float pNormal)
            {
                //小数点向上去一
                int temp = (int)pNormal;
                if (temp>m_LastRenum)
                {
                    //从前面一格移动到了后面一个
                    m_change = true;
                    //如果开播点是1那么向上去1的那个位置就是开播的地方
                    if (m_normal==1)
                    {
                        // A trigger of 1 (entry 100) is never exceeded by a fraction, so it plays
                        // at the rollover itself.
                        SoundManager.GetInstance().F_PlayRandomSound(m_soundSt, SoundType.FootStepSound);
                    }
                }

                if (m_change)
                {
                  
                    // With a trigger of 0.25: going from 0.9 to 1.1 arms it, the fraction 0.1
                    // waits, then 1.3 gives about 0.3 and plays.
                    if (  (pNormal%1)>m_normal)
                    {                     
                        SoundManager.GetInstance().F_PlayRandomSound(m_soundSt, SoundType.FootStepSound);
                        m_change = false;
                    }
                }

                m_LastRenum = temp;
        }

          
        }
    }
}
