/*
 * Fills a score window for the puppet feature with score tasks from config, listing unfinished
 * tasks before finished ones, and with a progress bar carrying reward markers placed by score. On
 * Awake and on each ReceiveTaskFinishScore event from the puppet model, the task rows are built
 * first, then the reward markers are laid out, then the slider and the total label are set. Rows
 * and markers are reused across calls: only missing objects are instantiated and surplus ones are
 * hidden.
 */
using System.Collections.Generic;
using MU.Define;
using MU.Manager;
using MU.UI.Puppet;
using UnityEngine;
using static Core.MVC.Notifier;
using MU.Data.Config;
using MU.Scence.Battle;

namespace MU.UI.Puppet
{
    public class WinPuppetScoreReward : Core.Panel.BaseWindow
    {
        //任务列表
        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private PuppetScoreItem m_ItemTemplate;

        [SerializeField]
        private UISlider m_Slider;

        [SerializeField]
        private Transform m_BeginTran;

        [SerializeField]
        private Transform m_EndTran;

        [SerializeField]
        private ScoreRewardItem m_RewardItemTem;

        //当前总积分
        [SerializeField]
        private UILabel m_TotalGetScore;

        [SerializeField]
        private GameObject m_RewardItemList;

        //进度条实例以及对应的奖品
        private List<ScoreRewardItem> m_RewardItemInstancePool = new List<ScoreRewardItem>();

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinPuppetScoreReward;
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the second-level open effect and never blocks opening.
            ShowSecondLevelWindowEffect();
            return true;
        }

        //当生成的时候Init
        protected override void Awake()
        {
            base.Awake();
            Init(PuppetMgr.GetInstance().V_Model);
            // The handler is bound to the model event and then called once directly, so the window
            // shows current data before any event arrives.
            BindModel(EM_PuppetEvent.ReceiveTaskFinishScore, ReceiveTaskFinishScore);
            // Both templates stay hidden; only their clones are shown, and each clone is activated
            // explicitly.
            m_ItemTemplate.gameObject.SetActive(false);
            m_RewardItemTem.gameObject.SetActive(false);
            m_Slider.value = 0;
            ReceiveTaskFinishScore();
        }

        protected override void OnDestroy()
        {
            // Only the pool list is emptied here; the marker objects are not destroyed by this
            // method, and the handler bound in Awake is removed afterwards.
            m_RewardItemInstancePool.Clear();
            base.OnDestroy();
            UnBindModel(EM_PuppetEvent.ReceiveTaskFinishScore, ReceiveTaskFinishScore);
        }

        //收到完成任务的信息
        private void ReceiveTaskFinishScore(params object[] param)
        {
            //显示任务完成情况
            int Count = m_Grid.transform.childCount;
            var data = DBMgr.GetInstance().V_PuppetConfigDB.F_GetScoreEventInfo();
            var dicTypeGetScore = PuppetMgr.GetInstance().V_Model.V_TaskTypeGetScore;
            //实例化
            for (int i = Count; i < data.Count; i++)
            {
                GameObject item = Instantiate(m_ItemTemplate.gameObject);
                item.transform.parent = m_Grid.transform;
                item.name = i.ToString();
                item.transform.localScale = Vector3.one;
                // Only indices from the existing child count up to the config count are cloned.
                // For example, with 3 existing rows and 5 tasks, rows 3 and 4 are created, each
                // placed one cellHeight below the previous one.
                item.transform.localPosition = new Vector3(0, -m_Grid.cellHeight * i, 0);
                item.gameObject.SetActive(true);
            }
            //排序未成功的在前面
            List<Transform> list = m_Grid.GetChildList();
            List<int> listSuccess = new List<int>();
            int indexListChild = 0;

            //多余的先隐藏起来
            for (int i = data.Count; i < Count; i++)
            {
                list[i].gameObject.SetActive(false);
            }
            // First pass: unfinished tasks fill rows from the top, while finished task indices are
            // set aside, so indexListChild advances only for unfinished tasks. The earned score is
            // looked up by q_type and counts as 0 when that type is absent; a task is finished
            // once the earned score reaches q_score_max.
            for (int i = 0; indexListChild < list.Count && i < data.Count; i++)
            {
                string name = data[i].q_name;
                string desc = data[i].q_desc;
                int maxScore = data[i].q_score_max;
                int type = data[i].q_type;
                int getScore = 0;
                if (dicTypeGetScore.ContainsKey(type))
                {
                    getScore = dicTypeGetScore[type];
                }

                if (maxScore <= getScore)
                {
                    listSuccess.Add(i);
                    continue;
                }
                list[indexListChild].gameObject.SetActive(true);
                PuppetScoreItem item = list[indexListChild].GetComponent<PuppetScoreItem>();
                // The last argument alternates by row position, not by task index.
                item.F_Init(maxScore, false, name, desc, (indexListChild % 2 == 0) ? true : false);
                indexListChild++;
            }
            //处理已经满足条件的
            for (int i = 0; indexListChild < list.Count && i < listSuccess.Count; i++, indexListChild++)
            {
                // Continues from indexListChild, so finished tasks take the rows after the
                // unfinished ones. For example, 5 tasks with 2 finished give unfinished tasks in
                // rows 0 to 2 and finished tasks in rows 3 and 4, flagged by the true second
                // argument.
                CScoreEvent score = data[listSuccess[i]];
                string name = score.q_name;
                string desc = score.q_desc;
                int maxScore = score.q_score_max;
                int type = score.q_type;
                //必须激活，然后才能查找到数据
                list[indexListChild].gameObject.SetActive(true);
                PuppetScoreItem item = list[indexListChild].GetComponent<PuppetScoreItem>();
                item.F_Init(maxScore, true, name, desc, (indexListChild % 2 == 0) ? true : false);
            }

            // Markers are positioned before the slider and total label are updated.
            ReceiveScoreReward();//接收奖励信息
            ReceiveTotalGetScore();
        }

        //接收分数奖励信息
        private void ReceiveScoreReward()
        {
            int Count = m_RewardItemInstancePool.Count;
            var data = DBMgr.GetInstance().V_PuppetConfigDB.F_GetScoreRewardInfo();
            //缓存已经领取的奖励
            var ReceivedRewardInfo = PuppetMgr.GetInstance().V_Model.V_ReceivedRewardList;

            //进度条的长度
            Vector3 begin = m_BeginTran.position;
            Vector3 end = m_EndTran.position;
            // Gives the world-space x distance per score point, taking the last reward entry as
            // the top score, so the reward config must not be empty. For example, a 4-unit span
            // and a top score of 200 give 0.02 per point, which puts a 50-point reward 1 unit
            // right of begin.
            float One = (end.x - begin.x) / (data[data.Count - 1].q_score);

            //实例化多余的
            for (int i = Count; i < data.Count; i++)
            {
                ScoreRewardItem instanceItem = Instantiate(m_RewardItemTem);
                instanceItem.transform.parent = m_RewardItemList.transform;
                instanceItem.transform.localScale = Vector3.one;
                instanceItem.transform.localPosition = Vector3.zero;

                instanceItem.gameObject.SetActive(true);

                // Markers are tracked by pool index rather than by child order, unlike the task
                // rows.
                m_RewardItemInstancePool.Add(instanceItem);
            }
            //多余的先隐藏
            for (int i = data.Count; i < Count; i++)
            {
                m_RewardItemInstancePool[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < data.Count; i++)
            {
                // Each marker gets its config entry and is shifted only along x from begin, so its
                // y and z match m_BeginTran.
                m_RewardItemInstancePool[i].F_Init(data[i]);
                int SocreForItem = data[i].q_score;
                m_RewardItemInstancePool[i].transform.position =
                    begin + new Vector3(One * SocreForItem, 0, 0);

                m_RewardItemInstancePool[i].gameObject.SetActive(true);
            }
        }

        //接收总积分的信息
        private void ReceiveTotalGetScore()
        {
            //最高积分
            var data = DBMgr.GetInstance().V_PuppetConfigDB.F_GetScoreRewardInfo();

            int GetScore = PuppetMgr.GetInstance().V_Model.V_TotalGetScore;
            // The fraction is the total score over the last reward's q_score, and the float cast
            // avoids integer division. For example, 150 out of 200 gives 0.75.
            m_Slider.value = GetScore / (float)data[data.Count - 1].q_score;
            m_TotalGetScore.text = GetScore.ToString();
        }
    }
}
