/*
 * Shows the town button for the puppet summon feature in one of three states taken from the puppet
 * model, and sends the matching request when clicked. RefreshSummonPuppetBtn sets the sprite and
 * label on creation and on summon or puppet status events. F_OnClick later reads the state back
 * from the sprite name instead of the model.
 */
using UnityEngine;
using Core.MVC;
using MU.Define;
using Core.Panel;
using MU.Scence.Battle;

/// <summary>
/// 城镇主界面傀儡师招财招人按钮
/// </summary>
public class SummonPuppetBtnView : View
{

    #region UI
    
    [SerializeField]
    private UISprite m_Icon;

    [SerializeField]
    private UILabel m_Label;
    #endregion

    protected override void Awake()
    {
        base.Awake();
        this.Init(PuppetMgr.GetInstance().V_Model);
        BindModel(EM_PuppetEvent.SummonPuppetStatusChange, RefreshSummonPuppetBtn);
        BindModel(EM_PuppetEvent.PuppetStatusChange, RefreshSummonPuppetBtn);
        RefreshSummonPuppetBtn();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        
        this.UnBindModel(EM_PuppetEvent.PuppetStatusChange, RefreshSummonPuppetBtn);
    }


    void RefreshSummonPuppetBtn(params object[] param)
    {
        bool show = PuppetMgr.GetInstance().V_Model.V_SummonPuppetBtnShow;
        if (show)
        {
            EM_PuppetSummonStatus status = PuppetMgr.GetInstance().V_Model.V_PuppetSummonStatus;
            // Each known status sets its own sprite, and F_OnClick relies on these exact sprite
            // names, so both places must change together.
            if (status == EM_PuppetSummonStatus.NoSummon)
            {
                m_Icon.spriteName = "zhujiemian_s_0191";
                m_Label.text = Localization.Get("design_puppet_quickbtn_nosummon");
            }
            else if (status == EM_PuppetSummonStatus.HadSummonPuppetAlive)
            {
                m_Icon.spriteName = "zhujiemian_s_0192";
                m_Label.text = Localization.Get("design_puppet_quickbtn_summonedlive");
            }
            else if (status == EM_PuppetSummonStatus.HadSummonPuppetInDead)
            {
                m_Icon.spriteName = "zhujiemian_s_0193";
                m_Label.text = Localization.Get("design_puppet_quickbtn_summoneddead");
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
        // The final active state follows the model's V_SummonPuppetBtnShow flag.
        this.gameObject.SetActive(show);
    }

    public void F_OnClick()
    {

        // A sprite matching none of the three names sends nothing, and the third state only shows
        // a localized tip.
        if (m_Icon.spriteName == "zhujiemian_s_0191")//招财
        {
            PuppetMgr.GetInstance().V_NetLogic.F_ReqPuppetCall();
        }
        else if(m_Icon.spriteName == "zhujiemian_s_0192")//招人
        {

            PuppetMgr.GetInstance().V_NetLogic.F_ReqPuppetStop();
        }
        else if (m_Icon.spriteName == "zhujiemian_s_0193")//傀儡师已死
        {
            string str = Localization.Get("design_puppet_quickbtn_summoneddead_tip");
            UIManager.GetInstance().F_ShowTips(
                EM_TipsType.SystemTips,
                new object[] { str },
                false, true);
        }
    }
}
