/*
 * Shows one server-group tab in the server selection window. F_Fresh must run first: it stores the
 * group name and the click callback, and writes the caption into both the selected and unselected
 * labels. OnEnable sets the toggle from the select-server manager's current group, and F_OnSelect
 * passes this tab's group to the stored callback.
 */
using System;
using UnityEngine;
using Core.Panel;
using Core.MVC;

using MU.Define;
using MU.Common;

using MU.Scence;

namespace UI.Login
{
    public class SelectServerTogView : BaseMonoBehaviour
    {
        //未选中时的group名称label
        [UnityEngine.SerializeField]
        private UILabel m_TxtGroupActive;
        //未选中时的红点
        [UnityEngine.SerializeField]
        private UISprite m_redMark;
        //选中时的group名称label
        [UnityEngine.SerializeField]
        private UILabel m_TxtGroupDisActive;
        [UnityEngine.SerializeField]
        private MyUIToggle m_TogBtn;
        //点击后，返回选择的组名称
        private Action<string> m_clickAction;
        //该按钮包含的组名称
        private string group;

        public void F_Fresh(string pGroup, Action<string> pClickAction)
        {
            m_clickAction = pClickAction;
            group = pGroup;
            
            // The recommended group gets a localized caption instead of its raw name, in both
            // label states.
            if (group == MU.Scence.GameLogin.Model.ServerListDataMode.m_recgroup)
            {
                m_TxtGroupActive.text = Localization.Get("SelectServer_toggle0");
                m_TxtGroupDisActive.text = Localization.Get("SelectServer_toggle0");
            }
            else
            {
                m_TxtGroupActive.text = group;
                m_TxtGroupDisActive.text = group;
            }
        }

        /// <summary>
        /// 该组按钮选中时,触发
        /// </summary>
        public void F_OnSelect()
        {
            // Until F_Fresh stores a callback, selecting the tab does nothing.
            if (m_clickAction != null)
            {
                m_clickAction(group);
            }
        }

        void OnEnable()
        {
            // OnEnable can run before F_Fresh assigns a group; in that case the toggle is left
            // untouched.
            if (string.IsNullOrEmpty(group))
            {
                return;
            }
            
            // This is checked again on every enable, so when the tabs are shown again only the one
            // matching the current group is on.
            if (group.Equals(MU.Scence.GameLogin.SelectServerMgr.GetInstance().V_SelectServerMode.V_CurSelGrop)) 
            {
                m_TogBtn.Set(true);
            }
            else 
            {
                m_TogBtn.Set(false);
            }
        }

        /// <summary>
        /// 设置默认状态
        /// </summary>
        public void Set(bool isSelect)
        {
            m_TogBtn.Set(isSelect);
        }
    }
}
