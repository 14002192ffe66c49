/*
 * Wraps a Unity AudioSource that F_Init adds to this object, scaling its volume by the manager's
 * music or sound level according to category and deferring playback of clips still loading. F_Play
 * starts streaming or already loaded clips at once; for a clip still loading it sets a flag that
 * Update checks every frame, playing once loading completes. Until F_Init runs, the other members
 * skip their work or return defaults.
 */
using UnityEngine;

namespace Core.Sound {
    public class SoundSource : MonoBehaviour
    {
        private AudioSourceRootType m_SoundType;

        private AudioSource m_AudioSource;

        /// <summary>
        /// Set by F_Play when the clip is still loading; Update plays and clears it once the load
        /// completes.
        /// </summary>
        private bool m_bLoading = false;

        private float m_fVolume = 1.0f;

        public AudioSourceRootType V_SoundType
        {
            get { return m_SoundType; }
        }

        public float V_Volume
        {
            get { return m_fVolume; }
            set
            {
                m_fVolume = value;
                if (m_AudioSource != null)
                {
                    // BackGround and Environment sources follow the manager's music volume, all
                    // other categories its sound volume; for example music volume 0.5 and
                    // m_fVolume 0.8 give 0.4.
                    if (m_SoundType == AudioSourceRootType.BackGround || m_SoundType == AudioSourceRootType.Environment)
                    {
                        m_AudioSource.volume = SoundManager.GetInstance().V_MusicVolume * m_fVolume;
                    }
                    else
                    {
                        m_AudioSource.volume = SoundManager.GetInstance().V_SoundVolume * m_fVolume;
                    }
                }
            }
        }

        public bool V_Loop
        {
            get { return m_AudioSource != null ? m_AudioSource.loop : false; }
            set
            {
                if (m_AudioSource != null)
                {
                    m_AudioSource.loop = value;
                }
            }
        }

        public AudioClip V_Clip
        {
            get { return m_AudioSource != null ? m_AudioSource.clip : null; }
            set
            {
                if (m_AudioSource != null)
                {
                    m_AudioSource.clip = value;
                }
            }
        }

        public void F_Init(AudioSourceRootType eType)
        {
            m_SoundType = eType;
            m_AudioSource = gameObject.AddComponent<AudioSource>();
        }

        public void F_Play()
        {
            // Cleared first so each call cancels any pending deferred play; a clip in another load
            // state, such as unloaded or failed, is then neither played nor queued.
            m_bLoading = false;
            
            if (m_AudioSource != null && m_AudioSource.clip != null)
            {
                if (m_AudioSource.clip.loadType == AudioClipLoadType.Streaming)
                {
                    m_AudioSource.Play();
                }
                else if (m_AudioSource.clip.loadState == AudioDataLoadState.Loaded)
                {
                    m_AudioSource.Play();
                }
                else if (m_AudioSource.clip.loadState == AudioDataLoadState.Loading)
                {
                    m_bLoading = true;
                }
            }
        }

        public bool F_IsPlaying()
        {
            if (m_AudioSource != null)
            {
                return m_AudioSource.isPlaying;
            }

            return false;
        }

        public void F_Stop()
        {
            if (m_AudioSource != null)
            {
                m_AudioSource.Stop();
            }
        }

        public void F_Clear()
        {
            if (m_AudioSource != null && m_AudioSource.clip != null)
            {
                // Destroys the clip asset itself, with asset destruction allowed, rather than only
                // detaching it from the source.
                DestroyImmediate(m_AudioSource.clip, true);
            }
        }

        void OnDestory()
        {
            if (m_AudioSource != null)
            {
                m_AudioSource = null;
            }
        }

        void Update()
        {
            if (m_bLoading)
            {
                // If the source or clip is gone, or the clip is now a streaming one, waiting stops
                // without playing.
                if (m_AudioSource != null && m_AudioSource.clip != null && m_AudioSource.clip.loadType != AudioClipLoadType.Streaming)
                {
                    if (m_AudioSource.clip.loadState == AudioDataLoadState.Loaded)
                    {
                        m_AudioSource.Play();

                        m_bLoading = false;
                    }
                }
                else
                {
                    m_bLoading = false;
                }
            }
        }
    }
}
