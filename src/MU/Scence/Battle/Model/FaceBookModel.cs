/*
 * Holds social sharing state: share, invite and VIP service channel flags, an effect toggle, and a
 * list of share buttons built from a global config string. F_Init builds the button list. The
 * share and VIP channel setters raise refresh events through the base model's Refresh; the other
 * setters and F_Release change their fields silently.
 */
using System.Collections.Generic;
using MU.Data.Config;
using MU.Manager;
using MU.Define;
using System;

namespace MU.Scence.Battle.Model
{
    public class FaceBookModel : Core.MVC.Model
    {
        private bool m_FaceBookShare;
        private bool m_bFaceBook;
        private bool m_vipServiceChannel;
        private List<ShareInfo> m_ShareBtnList = new List<ShareInfo>();
        private bool m_bShowEffect;
        public FaceBookModel()
        {

        }

        public bool V_FaceBookShare
        {
            get
            {
                return m_FaceBookShare;
            }
            set
            {
                m_FaceBookShare = value;
                // Listeners get EM_FaceBookShare on every assignment, even when the value does not
                // change.
                F_RefreshEvent(EM_FaceBook.EM_FaceBookShare);
            }
        }

        public bool V_vipServiceChannel
        {
            get
            {
                return this.m_vipServiceChannel;
            }
            set
            {
                this.m_vipServiceChannel = value;
                F_RefreshEvent(EM_FaceBook.EM_VipServiceChannel);
            }
        }

        public List<ShareInfo> V_ShareBtnList
        {
            get
            {
                return m_ShareBtnList;
            }
        }

        public bool V_bShowEffect
        {
            get
            {
                return m_bShowEffect;
            }
            set
            {
                m_bShowEffect = value;
            }
        }

        public bool V_FaceBookInvite
        {
            get
            {
                return m_bFaceBook;
            }
            set
            {
                m_bFaceBook = value;
            }
        }

        public void F_Init()
        {
            F_InitShareButton();
        }

        public void F_InitShareButton()
        {
            CGlobal globalCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(777);
            string shareInfo = string.Empty;
            if(globalCfg != null)
            {
                shareInfo = globalCfg.q_string_value;
            }
            // The list is cleared before parsing, so each call replaces it rather than appending
            // to it; a missing config row or an empty string leaves it empty.
            m_ShareBtnList.Clear();
            if (!string.IsNullOrEmpty(shareInfo))
            {
                // Entries are separated by ';' and each entry's fields by ':': icon name, a
                // window_page_index triple, a localization key and a function id. For example
                // "icon:3_1_2:key:5" gives icon "icon", window 3, page 1, index 2, key "key" and
                // function 5. An entry with too few fields or non-numeric ids throws from indexing
                // or int.Parse.
                string[] allShareInfo = shareInfo.Split(';');
                for (int i=0; i<allShareInfo.Length; i++)
                {
                    string[] subInfo = allShareInfo[i].Split(':');
                    ShareInfo kInfo = new ShareInfo();
                    kInfo.m_IconName = subInfo[0];
                    string[] win_btn = subInfo[1].Split('_');

                    kInfo.m_winId = int.Parse(win_btn[0]);
                    kInfo.m_PageId = int.Parse(win_btn[1]);
                    kInfo.m_IndexId = int.Parse(win_btn[2]);

                    kInfo.m_FunctonId = int.Parse(subInfo[3]);
                    kInfo.m_Localization = subInfo[2];
                    m_ShareBtnList.Add(kInfo);
                } 
            }
        }

        public void F_RefreshEvent(Enum attribute, params object[] e)
        {
            Refresh(attribute, e);
        }

        /// <summary>
        /// Resets only the share flag and writes the field directly, so no refresh event is raised.
        /// </summary>
        public void F_Release()
        {
            m_FaceBookShare = false;
        }
    }
}
