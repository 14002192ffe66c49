/*
 * Builds one row of an activity calendar from a CActiveCalendar config: a time label and one
 * ActivityDateItem per weekday, Monday to Sunday, laid out left to right. Each day's text is split
 * on '|', and while the cross-server answer activity is open, a non-empty second part replaces the
 * first. The chosen text, shaped name_id, becomes the item's label and activity id.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Define;
using MU.Data.Config;

namespace MU.UI.activity
{
    public class ActivityDateRowItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_TimeLabel;
        [SerializeField]
        private Transform m_Pos;
        [SerializeField]
        private GameObject m_DateItemPrefab;
        [SerializeField]
        private float m_StepW = 91;

        void SetTime(string s)
        {
            // A config time of "1" is shown as the localized all-day text.
            if (s == "1")
                s = Localization.Get("Activity_AllDay");
            m_TimeLabel.text = s;
        }

        void CreateDateItem(int idx,string txt)
        {
            if (string.IsNullOrEmpty(txt))
                return;

            // For "Boss_12" the item shows Boss with id 12; text with no '_' logs an error and
            // creates no item.
            string[] strs = txt.Split('_');
            if (strs.Length < 2)
            {
                Debuger.LogError("活动日历信息配置错误:" + txt);
                return;
            }

            GameObject go = GameObject.Instantiate(m_DateItemPrefab);
            if (null != go)
            {
                go.transform.parent = m_Pos;
                go.transform.localScale = Vector3.one;
                // With the default step of 91, the Wednesday item (idx 2) sits at x = 182.
                go.transform.localPosition = new Vector3(idx * m_StepW, 0, 0);
                ActivityDateItem item = go.GetComponent<ActivityDateItem>();
                if (null != item)
                {
                    item.F_SetName(strs[0]);
                    item.F_SetActivityId(int.Parse(strs[1]));
                }
            }
        }

        public void F_Refresh(CActiveCalendar cfg)
        {
            if (cfg == null)
                return;

            SetTime(cfg.q_time);
            List<string[]> l = new List<string[]>() { cfg.q_monday.Split('|'), cfg.q_tuesday.Split('|'), cfg.q_wednsday.Split('|'),
            cfg.q_thursday.Split('|'),cfg.q_friday.Split('|'),cfg.q_saturday.Split('|'),cfg.q_sunday.Split('|')};

	        bool answerOpened = Scence.Battle.ActivityMgr.GetInstance().V_Model.F_IsCrossServerAnswerOpened();
	        string activityTxt = string.Empty;
	        for (int i = 0; i < l.Count;i++ )
	        {
		        if (answerOpened && l[i].Length>1 && !string.IsNullOrEmpty(l[i][1]))
		        {
			        activityTxt = l[i][1];
		        }else{
			        activityTxt = l[i][0];
		        }
		        CreateDateItem(i,activityTxt);
	        }
        }
    }
}
