/*
 * A tips window for one rune config. F_Refreh stores the config and fills the icon, attribute or
 * swallow text, coloured name, unlock hint and flash effect. OnShowRuneTower opens the obtain-way
 * list built from the config's q_get_type and toggles the close button. IsOpenGetWay reports
 * whether that list is showing, and clicks on the window or its close control close it through the
 * base class.
 */
using System;
using UnityEngine;
using MU.Data;
using MU.Data.Config;
using MU.Scence;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using MU.Common;
using Core.Panel;

namespace MU.UI.rune
{
    public class RuneTips : BaseWindow
    {
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_AttrLabel;
        [SerializeField]
        private UILabel m_TipLabel;
        [SerializeField]
        private Transform m_FrameTrans;
        [SerializeField]
        private WayForRuneGet m_RuneGetWay;
        [SerializeField]
        private GameObject m_FlashEff;

        private CRune m_Cfg;

        /// <summary>
        /// Opening is never refused.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            return true;
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.RuneTips;
        }

        /// <summary>
        /// True while the obtain-way list object is active.
        /// </summary>
        public bool IsOpenGetWay
        {
            get
            {
                return m_RuneGetWay.gameObject.activeSelf;
            }
        }

        private void SetAddPropertyTxt(MU.Data.Config.CRune cfg)
        {
            // Swallow-type runes show a single localized sentence, with q_swallow as {0}, instead
            // of attribute lines.
            if (cfg.q_rune_type == (int)MU.Define.EM_Rune_Type.SwallowName)
            {
                    m_AttrLabel.text = string.Format(Localization.Get("rune_Swallow_Tip"), cfg.q_swallow); 
            }
            else { 
                // An empty q_attr_type keeps the previous attribute text.
                if (string.IsNullOrEmpty(cfg.q_attr_type))
                { 
                    return; 
                }

                // Lines are appended to one string, with a newline between entries but none after
                // the last: types "1;3" give "name1 value1\nname3 value3". Mismatched list lengths
                // log the config error and keep the old text.
                string[] typeArr = cfg.q_attr_type.Split(';');
                string[] valueArr = cfg.q_attr_value.Split(';');
                int length = typeArr.Length;

                if (length > 0 && valueArr.Length >= length)
                {
                    string tempStr = string.Empty;
                    for (int i = 0; i < length; i++)
                    {
                        int idx = int.Parse(typeArr[i]);
                        tempStr += Localization.Get(string.Format("rune_add_property_{0}", idx));
                        int val = int.Parse(valueArr[i]);
                        string txt = MU.Scence.Battle.RuneMgr.GetInstance().V_Model.F_GetRunePropTxt(idx, val);
                        tempStr += txt;
                        if (i < length - 1)
                        {
                            tempStr += "\n";
                        }
                    }
                    m_AttrLabel.text = tempStr;
                }
                else
                {
                    Debuger.LogError("配置错误！");
                }
            }
        }

        private void SetIcon(string pIconName)
        {
            if (string.IsNullOrEmpty(pIconName)) { return; }
            string fullPath = MU.Tool.PathHelper.GetInstance().F_GetResPath(MU.Define.EM_ResPathStyle.RuneItem, pIconName);
            MU.Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, fullPath, true, pIconName, null);
        }

        private void SetTipTxt(int dungeonId)
        {
            // -1 marks a rune unlocked by default. Any other value is a dungeon id whose name
            // fills the localized unlock message, and an unknown id leaves the label unchanged.
            if (dungeonId == -1)
            {
                m_TipLabel.text = Localization.Get("rune_DefaultUnlock");
            }
            else
            {
                CDungeonBase cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(dungeonId);
                if (cfg != null)
                {
                    m_TipLabel.text = string.Format(Localization.Get("rune_Title_1"), cfg.q_name);
                }
            }
        }
        private void RefreshFlashEff()
        {
            if (null == m_Cfg || null == m_FlashEff) { return; }
            bool showFlashEff = false;
            // Only QualityUpName runes show the flash effect; it is hidden for every other type.
            if (m_Cfg.q_rune_type == (int)MU.Define.EM_Rune_Type.QualityUpName)
            {
                showFlashEff = true;
            }
            m_FlashEff.SetActive(showFlashEff);
        }

        public void F_Refreh(MU.Data.Config.CRune cfg)
        {
            if (cfg != null)
            {
                // A null config leaves the window showing the previous rune.
                m_Cfg = cfg;
                //图标
                SetIcon(cfg.q_resourse);
                //属性
                SetAddPropertyTxt(cfg);
                //名字
                string nameStr = string.Empty;
                // Swallow-type runes show the bare name without a level.
                if (m_Cfg.q_rune_type == (int)MU.Define.EM_Rune_Type.SwallowName)
                {
                    nameStr = m_Cfg.q_name;
                }
                else
                {
                    nameStr = string.Format("{0} lv.{1}", m_Cfg.q_name, m_Cfg.q_level);
                }
                nameStr = string.Format(Localization.Get(string.Format("rune_nameColor_QualityLv{0}", cfg.q_quality)), nameStr);
                m_NameLabel.text = nameStr;
                //开启上面板条件
                SetTipTxt(cfg.q_unlock);

                RefreshFlashEff();
            }
        }
        /// <summary>
        /// 设置面拨位置--已弃用
        /// </summary>
        /// <param name="pos">世界坐标</param>
        public void F_SetFramePos(Vector3 pos)
        {
            pos.z = 0f;
        }

        /// <summary>
        /// NGUI sends OnClick when this object is clicked, so a click on it closes the window.
        /// </summary>
        private void OnClick()
        {
            OnClickCloseBtn();
        }

        public void OnClickRuneClose()
        {
            OnClickCloseBtn();
        }

        /// <summary>
        /// The obtain list is built for the current rune; the same rune again keeps its list.
        /// </summary>
        public void OnShowRuneTower()
        {
            if (m_Cfg != null)
            {
                m_RuneGetWay.F_Refresh(m_Cfg.q_get_type);
                m_RuneGetWay.gameObject.SetActive(true);
            }
            // Each call flips the close button's visibility, even when m_Cfg is null and no list
            // is shown.
            m_CloseBtn.gameObject.SetActive(!m_CloseBtn.gameObject.activeSelf);
        }
    }
}
