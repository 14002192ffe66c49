/*
 * Renders one score-reward row. F_Refresh parses a config string into a reward index, a day
 * description and the job-fitting reward cells, then shows one of four state marks from a state
 * byte. Clicking the has-get mark runs OnClickAdopt, which sends the score award request for the
 * stored index. It first asks for confirmation through an alert, unless the player's profession is
 * EragonSystem or the adopt-tip flag is set. m_RewardIndex is the only state the two paths share,
 * so F_Refresh must run before a click.
 */
using System;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.activity
{
    public class MageAllCell : BaseMonoBehaviour
    {
        [SerializeField] private GameObject m_NotAdopt;
        [SerializeField] private GameObject m_HasGetMark;
        [SerializeField] private GameObject m_CanGetMark;
        [SerializeField] private GameObject m_CanNotGetMark;
        [SerializeField] private UILabel m_DayLabel;
        [SerializeField] private UIGrid m_Grid;
        [SerializeField] private GameObject m_ItemCell;

        /// <summary>
        /// Set by F_Refresh and sent as a byte by OnClickAdopt; it stays 0 until the first refresh.
        /// </summary>
        private int m_RewardIndex = 0;

        void Start()
        {
            // EventDelegate.Set replaces the button's click handlers, so the m_HasGetMark object,
            // shown for state 1, becomes the adopt button.
            EventDelegate.Set(this.m_HasGetMark.GetComponent<UIButton>().onClick, this.OnClickAdopt);
        }

        public void F_Refresh(string pStr, byte pState)
        {
            var baseNodes = pStr.Split('|');

            var descs = baseNodes[0].Split('-');
            // Without a '-', the whole part is the index. Otherwise the index is the second '_'
            // field before the '-', so "a_3-7" gives index 3 and puts "7" into the day text.
            if (descs.Length == 1)
            {
                m_RewardIndex = Int32.Parse(descs[0]);
            }
            else
            {
                m_RewardIndex = Int32.Parse(descs[0].Split('_')[1]);
            }
            var desc = String.Format(Localization.Get("design_mage_desc13"),descs[1]);
            m_DayLabel.text = desc;

            // Cells are built only while the grid has exactly one child, so later refreshes keep
            // the cells already made instead of adding more.
            if (this.m_Grid.transform.childCount == 1)
            {
                var args = baseNodes[1].Split(';');
                var cjob = BattleMgr.GetInstance().V_UserModel.V_Job;

                var isFirst = false;
                for (int i = 0; i < args.Length; i++)
                {
                    // Reward fields are id, count, bind flag (1 = bound) and a job spec checked
                    // against the player's job; rewards that don't fit get no cell.
                    var reward = args[i].Split('_');
                    var fitJob = UtilJob.F_JudgeCurJobProfession(reward[3], cjob);

                    if (fitJob)
                    {
                        var go = Instantiate(this.m_ItemCell);
                        var item = go.GetComponent<GeniusRewardItem>();
                        item.transform.parent = this.m_Grid.transform;
                        item.transform.localScale = UnityEngine.Vector3.one;
                        item.transform.localPosition = UnityEngine.Vector3.zero;
                        item.gameObject.SetActive(true);
                        int itemId = int.Parse(reward[0]);
                        item.F_Refresh(itemId);
                        item.F_SetBind(int.Parse(reward[2]) == 1);
                        item.F_SetNum(int.Parse(reward[1]));
                        // isFirst is false only for the first fitting reward, so that cell gets
                        // F_SetComonBg(false) and every later cell gets true.
                        item.F_SetComonBg(isFirst);
                        item.F_SetmMageObjActive(false);
                        if (!isFirst)
                        {
                            isFirst = true;
                        }
                    }
                }
                this.m_Grid.Reposition();
            }

            // State 0 shows the not-adopted mark, 1 has-get, 2 can-get and 4 can-not-get. Any
            // other value, including 3, leaves the marks as they were.
            if (this.m_NotAdopt != null && this.m_HasGetMark != null && this.m_CanGetMark != null && this.m_CanNotGetMark != null)
            {
                switch (pState)
                {
                    case 0:
                        this.m_NotAdopt.SetActive(true);
                        this.m_HasGetMark.SetActive(false);
                        this.m_CanGetMark.SetActive(false);
                        this.m_CanNotGetMark.SetActive(false);
                        break;
                    case 1:
                        this.m_NotAdopt.SetActive(false);
                        this.m_HasGetMark.SetActive(true);
                        this.m_CanGetMark.SetActive(false);
                        this.m_CanNotGetMark.SetActive(false);
                        break;
                    case 2:
                        this.m_NotAdopt.SetActive(false);
                        this.m_HasGetMark.SetActive(false);
                        this.m_CanGetMark.SetActive(true);
                        this.m_CanNotGetMark.SetActive(false);
                        break;
                    case 4:
                        this.m_NotAdopt.SetActive(false);
                        this.m_HasGetMark.SetActive(false);
                        this.m_CanGetMark.SetActive(false);
                        this.m_CanNotGetMark.SetActive(true);
                        break;
                    default:
                        break;
                }
            }
        }

        public void OnClickAdopt()
        {
            byte type = 0;
            type = (byte) this.m_RewardIndex;
            var job = BattleMgr.GetInstance().V_UserModel.V_Job;
            // The job is prefixed with '#' for the profession lookup; EragonSystem players skip
            // the alert.
            EM_JobSystemType type2 = UtilJob.F_GetCurJobProfession("#" + job);
            if (type2 != EM_JobSystemType.EragonSystem &&
                !BattleMgr.GetInstance().V_UserModel.V_MageAdoptTip)
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemThirdAlert, null, (view) =>
                {
                    CSystemmessage systemmessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(195010);
                    var alertNew = (SystemThirdAlert) view;
                    // The config text stores line breaks as a backslash followed by n, so these
                    // become real newlines before display.
                    alertNew.F_Refresh(systemmessage.q_system_message.Replace("\\n", "\n"), Localization.Get("Horse_NoRemind"), Localization.Get("design_vip_desc28")); 
                }, (alertType,args)=>
                {
                    // A true args[0] sends the request and stores args[1] as V_MageAdoptTip, so
                    // once that flag is true, later clicks go straight to the request. A false or
                    // empty args does nothing.
                    if (args != null && args.Length > 0)
                    {
                        bool isCancle = (bool)args[0];
                        if (isCancle)
                        {
                            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityMagicianCeremondScoreAwardMessage(type);
                            BattleMgr.GetInstance().V_UserModel.V_MageAdoptTip = (bool)args[1];
                        }
                        else
                        {
                            return;
                        }
                    }
                });
            }
            else
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityMagicianCeremondScoreAwardMessage(type);
            }
        }
    }
}
