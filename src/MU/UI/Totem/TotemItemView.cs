/*
 * Renders one entry in the totem list: name, icon, score, activation look, selection background
 * and red dot, all read from TotemMgr's model for m_TotemId. F_Init stores the list index m_ID and
 * the totem id, binds to the function-open model so that RefreshDot reruns on Totem function
 * events, and then fills every element. A click forwards m_ID, not the totem id, to the parent
 * PanelTotem set through F_SetParent.
 */
using UnityEngine;
using MU.Scence.Battle;
using Core.MVC;
using MU.Data.Config;
using MU.Tool;
using MU.Common;
using MU.Define;

namespace MU.UI.Totem
{
    public class TotemItemView : View
    {
        [SerializeField]
        private UILabel m_NameLabel = null;
        [SerializeField]
        private GameObject m_SelectBg = null;
        [SerializeField]
        private UITexture m_TotemIcon = null;
        [SerializeField]
        private UILabel m_Score = null;
        [SerializeField]
        private GameObject m_ActivedObj = null;
        [SerializeField]
        private GameObject m_RedMark = null;

        private bool m_IsSelect = false;
        private EM_TotemStatus m_status;
        private PanelTotem m_Parent = null;
        /// <summary>
        /// Index in the parent's list; stays -1 until F_Init runs.
        /// </summary>
        private int m_ID = -1;
        private int m_TotemId = -1;

        public void F_Init(int iId, int iTotemId)
        {
            m_ID = iId;
            m_TotemId = iTotemId;
            var _data = TotemMgr.GetInstance().V_Model.GetTotemInfo(iTotemId);
            if (_data == null)
            {
                // With no totem info, both ids are still stored, but nothing is bound and no
                // widget is filled; a non-negative m_TotemId still lets clicks and RefreshDot
                // proceed.
                return;
            }
            Init(FunctionOpenMgr.GetInstance().V_Model);
            BindModel(EM_FunctionType.Totem, RefreshDot);
            m_NameLabel.text = _data.q_name;

            //设置图标
            string icon_path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Tuteng, _data.q_icon_id);
            if (!string.IsNullOrEmpty(icon_path))
            {
                TextureAtlas.GetInstance().F_SetTexture(m_TotemIcon, EM_ResPathStyle.Tuteng, _data.q_icon_id);
            }

            // m_IsSelect starts false, so this call returns early and leaves m_SelectBg in
            // whatever state the prefab gave it.
            F_SetSelect(false);

            //设置评分
            F_RefreshScore();

            //设置激活状态
            F_RefreshActiveStatus();

            //刷新红点状态
            RefreshDot();
        }

        void RefreshDot(params object[] param)
        {
            // A negative m_TotemId, the default before F_Init, makes this a no-op.
            if (m_TotemId < 0)
                return;
            //设置红点状态
            if (TotemMgr.GetInstance().V_Model.IsTotemDotActive(m_TotemId))
            {
                m_RedMark.SetActive(true);
            }
            else
            {
                m_RedMark.SetActive(false);
            }
        }

        /// <summary>
        /// 刷新激活状态
        /// </summary>
        public void F_RefreshActiveStatus()
        {
            m_status = TotemMgr.GetInstance().V_Model.F_GetTotemStatus(m_TotemId);
            // Sleep turns the icon black and greys the texts with no score gradient. CanActive and
            // Actived both show full colour and differ only in m_ActivedObj. Any other status
            // changes nothing.
            switch (m_status)
            {
                case EM_TotemStatus.Sleep:
                    m_ActivedObj.SetActive(false);
                    m_TotemIcon.color = Color.black;
                    m_NameLabel.color = Color.gray;
                    m_Score.color = Color.gray;
                    m_Score.applyGradient = false;
                    break;
                case EM_TotemStatus.CanActive:
                    m_ActivedObj.SetActive(false);
                    m_TotemIcon.color = Color.white;
                    m_NameLabel.color = Color.white;
                    m_Score.color = Color.white;
                    m_Score.applyGradient = true;
                    break;
                case EM_TotemStatus.Actived:
                    m_ActivedObj.SetActive(true);
                    m_TotemIcon.color = Color.white;
                    m_NameLabel.color = Color.white;
                    m_Score.color = Color.white;
                    m_Score.applyGradient = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 刷新评分
        /// </summary>
        public void F_RefreshScore()
        {
            int _totemScore = TotemMgr.GetInstance().V_Model.F_GetTotemScore(m_TotemId);
            // The localized prefix is followed directly by the number, with no separator added.
            m_Score.text = Localization.Get("script_TotemItemView_desc0")+_totemScore.ToString();
        }

        public void F_SetSelect(bool isSelect)
        {
            if (m_IsSelect == isSelect)
                return;
            m_IsSelect = isSelect;
            m_SelectBg.SetActive(isSelect);
        }

        public void F_SetParent(PanelTotem parent)
        {
            m_Parent = parent;
        }

        public void Release()
        {
            // DestroyImmediate removes the object at once rather than at the end of the frame, so
            // callers must not use this view afterwards.
            DestroyImmediate(gameObject);
        }

        public void OnClick()
        {
            if (m_TotemId < 0)
                return;
            if (null!=m_Parent)
            {
                m_Parent.F_SetSelectedTotem(m_ID);
            }
        }
    }
}
