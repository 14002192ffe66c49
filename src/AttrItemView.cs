/*
 * Displays one attribute-boosting consumable: its icon, uses so far against the configured limit,
 * a description with the accumulated bonuses filled in, and a use button. F_Refresh stores the
 * config row and calls F_RefreshCurInfo. That method reads the use count from the bag model,
 * checks the unlock condition for the config's function type, then shows either the filled-in
 * description or the warning CheckReach wrote. The button is enabled only when the condition holds
 * and the bag has at least one such item.
 */
using System;
using System.Collections.Generic;
using MU.Common;
using MU.Base.Eudemon;
using MU.Data.Config;
using MU.UI.Base;
using UnityEngine;
using MU.Manager;
using MU.Bag;
using MU.Scence.Battle.EntityView;
using MU.Scence.Battle;
using MU.Tool;
using Core.Asset;

public class AttrItemView : BaseMonoBehaviour
{
    [SerializeField]
    CastItemIconBase m_Icon;
    [SerializeField]
    UILabel m_DescLabel;
    [SerializeField]
    UISlider m_Slider;
    [SerializeField]
    UILabel m_SliderLabel;
    [SerializeField]
    UIButton m_UseBtn;
    [SerializeField]
    UILabel m_UseBtnLabel;
    CAttribute m_Cfg;

    /// <summary>
    /// Fills the slider with the used fraction, e.g. 3 of 10 gives 0.3 and the label "3/10".
    /// </summary>
    void SetNum(int curNum, int maxNum)
    {
        m_Slider.value = (float)curNum / maxNum;
        m_SliderLabel.text = string.Format("{0}/{1}", curNum, maxNum);
    }

    /// <summary>
    /// Puts each ';'-separated "id_value" entry, multiplied by cnt, into the placeholder [#sN],
    /// where N is the entry's 1-based position. Id 2 is shown as a percentage of value/100 per use:
    /// "2_50;1_10" with cnt 3 gives "1.5%" for [#s1] and "30" for [#s2]. Entries without an
    /// underscore are skipped but still use up their position number.
    /// </summary>
    void RefreshAttrs(string txt, int cnt, string desc)
    {
        // With no attribute text the label keeps whatever it showed before.
        if (string.IsNullOrEmpty(txt))
            return;

        var attrs = txt.Split(';');
        List<string> values = new List<string>();
        for (int i = 0; i < attrs.Length; i++)
        {
            var attr = attrs[i].Split('_');
            if (attr.Length > 1)
            {
                int id = int.Parse(attr[0]);
                int value = int.Parse(attr[1]);
                string str = string.Empty;
                if (id == 2)
                {
                    str = string.Format("{0}%", cnt * value / 100f);
                }
                else
                {
                    str = (value * cnt).ToString();
                }
                desc = desc.Replace(string.Format("[#s{0}]", i + 1), str);
            }
        }
        m_DescLabel.text = desc;
    }

    /// <summary>
    /// Chooses the localized description key by q_function (1, 2 or 3), adds q_plus_tips_client as
    /// its suffix and turns literal "\n" sequences into line breaks. Any other function, or no
    /// config, gives an empty string.
    /// </summary>
    string GetDesc()
    {
        if (m_Cfg != null)
        {
            if (m_Cfg.q_function == 2)
            {
                return Localization.Get(string.Format("design_magicbook_desc{0}", m_Cfg.q_plus_tips_client)).Replace("\\n","\n");
            }
            else if (m_Cfg.q_function == 1)
            {
                return Localization.Get(string.Format("design_horse_desc{0}", m_Cfg.q_plus_tips_client)).Replace("\\n", "\n");
            }
            else if (m_Cfg.q_function == 3)
            {
                return Localization.Get(string.Format("design_talisman_desc{0}", m_Cfg.q_plus_tips_client)).Replace("\\n", "\n");
            }
        }
        return string.Empty;
    }

    void EnableUseBtn(bool enabel)
    {
        m_UseBtn.isEnabled = enabel;
        if (!enabel)
        {
            m_UseBtnLabel.color = UtilUI.BUTON_DISABLE_COLOR;
            m_UseBtnLabel.effectColor = UtilUI.BUTON_DISABLE_OUTLINECOLOR;
        }
        else
        {
            m_UseBtnLabel.color = UtilUI.BUTON_NORMAL_COLOR;
            m_UseBtnLabel.effectColor = UtilUI.BUTON_OUTLINECOLOR_GREEN;
        }
    }

    /// <summary>
    /// Needs m_Cfg set. A failed check also writes a warning into the description label. Type 2
    /// needs the player's eudemon to have unlocked q_step, type 1 needs a mount and type 3 always
    /// passes. Other types fail with no warning.
    /// </summary>
    bool CheckReach()
    {
        bool reach = false;
        if (m_Cfg.q_function == 2)//精灵图鉴
        {
            var eudemonView = (EudemonView)BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID);
            if (eudemonView != null)
            {
                CUserEudemon userEudemon = eudemonView.F_GetUserEudemonInfo();
                if (userEudemon != null)
                {
                    if (!userEudemon.F_HasUnlockStep(m_Cfg.q_step))
                    {
                        var eudemonData = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonQualityInfo(m_Cfg.q_step, DBMgr.GetInstance().V_EudemonCofigDB.START_STAR_IDX);
                        if (eudemonData != null)
                        {
                            m_DescLabel.text = string.Format(Localization.Get("design_magicbook_warning"), eudemonData.q_name);
                        }
                    }
                    else
                    {
                        reach = true;
                    }
                }
            }
        }
        else if (m_Cfg.q_function == 1)//坐骑
        {
            var mount = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo();
            if(mount!=null)
            {
                reach = true;
            }
            if (!reach)
            {
                m_DescLabel.text = string.Format(Localization.Get("design_horse_warning"), m_Cfg.q_step);
            }
        }
        else if(m_Cfg.q_function==3)
        {
            reach = true;
        }
        return reach;
    }

    /// <summary>
    /// 刷新使用信息
    /// </summary>
    /// <param name="cfg"></param>
    public void F_Refresh(CAttribute cfg)
    {
        m_Cfg = cfg;
        //图标已道具Id为主
        m_Icon.F_Refresh(cfg.q_id);
        m_Icon.F_SetNeedNum(1);
        F_RefreshCurInfo();
    }

    public void F_RefreshCurInfo()
    {
        if (m_Cfg != null)
        {
            var useCnt = BagMgr.GetInstance().V_BagModel.F_GetAttrItemUseInfo(m_Cfg.q_id);
            SetNum(useCnt, m_Cfg.q_count);

            // CheckReach runs first so that any warning it writes stays visible; when the check
            // passes, RefreshAttrs overwrites the label.
            var reach = CheckReach();//基本条件
            if (reach)
            {
                RefreshAttrs(m_Cfg.q_attribute_client, useCnt, GetDesc());

                // Passing the condition is not enough: with none of the item in the bag the button
                // stays disabled.
                var itemCnt = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_Cfg.q_id);
                if (itemCnt < 1)
                    reach = false;
            }
            EnableUseBtn(reach);
        }
    }

    public void OnClickUseBtn()
    {
        if (m_Cfg != null)
        {
            // A result of 0 or less means the bag has no matching item to use.
            var itemId = BagMgr.GetInstance().V_BagModel.F_GetItemByModelID(m_Cfg.q_id);
            if (itemId > 0)
            {
                BagMgr.GetInstance().V_BagpackNetLogic.F_RequestUseBatches(itemId, 1);
            }
        }
    }
}
