/*
 * Shows a dropped item in the world as a colored name label plus either an icon sprite or an
 * asynchronously loaded effect prefab, chosen by the config's drop model string. F_Refresh caches
 * the drop data, fills the label, clears old effect children and loads the new visual. For new
 * drops it then calls F_ShowAni, which plays a sound, hides the label and plays the entrance
 * animation. F_ShowAni also schedules two timers: the label returns at 800, V_Playing clears at
 * 1000, and a finish event with the drop ID follows 1400 after that.
 */
using Core.Asset;
using Core.Timer;
using MU.Common;
using MU.EffectMake;
using MU.Entity;
using MU.Manager;
using Core.Sound;
using MU.Define;
using MU.Tool;
using UnityEngine;

namespace Core.MVC
{
    public class DropItemShow : BaseMonoBehaviour
    {
        [SerializeField] private UILabel m_txt_Name;
        [SerializeField] private UISprite m_sprite_Icon;
        [SerializeField] private GameObject m_effectParent;
        [SerializeField]
        private Animator m_DropAni;//入场动画

        /// <summary>
        /// Taken from the DropItem given to F_Refresh; F_ShowAni and the timer callbacks read it
        /// later, so F_Refresh must run first.
        /// </summary>
        private CDropItem m_DropInfo;
        private DropItem m_DropModel;
        private string m_PicPath;

        /// <summary>
        /// Set true in F_ShowAni and cleared by SetDropState, which its second timer runs 1000
        /// later; the finish event is raised 1400 after that.
        /// </summary>
        public bool V_Playing;

        /// <summary>
        /// pInfo, its V_DropItem and that item's V_Cfg are dereferenced without checks, so none may
        /// be null.
        /// </summary>
        public void F_Refresh(DropItem pInfo)
        {
            m_DropModel = pInfo;
            m_DropInfo = pInfo.V_DropItem;
            if (m_txt_Name)
            {
                GetEquipColor();
            }

            m_sprite_Icon.spriteName = "null";
            // With an empty drop model, everything below is skipped, including the entrance
            // animation.
            if (!string.IsNullOrEmpty(m_DropInfo.V_Cfg.q_drop_model))
            {
                // Walks children from the last index down and destroys each, so effects loaded by
                // an earlier refresh of this view do not pile up.
                for (int i = m_effectParent.transform.childCount - 1; i >= 0; --i)
                {
                    Destroy(m_effectParent.transform.GetChild(i).gameObject);
                }

                // Models prefixed "tx_" are effect prefabs under the WordEffect path's DropItem
                // folder; any other model is an icon sprite resolved through the DropIcon path.
                if (!m_DropInfo.V_Cfg.q_drop_model.StartsWith("tx_"))
                {
                    m_PicPath =
                        PathHelper.GetInstance()
                            .F_GetResPath(EM_ResPathStyle.DropIcon, m_DropInfo.V_Cfg.q_drop_model);
                    AtlasHelper.GetInstance().F_ChangeImageAtlas(m_sprite_Icon, m_PicPath, false);
                }
                else
                {
                    string wordEpath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect,
                        "DropItem/" + m_DropInfo.V_Cfg.q_drop_model);
                    // The load is asynchronous, so the callback can run after this view has been
                    // destroyed.
                    AssetManager.GetInstance().F_GetAsset(wordEpath,obj =>
                    {
                        GameObject wordEffect = (GameObject)obj;
                        if(wordEffect != null)
                        {
                            // Unity's bool check fails once this component is destroyed; the
                            // loaded effect is then destroyed rather than parented to a dead view.
                            if (this)
                            {
                                wordEffect.transform.parent = m_effectParent.transform;
                                wordEffect.transform.localPosition = Vector3.zero;
                                wordEffect.transform.localScale = Vector3.one;
                                wordEffect.SetActive(true);
                                wordEffect.AddComponent<FaceCamera>();
                            }
                            else
                            {
                                Destroy(wordEffect);
                            }
                        }
                    });
                }
                // Only newly dropped items play the entrance; refreshing an existing drop shows it
                // without animation.
                if (m_DropModel.V_IsNewDrop)
                {
                    F_ShowAni();
                }
            }
        }


        public void F_ShowAni()
        {
            //派发播放掉落道具动画事件
            if (m_DropInfo != null && m_DropInfo.V_Cfg != null)
            {
                // Config type 0 is treated as gold (GetEquipColor labels it that way): it raises
                // the coin sound event, while other types play their own configured drop sound.
                if (m_DropInfo.V_Cfg.q_type == 0)
                {
                    EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.DropCoin);
                }
                else
                {
                    SoundManager.GetInstance().F_PlayExtendEventVoice(m_DropInfo.V_Cfg.q_drop_music);
                }
            }
            m_effectParent.SetActive(true);
            // The label stays hidden during the entrance; SetLightColor shows it again when the
            // 800 timer fires.
            m_txt_Name.gameObject.SetActive(false);
            V_Playing = true;
            m_DropAni.enabled = true;
            ActiveAnimation.Play(m_DropAni, "dropAni", AnimationOrTween.Direction.Forward,
                AnimationOrTween.EnableCondition.EnableThenPlay,
                AnimationOrTween.DisableCondition.DoNotDisable);
            TimerHeap.AddTimer(800, 0, SetLightColor);
            TimerHeap.AddTimer(1000, 0, SetDropState);
        }

        /// <summary>
        /// Builds the label text by filling the name into a color format string. For equipment, a
        /// temporary CEquipItem is built from the config, and a critical-hit drop gets an extra
        /// good attribute so the chosen color reflects it. Type 0 reads as localized gold text plus
        /// the amount, for example "+500". Other items append "*N" only when there is more than
        /// one: three of an item gives "Name*3".
        /// </summary>
        void GetEquipColor()
        {
            string name = string.Empty;
            string colorStr = string.Empty;
            if (m_DropInfo.V_IsEquip)
            {
                MU.Property.CEquipItem equip = new MU.Property.CEquipItem(m_DropInfo.V_Cfg);
                if (m_DropInfo.V_HaveCriticalHit)
                {
                    equip.V_GoodAttributes.Add((int)(EM_RoleAttribute.CriticalHit_RoleFumolOpen), 1);
                }
                colorStr = UtilItem.F_GetEquipNameColor(equip);
                name = m_DropInfo.V_Cfg.q_name;
                m_txt_Name.text = string.Format(colorStr, name);
            }
            else
            {
                if (m_DropInfo.V_Cfg.q_type == 0)
                {
                    name = Localization.Get("DropItem_Gold") + "+" + m_DropInfo.V_Num;
                }
                else
                {
                    name = m_DropInfo.V_Cfg.q_name;
                    if (m_DropInfo.V_Num > 1)
                    {
                        name = name + "*" + m_DropInfo.V_Num;
                    }
                }
                colorStr = MU.Common.Util.GetColorStr(m_DropInfo.V_Cfg.q_quality_lv);
                m_txt_Name.text = string.Format(colorStr, name);
            }
        }

        void SetLightColor()
        {
            // The timer can fire after the view is destroyed; Unity's bool check skips the work
            // then.
            if (this)
            {
                m_txt_Name.gameObject.SetActive(true);
                m_effectParent.SetActive(true);
            }
        }

        void SetDropState()
        {
            V_Playing = false;
            // The finish event goes out 1400 after V_Playing clears, 2400 after F_ShowAni started,
            // carrying the drop ID and true.
            TimerHeap.AddTimer(1400, 0, () =>
            {
                // Unity's overloaded comparison makes a destroyed view raise no event.
                if (this != null)
                {
                    EventMgr.GetInstance()
                        .RaiseEvent(EM_EventType.DropItemAnimationFinish.ToString(), m_DropInfo.V_ID, true);
                }
            });
        }
    }//Class_End
}
