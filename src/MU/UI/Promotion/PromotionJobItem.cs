/*
 * Chapter entry in the promotion page's chapter list. F_Refresh stores the chapter index and click
 * callback, and sets the chapter title. It tints the icon white when the chapter's task is passed
 * or in progress, and black otherwise. It picks the icon sprite from the index. OnClick hands this
 * item to the stored callback, whose owner can read the index back with F_GetGroupId.
 * F_ChangeChoose toggles the selected background.
 */
using MU.Base.Task;
using MU.Common;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;
using MU.Define;
using System;
using MU.Data.Net;

namespace MU.UI.Promotion
{
    /// <summary>
    /// Content : 晋升页面-Item
    /// </summary>
    public class PromotionJobItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UISprite m_TargetIconBg;
        [SerializeField]
        private UISprite m_sp_BgActive;
        [SerializeField]
        private UILabel m_txt_titleName;
        [SerializeField]
        private UISprite m_sp_complete;
        [SerializeField]
        private UISprite m_sp_progress;

        private int pGroupIndex = -1;
        private Action<PromotionJobItem> m_clickAction;
        public void F_Refresh(int pIndex,CTaskMain pInfo, MainTaskModel m_CurTaskModel, Action<PromotionJobItem> clickAction = null,bool  pIsProgress = false)
        {
            // The index and callback are stored before the null check, so F_GetGroupId and OnClick
            // still work when pInfo is null.
            pGroupIndex = pIndex;
            m_clickAction = clickAction;

            if (pInfo != null)
            {
                // Unlike the completion tip, the index is passed as is, with no +1.
                m_txt_titleName.text = string.Format(Localization.Get("Promption_Chapter"),Util.F_Num2CNString(pIndex));

                if (m_CurTaskModel.V_ModelId > pInfo.q_taskid || pIsProgress)
                {
                    m_Icon.color = Color.white;
                    m_TargetIconBg.color = Color.white;
                }
                else
                {
                    m_Icon.color = Color.black;
                    m_TargetIconBg.color = Color.black;
                }

                // This only switches the progress marker on; this method has no branch that hides
                // it.
                if (pIsProgress)
                {
                    m_sp_progress.gameObject.SetActive(true);
                }
            }
             
            // The sprite name is built from the index even when pInfo is null: index 3 gives
            // "jieduan_03", and index 12 gives "jieduan_012".
            m_Icon.spriteName = "jieduan_0" + pIndex;
        } 
        /// <summary>
        /// 修改选中状态
        /// </summary>
        public void F_ChangeChoose(bool pActive)
        {
            m_sp_BgActive.gameObject.SetActive(pActive);
        }

        private void OnClick()
        {
            // Clicking does nothing when no callback was supplied to F_Refresh.
            if (m_clickAction != null)
            {
                m_clickAction.Invoke(this);
            }
        }
         
        public int F_GetGroupId()
        {
            return pGroupIndex;
        }
    } 
}
