/*
 * Plays a collect animation for one reward slot and then removes itself. Play starts alpha and
 * position tweens on the background, label and sprite. Start hooks their finish events: the
 * background and label hide a second later, and the sprite tween's finish calls PlayFuLabel. That
 * handler runs twice. On the first pass it retargets the same tween by animeTag. On the second it
 * flies copies of the slot's items toward the bag, reopens the model and destroys this object.
 * Each timer id goes into TimerList so OnDestroy can remove pending ones.
 */
using Core.Timer;
using MU.Common;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.activity;
using MU.UI.Base;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.activity
{
    public class GetFuAnime:BaseMonoBehaviour
    {
        [SerializeField]
        public GameObject m_Bg;
        [SerializeField]
        public GameObject m_Label;
        [SerializeField]
        public GameObject m_FuLabel;
        [SerializeField]
        public GameObject m_Tx;
        [SerializeField]
        public GameObject m_AwardGetGrid;
        [SerializeField]
        public Vector3 m_Position1;
        [SerializeField]
        public Vector3 m_Position2;
        [SerializeField]
        public Vector3 m_Position3;
        [SerializeField]
        public Vector3 m_PositionBag;
        /// <summary>
        /// False until the sprite's second tween has been scheduled; it selects which pass of
        /// PlayFuLabel runs.
        /// </summary>
        private bool isPlay;
        /// <summary>
        /// Slot index 0 to 2, set by F_SetAnimeTag. It picks the sprite's target position, the grid
        /// child 2 - animeTag and the bag offset.
        /// </summary>
        private int animeTag;
        private TweenPosition tp;
        /// <summary>
        /// Ids of every timer this object schedules, removed in OnDestroy.
        /// </summary>
        private List<uint> TimerList;
        private GameObject AnimeItem;

        void Start()
        {
            isPlay = false;
            TimerList = new List<uint>();
            tp = m_FuLabel.transform.GetComponent<TweenPosition>();
            // Keeps the model closed until the final timer in PlayFuLabel opens it again.
            ActivityMgr.GetInstance().V_Model.F_SetCanOpen(false);
            // The finish handlers are attached only here, so tweens started by Play chain only
            // once Start has run.
            EventDelegate.Add(m_Bg.GetComponent<TweenPosition>().onFinished, delegate()
            {
                uint tmid=TimerHeap.AddTimer(1000, 0, () =>
                {
                    m_Bg.SetActive(false);
                });
                TimerList.Add(tmid);
            });
            EventDelegate.Add(m_Label.GetComponent<TweenPosition>().onFinished, delegate()
            {
                uint tmid=TimerHeap.AddTimer(1000, 0, () =>
                {
                    m_Label.SetActive(false);
                });
                TimerList.Add(tmid);
            });
            // PlayFuLabel stays bound for both sprite tweens, which is what drives its second
            // pass.
            EventDelegate.Add(tp.onFinished, PlayFuLabel);
        }
        public void Play()
        {
            m_Bg.GetComponent<TweenAlpha>().PlayForward();
            m_Label.GetComponent<TweenAlpha>().PlayForward();
            m_FuLabel.GetComponent<TweenAlpha>().PlayForward();
            m_Bg.GetComponent<TweenPosition>().PlayForward();
            m_Label.GetComponent<TweenPosition>().PlayForward();
            m_FuLabel.GetComponent<TweenPosition>().PlayForward();
        }
        public void F_SetFuLabel(string name)
        {
            m_FuLabel.GetComponent<UISprite>().spriteName = name;
        }
        public void F_SetAnimeTag(int tag)
        {
            animeTag = tag;
        }
        public void PlayFuLabel()
        {
            if (!isPlay)
            {
                uint tmid=TimerHeap.AddTimer(1000, 0, () =>
                {
                    // Starts from wherever the first tween left the sprite; a tag outside 0 to 2
                    // leaves tp.to unchanged.
                    tp.from = m_FuLabel.transform.localPosition;
                    switch (animeTag)
                    {
                        case 0:
                            tp.to = m_Position1;
                            break;
                        case 1:
                            tp.to = m_Position2;
                            break;
                        case 2:
                            tp.to = m_Position3;
                            break;
                    }
                    tp.ResetToBeginning();
                    tp.PlayForward();
                    isPlay = true;
                });
                TimerList.Add(tmid);
            }
            else
                if (isPlay)
                {
                    m_Tx.SetActive(true);
                    // Tag 0 uses grid child 2 and tag 2 uses child 0; that child's child 1 holds
                    // the items to copy.
                    GameObject obj = m_AwardGetGrid.transform.GetChild(2 - animeTag).GetChild(1).gameObject;
                    CollectFuItem[] m_items = obj.GetComponentsInChildren<CollectFuItem>();
                    for (int i = 0; i < m_items.Length; i++)
                    {
                        AnimeItem = NGUITools.AddChild(obj, m_items[i].gameObject);
                        GameObject tmpAnimeItem = AnimeItem;
                        // A new tween on each clone, separate from the field tp.
                        TweenPosition tp = AnimeItem.AddComponent<TweenPosition>();
                        tp.from = m_items[i].gameObject.transform.localPosition;
                        // Each slot's target sits 110 units lower; for example, tag 1 ends at
                        // m_PositionBag.y - 110.
                        tp.to = m_PositionBag + new Vector3(0, -110 * animeTag, 0);
                        tp.duration = 1.0f;
                        tp.Play();
                        EventDelegate.Add(tp.onFinished, () =>
                        {
                            GameObject.DestroyImmediate(tmpAnimeItem);

                        });
                    }
                    uint tmid=TimerHeap.AddTimer(1500, 0, () =>
                    {
                        // Advances the model to the next slot and lets it open again, then shows
                        // the slot's child 2 and destroys this animation.
                        ActivityMgr.GetInstance().V_Model.F_SetAnimeTag(animeTag + 1);
                        ActivityMgr.GetInstance().V_Model.F_SetCanOpen(true);
                        m_AwardGetGrid.transform.GetChild(2 - animeTag).GetChild(2).gameObject.SetActive(true);
                        if (this.gameObject != null)
                        {
                            GameObject.DestroyImmediate(this.gameObject);
                        }
                    });
                    TimerList.Add(tmid);
                    m_FuLabel.GetComponent<UISprite>().spriteName = "fanpaijifu_005";
                }
        }
        /// <summary>
        /// Removes every timer this object scheduled from TimerHeap, including the one that
        /// destroys it.
        /// </summary>
        void OnDestroy()
        {
            for (int i = 0; i < TimerList.Count; i++)
            {
                TimerHeap.DelTimer(TimerList[i]);
            }
        }
        
    }
}
