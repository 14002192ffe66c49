/*
 * A detail window for one mine task config. F_Refresh shows the name and splits q_tips on
 * underscores into up to three texts. These go to the time label, the type label, and the content
 * label after a localized prefix. Clicking the mask closes the window, and opening is always
 * allowed.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using UnityEngine;


namespace MU.UI.activity
{
    public class WinMineTaskInfo : BaseWindow
    {
        [SerializeField] private UIButton mask;
        [SerializeField] private UILabel title;
        [SerializeField] private UILabel time;
        [SerializeField] private UILabel type;
        [SerializeField] private UILabel content;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMineTaskInfo;
        }

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(mask.onClick, OnClickCloseBtn);
        }
        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public void F_Refresh(CMineTask cfg)
        {
            title.text = cfg.q_name;
            string seasonStr = string.Empty;
            string challengeStr = string.Empty;
            string taskConditionStr = string.Empty;
            if (!string.IsNullOrEmpty(cfg.q_tips))
            {
                // Only the first two underscores split, and the rest stays in the third part.
                // Example: "A_B_C_D" gives A, B and "C_D", and "A_B" gives A, B and an empty third
                // part. With no underscore, everything goes to the first part; a null or empty
                // q_tips leaves all three empty.
                int sep = cfg.q_tips.IndexOf('_');
                if (sep != -1)
                {
                    seasonStr = cfg.q_tips.Substring(0, sep);
                    int sep2 = cfg.q_tips.IndexOf('_', sep + 1);
                    if(sep2 != -1)
                    {
                        challengeStr = cfg.q_tips.Substring(sep + 1, sep2 - sep - 1);
                        taskConditionStr = cfg.q_tips.Substring(sep2 + 1);
                    }
                    else
                    {
                        challengeStr = cfg.q_tips.Substring(sep + 1);
                    }
                }
                else
                {
                    seasonStr = cfg.q_tips;
                }
            }
            time.text = seasonStr;
            type.text = challengeStr;
            // The localized prefix is shown even when the condition part is empty.
            content.text = Localization.Get("design_mine_task_label3") + taskConditionStr;
        }
    }
}
