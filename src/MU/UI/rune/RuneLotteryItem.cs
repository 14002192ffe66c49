/*
 * Shows one rune config as a clickable cell. F_Refresh loads the config by model id and sets the
 * icon and coloured name. F_ShowSpecialEffect toggles an effect and a corner mark from a short
 * text code, and F_SetCanLottery tints the icon. A click first tries UtilItem's compare tip and
 * otherwise opens the RuneTips window filled with the stored config.
 */
using UnityEngine;
using MU.Common;

namespace MU.UI.rune
{
    public class RuneLotteryItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        protected GameObject m_EffectBtn;
        [SerializeField]
        protected UISprite m_CornerMark;

        /// <summary>
        /// Set by F_Refresh; when the model id has no config it is null, and a click then opens
        /// RuneTips without filling it.
        /// </summary>
        private MU.Data.Config.CRune m_Cfg;

        private void SetIcon(string pIconName)
        {
            if (string.IsNullOrEmpty(pIconName)) { return; }
            string fullPath = MU.Tool.PathHelper.GetInstance().F_GetResPath(MU.Define.EM_ResPathStyle.RuneItem, pIconName);
            MU.Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, fullPath, true, pIconName, null);
        }

        public void F_Refresh(int modelId)
        {
            m_Cfg = MU.Manager.DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(modelId);
            if (m_Cfg != null)
            {
                SetIcon(m_Cfg.q_resourse);

                string nameStr = string.Format("{0} lv.{1}", m_Cfg.q_name, m_Cfg.q_level);
                nameStr = string.Format(Localization.Get(string.Format("rune_nameColor_QualityLv{0}", m_Cfg.q_quality)), nameStr);
                m_NameLabel.text = nameStr;
            }
        }
       public void F_ShowSpecialEffect(string conf) 
        {
            // Empty or "0" hides both the effect and the corner mark.
            if (string.IsNullOrEmpty(conf) || conf == "0")
            {
                if (m_EffectBtn != null)
                {
                    m_EffectBtn.SetActive(false);
                }
                if (m_CornerMark != null)
                {
                    m_CornerMark.gameObject.SetActive(false);
                }
                return;
            }   
            // Expects "effect_corner". "1_2" shows the effect and the corner with the second
            // sprite, and "0_1" hides the effect and shows the first. A corner value other than 0,
            // 1 or 2 shows the mark with its current sprite, and a code without exactly one
            // underscore changes nothing.
            string[] arr = conf.Split('_');
            if (arr.Length == 2) 
            {
                if (m_EffectBtn != null) 
                {
                    m_EffectBtn.SetActive(int.Parse(arr[0]) == 0 ? false : true);
                }
                if (m_CornerMark != null)
                {
                    int cornerType = int.Parse(arr[1]);
                    m_CornerMark.gameObject.SetActive(cornerType == 0 ? false : true);
                    if (cornerType == 1)
                    {
                        m_CornerMark.spriteName = "jipinxunbao_0005";
                    }
                    else if (cornerType == 2)
                    {
                        m_CornerMark.spriteName = "jipinxunbao_0006";
                    }
                }
            } 
        }

        public void F_SetCanLottery(bool val)
        {
            // White leaves the icon's own colours; black tints it fully dark.
            if (val)
            {
                m_Icon.color = Color.white;
            }
            else
            {
                m_Icon.color = Color.black;
            }
        }

        public void F_SetShow(bool show)
        {
            this.gameObject.SetActive(show);
        }

        public bool F_GetShow() {
            return this.gameObject.activeSelf;
        }
        private void OnClick()
        {
            if (m_Cfg != null)
            {
                // A true result means the compare tip was shown, so the tips window is skipped.
                if (UtilItem.ShowCompaItemTip(m_Cfg.q_id))
                {
                    return;
                }
            }
 
            // The touch position is read now because the window is set up in a callback that may
            // run later.
            Vector3 pos = UICamera.lastWorldPosition;
            Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.RuneTips, true, v =>
                {
                    RuneTips tips = v as RuneTips;
                    if (m_Cfg != null)
                    {
                        tips.F_Refreh(m_Cfg);
                        tips.F_SetFramePos(pos);
                    }
                });
        }
    }
}
