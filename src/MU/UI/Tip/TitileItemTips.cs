/*
 * Shows a tip for one role title: its icon, the attributes it grants when worn and when lit, its
 * description, and how long the local player still holds it. F_Refresh stores the title id first,
 * then each Set step reads the title config or the user's title dictionary. Anchor placement runs
 * last because it compares the heights of the two filled attribute labels. Start binds the
 * title-time event so an open tip redraws itself when its own title's time changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;
using MU.Data.Config;
using MU.Entity;
using static Core.MVC.Notifier;
using MU.Base.RoleTitle;
namespace MU.UI.Tip
{
    public class TitileItemTips : Core.Panel.BaseWindow
    {
        [SerializeField]
        UITexture m_NameIcon;

        [SerializeField]
        UILabel m_WearAttrLabel;

        [SerializeField]
        UILabel m_LightAttrLabel;

        [SerializeField]
        UILabel m_DescLabel;

        [SerializeField]
        UILabel m_LostTimeLabel;

        [SerializeField]
        UIWidget m_dec;

        /// <summary>
        /// Stays -1 until F_Refresh runs; OnTitleTimeChange treats any id not above 0 as no title
        /// shown.
        /// </summary>
        int m_TitleID = -1;

        public override bool F_CheckCanOpen()
        {
            // Triggers the second-level window effect on every open check and never refuses to
            // open.
            this.ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.TitleItemTips;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        protected override void Start()
        {
            base.Start();
            this.Init(MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel);
            this.BindModel(EM_PlayerEvent.TitleTimeChange, OnTitleTimeChange);
        }


        void OnTitleTimeChange(params object[] args)
        {
            // The event's first argument is the title id; a different id means another title
            // changed, and this tip is left as it is.
            int id = (int)args[0];
            if(m_TitleID>0 && m_TitleID == id)
            {
                this.F_Refresh(id);
            }
        }

        void SetName(string iconName)
        {
            // An empty icon name leaves the icon object in whatever active state it already had.
            if(string.IsNullOrEmpty(iconName))
            {
                return;
            }
            m_NameIcon.gameObject.SetActive(true);
            // Draws from m_TitleID, not from iconName, so m_TitleID must be set before SetName is
            // called.
            BattleMgr.GetInstance().V_UserModel.F_SetPlayerTitle(m_TitleID, m_NameIcon);
            
        }


        void SetDesc(string txt)
        {
            // Config text stores line breaks as a backslash followed by n; this turns them into
            // real newlines.
            m_DescLabel.text = txt.Replace("\\n", "\n");
        }


        /// <summary>
        /// Builds one label line per "type_value" entry. The type picks the localized key
        /// "title_attr_&lt;type&gt;", and the value follows a plus sign. Entries without an
        /// underscore are skipped, and a non-numeric type makes int.Parse throw.
        /// </summary>
        void SetAttrTxt(UILabel label,string txt)
        {
            string labelStr = string.Empty;
            //[1077_700;1042_70;1086_70]
            string[] typeValues = txt.Split(new char[]{ ';' });
            for(int index =0,length = typeValues.Length;index<length;index++)
            {
                string typeValue = typeValues[index];
                string[] tv = typeValue.Split(new char[]{ '_' });
                if(tv.Length>1)
                {
                    string labelKey = "title_attr_" + tv[0];
                    EM_TitleAddAttrType attrType = (EM_TitleAddAttrType)int.Parse(tv[0]);
                    string valShow = string.Empty;
                    // These two types are divided by 100 and shown with a percent sign, so a value
                    // of 700 shows as "7%". Other types show the raw text.
                    if(attrType == EM_TitleAddAttrType.HuiXin || attrType == EM_TitleAddAttrType.ShenYou)
                    {
                        valShow = string.Format("{0}%",(int.Parse(tv[1]))/(float)100);
                    }
                    else
                    {
                        valShow = tv[1];
                    }
                    if (index < length - 1)
                    {
                        labelStr += string.Format("[fffffe]{0} [-][00ff00]+{1}[-]\n", Localization.Get(labelKey), valShow);
                    }
                    else
                    {
                        labelStr += string.Format("[fffffe]{0} [-][00ff00]+{1}[-]", Localization.Get(labelKey), valShow);
                    }
                }
            }
            label.text = labelStr;
        }

        /// <summary>
        /// Returns only the largest non-zero unit, truncated: 90000 seconds (1 day 1 hour) shows as
        /// 1 day, and 7200 shows as 2 hours. Anything under a minute, including zero or negative
        /// input, shows as 1 minute.
        /// </summary>
        string GetLeftTimeText(int secs)
        {
            string str = string.Empty;
            TimeSpan ts = new TimeSpan(0, 0, secs);
            if(ts.Days>0)
            {
                str = ts.Days.ToString() +Localization.Get("ItemTip_Static_Day");
                return str;
            }
            if (ts.Hours>0)
            {
                str = ts.Hours.ToString() + Localization.Get("title_hour");
                return str;
            }
            if (ts.Minutes > 0)
            {
                str = ts.Minutes.ToString() + Localization.Get("ItemTip_Static_Minute");
                return str;
            }
            return "1" +Localization.Get("ItemTip_Static_Minute");
        }

        void SetLostTime()
        {
            // Ownership comes from the user's title dictionary, so a configured title the player
            // lacks gets the not-owned text.
            Dictionary<int, CRoleTitle> titleDic = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Titles;
            string lostTxt=string.Empty;
            if(titleDic.ContainsKey(m_TitleID))
            {
                CRoleTitle roleTitle = titleDic[m_TitleID];
                // A present key with a null value leaves lostTxt empty, which clears the label.
                if(roleTitle!=null)
                {
                    // Forever is checked before expiry, so a permanent title never shows as
                    // expired here.
                    if(roleTitle.V_IsForever)
                    {
                        lostTxt = "[00ff00]" +Localization.Get("title_forever");
                    }
                    else if(roleTitle.V_IsOverTime)
                    {
                        lostTxt = Localization.Get("title_haveExpired");
                    }
                    else
                    {
                        lostTxt = string.Format(Localization.Get("title_afterExpired"),GetLeftTimeText(roleTitle.V_LeftTime));
                    }
                }
            }
            else
            {
                lostTxt = "[f42200]" + Localization.Get("title_not_own");
            }
            m_LostTimeLabel.text = lostTxt;
        }


        /// <summary>
        /// Anchors the top of the decoration widget to the taller attribute label; when the heights
        /// are equal, the lit-attribute label is used.
        /// </summary>
        void SetDecAnctor()
        {
            if(m_WearAttrLabel.height>m_LightAttrLabel.height)
            {
                m_dec.topAnchor.target = m_WearAttrLabel.transform;
            }
            else
            {
                m_dec.topAnchor.target = m_LightAttrLabel.transform;
            }
        }

        public void F_Refresh(int titleId)
        {
            m_TitleID =  titleId;
            //读取称号配置
            CTitle title = MU.Manager.DBMgr.GetInstance().V_TitleConfigDB.F_GetTitleInfo(titleId);
            SetName(title.q_icon);
            SetAttrTxt(m_WearAttrLabel, title.q_attribute_show);
            SetAttrTxt(m_LightAttrLabel, title.q_light_show);
            SetDesc(title.q_describe);
            SetLostTime();

            // Runs after both attribute labels are filled, so it compares the heights their new
            // text gives.
            SetDecAnctor();
        }
    }
}
