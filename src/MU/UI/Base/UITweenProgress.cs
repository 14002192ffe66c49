/*
 * Drives several UI targets from one progress value from 0 to 1: NGUI tweeners are sampled at that
 * point, GameObjects are shown or hidden by whether progress lies in a window, and sprite fill
 * follows progress. It runs in edit mode, so changing m_progress in the Inspector previews the
 * result, and Update only reapplies when progress differs from the last applied value. With a
 * positive auto-play duration, each enable restarts from 0, progress follows elapsed time, and the
 * object deactivates itself on reaching 1.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Base
{
    [ExecuteInEditMode]
    public class UITweenProgress : MonoBehaviour
    {
        [System.Serializable]
        public class GameObjectData
        {
            public GameObject go;
            public bool active;
            [Range(0f, 1f)]
            public float left;
            [Range(0f, 1f)]
            public float right = 1f;

            public void Sample(float progress)
            {
                if (go == null) return;
                // Both window ends are inclusive; with left 0.2, right 0.5 and active set,
                // progress 0.6 hides the object.
                bool isIn = progress >= left && progress <= right;
                go.SetActive(active ? isIn : !isIn);
            }
        }
        [System.Serializable]
        public class TweenData
        {
            public UITweener tween;
            public bool flip;
            List<UITweener> tweenCaches = new List<UITweener>();

            public void Cache()
            {
                tweenCaches.Clear();
                if (tween == null) return;
                // Collects every tweener on the tween's GameObject, not just the assigned one, and
                // disables them so they only move when sampled here.
                var tweens = tween.gameObject.GetComponents<UITweener>();
                foreach (var temp in tweens)
                {
                    if (temp.enabled)
                    {
                        temp.enabled = false;
                    }
                    tweenCaches.Add(temp);
                }
            }
            public void Sample(float progress)
            {
                if (flip)
                {
                    // Flipping maps 0.3 to 0.7, so the tween plays backward.
                    progress = 1f - progress;
                }
                foreach (var t in tweenCaches)
                {
                    if (t.enabled)
                    {
                        t.enabled = false;
                    }
                    t.Sample(progress, false);
                }
            }
        }
        [System.Serializable]
        public class SpriteData
        {
            public UISprite sp;
            public bool flip;

            public void Sample(float progress)
            {
                if (sp == null) return;
                if (flip)
                {
                    progress = 1f - progress;
                }
                sp.fillAmount = progress;
            }
        }

        [SerializeField, Range(0f, 1f)]
        float m_progress;

        bool m_cache;
        float m_beginTime;
        [SerializeField]
        List<TweenData> m_tweens = new List<TweenData>();
        [SerializeField]
        List<GameObjectData> m_objects = new List<GameObjectData>();
        [SerializeField]
        List<SpriteData> m_sprites = new List<SpriteData>();
        [SerializeField]
        float m_autoPlayDuration = -1f;  //自动播放时间
        /// <summary>
        /// NaN never equals any value, so the first Update always applies progress.
        /// </summary>
        float m_lastProgress = float.NaN;
        List<UITweener> m_tweenCaches = new List<UITweener>();

        void Cache()
        {
            if (m_cache) return;
            // Only set in play mode, so in the editor tweens are gathered again on each Update.
            m_cache = Application.isPlaying ? true : false;
            foreach (var temp in m_tweens)
            {
                temp.Cache();
            }
        }
        void Awake()
        {
            Cache();
        }
        void OnEnable()
        {
            if (m_autoPlayDuration > 0f)
            {
                m_beginTime = Time.time;
                F_SetProgress(0f);
            }
        }

        void Update()
        {
            Cache();
            if (Application.isPlaying && m_autoPlayDuration > 0f)
            {
                // With a 2 second duration, 1 second after enable gives progress 0.5.
                m_progress = Mathf.Clamp01((Time.time - m_beginTime) / m_autoPlayDuration);
            }
            if (m_lastProgress != m_progress)
            {
                F_SetProgress(m_progress);
            }
            //仅播放一次
            if (Application.isPlaying && m_autoPlayDuration > 0f && m_lastProgress >= 1f)
            {
                // Deactivating means this plays once per enable; F_ResetPlay enables it again.
                gameObject.SetActive(false);
            }
        }


        //设置状态[0-1]
        public void F_SetProgress(float progress)
        {
            Cache();
            m_progress = progress;
            // Recording the applied value stops Update from applying it again.
            m_lastProgress = progress;
            var clampProgress = Mathf.Clamp01(m_lastProgress);
            foreach (var temp in m_tweens)
            {
                temp.Sample(clampProgress);
            }
            foreach (var temp in m_objects)
            {
                temp.Sample(clampProgress);
            }
            foreach (var temp in m_sprites)
            {
                temp.Sample(clampProgress);
            }
        }

        //停止自动播放
        public void F_StopAutoPlay()
        {
            // Progress stays where it is; Update stops advancing it.
            m_autoPlayDuration = -1f;
        }
        public void F_ResetPlay(float duration = -1)
        {
            if (duration > 0)
            {
                this.m_autoPlayDuration = duration;
            }
            // Turning the object off and on runs OnEnable, which restarts the timer when the
            // duration is positive.
            gameObject.SetActive(false);
            gameObject.SetActive(true);
        }
        public void F_ResetStop()
        {
            // Targets are reset to the start before the object is hidden.
            F_SetProgress(0f);
            gameObject.SetActive(false);
        }
        public void F_Stop()
        {
            gameObject.SetActive(false);
        }
    }
}
