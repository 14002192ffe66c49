/*
 * Shows a title the player has obtained: its obtain text, its description, its name icon, and two
 * attribute lists for worn and lit bonuses. F_Refresh fills everything from a title config row and
 * keeps the row's id. The button handler uses that id to ask the server to light the title and to
 * open the role title window focused on it, then closes this window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Data.Config;
using MU.Common;
using MU.Entity;
using static Core.MVC.Notifier;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
namespace MU.UI.RoleInfo
{
    public class WinGetTitle : BaseWindow
    {
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGetTitle;
        }

        public override bool F_CheckCanOpen()
        {
            UIManager.GetInstance().F_CloseFloatingPanel(EM_FloatGroupType.GetTitleTip);
            //开启特殊二级面板效果
            ShowSecondLevelWindowEffect();
            return true;
        }

        /// <summary>
        /// The image is set by F_SetPlayerTitle from m_TitleID, which F_Refresh assigns before
        /// calling here.
        /// </summary>
        private void SetNameIcon(string iconName)
        {
            m_NameIcon.gameObject.SetActive(true);
            BattleMgr.GetInstance().V_UserModel.F_SetPlayerTitle(m_TitleID, m_NameIcon);
        }

        [SerializeField]
        private UITexture m_NameIcon;

        [SerializeField]
        private UILabel m_get_describe;
        [SerializeField]
        private UILabel m_describe;

        [SerializeField]
        private List<PropertyItem> m_WearInfoList;

        [SerializeField]
        private List<PropertyItem> m_LightInfoList;

        /// <summary>
        /// A null row leaves the window unchanged.
        /// </summary>
        public void F_Refresh(CTitle cTitle)
        {
            if(null != cTitle)
            {
                m_TitleID = cTitle.q_titleid;
                m_get_describe.text = cTitle.q_get_describe;
                m_describe.text = cTitle.q_describe;
                //显示名称Icon
                string nameIcon = cTitle.q_icon;
                if (!string.IsNullOrEmpty(nameIcon))
                {
                    SetNameIcon(nameIcon);
                }
                else
                {
                    m_NameIcon.gameObject.SetActive(false);
                }

                //佩戴属性
                for(int i=0;i<m_WearInfoList.Count;i++)
                {
                    m_WearInfoList[i].V_bVisible = false;
                }
                // Every item is hidden first. Each 'type_value' pair, separated by ';', then fills
                // and shows the item at the same index. Pairs beyond the list length are parsed
                // but not shown, and items past the pair count stay hidden. The name comes from
                // the localization key 'title_attr_' plus the type.
                string[] WearArrArr = cTitle.q_attribute_show.Split(';');
                for(int i=0;i<WearArrArr.Length;i++)
                {
                    string[] itemArr = WearArrArr[i].Split('_');
                    int iPropertyType = int.Parse(itemArr[0]);
                    int iValue = int.Parse(itemArr[1]);
                    string tmpKey = "title_attr_" + iPropertyType;
                    string propertyName = Localization.Get(tmpKey);
                    string strValue = GetPropertyValue(iPropertyType, iValue);
                    if (i < m_WearInfoList.Count)
                    {
                        m_WearInfoList[i].F_Init(propertyName, strValue);
                        m_WearInfoList[i].V_bVisible = true;
                    }
                }

                //点亮属性
                for (int i = 0; i < m_LightInfoList.Count; i++)
                {
                    m_LightInfoList[i].V_bVisible = false;
                }
                // Lit attributes use the same format and rules as the worn list.
                string[] LightAttrArr = cTitle.q_light_show.Split(';');
                for(int i=0;i<LightAttrArr.Length;i++)
                {
                    string[] itemArr = LightAttrArr[i].Split('_');
                    int iPropertyType = int.Parse(itemArr[0]);
                    int iValue = int.Parse(itemArr[1]);
                    string tmpKey = "title_attr_" + iPropertyType;
                    string propertyName = Localization.Get(tmpKey);
                    string strValue = GetPropertyValue(iPropertyType, iValue);
                    if (i < m_LightInfoList.Count)
                    {
                        m_LightInfoList[i].F_Init(propertyName, strValue);
                        m_LightInfoList[i].V_bVisible = true;
                    }
                }

            }
        }

        /// <summary>
        /// Types 4 and 5 are divided by 100 and shown with one decimal, so 1234 becomes '12.3';
        /// every other type shows the raw integer.
        /// </summary>
        private string GetPropertyValue(int iType, int iValue)
        {
            switch (iType)
            {
                case 4:
                case 5:
                    return string.Format("{0:#0.0}", (iValue / 100.0f));
                default:
                    return string.Empty + iValue;
            }
        }

        /// <summary>
        /// Stays -1 until F_Refresh runs; OnBtnClick acts only on positive ids.
        /// </summary>
        private int m_TitleID = -1;

        /// <summary>
        /// Sends the light request and shows this title in the role title window's open callback.
        /// The window closes itself whether or not an id was set.
        /// </summary>
        public void OnBtnClick()
        {
            if(m_TitleID > 0)
            {
                BattleMgr.GetInstance().V_TitleNetLogic.F_ReqLightTitle(m_TitleID);
                //如果想直接点亮没有弹出界面，这里可以打开称号
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinRoleTitle, true, (BaseWindow panel) =>
                {
                    WinRoleTitle winRoleTitle = panel as WinRoleTitle;
                    if (winRoleTitle != null)
                    {
                        winRoleTitle.F_ShowTitle(m_TitleID);
                    }
                });
            }
            OnClickCloseBtn();
        }
    }
}
