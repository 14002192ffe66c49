/*
 * Plays sounds for two global events. PlaySound looks up an event-sound config by sound type and
 * optional level, then routes its ID to the matching SoundManager channel. PlayUISound looks up a
 * UI sound by sprite name. Both handlers are registered in Start and removed in OnDestroy.
 */
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using UnityEngine;
using Core.Sound;
using Core.MVC;

namespace MU.UI.Sound
{
    /// <summary>
    /// 声音表现
    /// </summary>
    public class SoundView : View
    {
        protected void Start()
        {
            EventMgr.GetInstance().AddEventHandler(EM_EventType.PlaySound.ToString(), OnPlaySound);
			EventMgr.GetInstance().AddEventHandler(EM_EventType.PlayUISound.ToString(), OnPlayUISound);
        }


        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.PlaySound.ToString(), OnPlaySound);
			EventMgr.GetInstance().RemoveEventHandler(EM_EventType.PlayUISound.ToString(), OnPlayUISound);
            base.OnDestroy();
        }


        /// <summary>
        ///  播放特殊音效 
        /// </summary>
        /// <param name="arg1"></param>
        private void OnPlaySound(params object[] arg1)
        {
            if (arg1 != null && arg1.Length > 0)
            {
                // arg1[0] is unboxed as int before being cast to the sound type.
                EM_EventSoundType mEventSoundType = (EM_EventSoundType)(int)arg1[0];
                // The second argument is optional; when it is absent, level 0 is used for the
                // config lookup.
                int nextLevel = arg1.Length > 1 ? (int)arg1[1]:0;
                CEventsound mEventSound =DBMgr.GetInstance().V_EventSoundConfigDB.GetEventSound(mEventSoundType, nextLevel);
                if (null != mEventSound)
                {
                    // Role death picks a random sound from the role field; role death without a
                    // role entry falls through to the common ID like every other type.
                    if (mEventSoundType == EM_EventSoundType.RoleDead && !string.IsNullOrEmpty(mEventSound.q_EventSoundID_role))//角色死亡
                    {
                        SoundManager.GetInstance().F_PlayRandomSound(mEventSound.q_EventSoundID_role, SoundType.EventSound);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(mEventSound.q_EventSoundID_common))
                        {

                            try
                            {
                                // Convert.ToInt32 throws on non-numeric text, such as "abc", and
                                // the catch logs the failing value instead of letting the
                                // exception escape.
                                int soundID = System.Convert.ToInt32(mEventSound.q_EventSoundID_common);

                                // Level-up, revive, task and complete events use the event voice;
                                // coin drop and use go to the extended event voice; every other
                                // type plays as a UI sound.
                                switch (mEventSoundType) //打击音效,任务，充值
                                {
                                    case EM_EventSoundType.LevelUp:
                                    case EM_EventSoundType.ReviveSelf:
                                    case EM_EventSoundType.FinishTask:
                                    case EM_EventSoundType.ReceveTask:
									case EM_EventSoundType.CommomComplete:
                                        SoundManager.GetInstance().F_PlayEventVoice(soundID);
                                        break;
									case EM_EventSoundType.DropCoin:
									case EM_EventSoundType.UseCoin:
										SoundManager.GetInstance().F_PlayExtendEventVoice(soundID);
										break;
                                    default:
                                        SoundManager.GetInstance().F_PlayUISound(soundID);
                                        break;
                                }
                            }
                            catch (System.Exception)
                            {
                                Debuger.LogError("播放失败" + mEventSound.q_EventSoundID_common);
                            }//策划填的空
                        }
                    }
                }
            }
           
        }


		/// <summary>
		///  播放界面按钮声音
		/// </summary>
		/// <param name="arg1"></param>
		private void OnPlayUISound(params object[] arg1)
		{
			if (arg1 != null && arg1.Length > 0)
			{
				// A first argument that is not a string becomes null before the lookup.
				string name=arg1[0]as string;
				CUisound UISound =DBMgr.GetInstance().V_SoundConfigDB.F_GetUISoundBySpriteName(name);
				// A missing config or a sound ID of 0 plays nothing.
				if (null != UISound&&UISound.q_soundid!=0)
				{
					SoundManager.GetInstance().F_PlayUISound(UISound.q_soundid);
				}
			}
			
		}


    }
}
