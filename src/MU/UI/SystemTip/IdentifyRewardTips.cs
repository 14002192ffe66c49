/*
 * Shows reward entries one at a time, every 0.3 seconds. F_InitTipsInfo appends a string and
 * Update releases the oldest. ShowItem refreshes the m_rewarditem template with that string, then
 * clones m_Item under m_Parent and destroys each clone after two seconds.
 */
using Core;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using MU.Tool;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.SystemTip
{
    public class IdentifyRewardTips : BaseTips
    {
        private const int m_Depth = 10;
        private float m_TipsTimeDelta = 0f;
        private List<string> m_LastIconList = new List<string>();
        [SerializeField]
        private GameObject m_Parent;
        [SerializeField]
        private GameObject m_Item;
        [SerializeField]
        private GeniusRewardItem m_rewarditem;
        private float m_TipsTime = 0.3f;
        //结束删除时间
        private float m_DelayDestroy = 5f;
        private int m_CurIndex = 100;

        public override void F_InitTipsInfo(object[] pPar)
        {
            if (null == pPar || pPar.Length <= 0)
            {
                return;
            }
            string str = (string)pPar[0];
            m_LastIconList.Add(str);
        }

        protected override void OnCloseToDo()
        {
                
        }

        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Notice;
        }

        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.IdentifyReward;
        }

        void Update()
        {
            m_TipsTimeDelta += Time.deltaTime;
            // The ratio exceeds 1 only when more than m_TipsTime has passed since the last shown
            // item, or since creation.
            if (m_TipsTimeDelta / m_TipsTime > 1f && m_LastIconList.Count > 0)
            {
                ShowItem(m_LastIconList[0]);
                m_LastIconList.RemoveAt(0);
                m_TipsTimeDelta = 0;
            }
            DelayDestroy();
        }

        void DelayDestroy()
        {
            // m_TipsTimeDelta resets only when an item is shown, so the tip destroys itself five
            // seconds after the last shown item. If nothing ever arrives, that is five seconds
            // after creation.
            if (m_TipsTimeDelta >= m_DelayDestroy)
            {
                Destroy(gameObject);
            }
        }

        void ShowItem(string rewardst)
        {
            // The template is refreshed before cloning, so the clone copies its current state. The
            // user model's job is passed along with the string.
            m_rewarditem.F_RefreshItem(rewardst, BattleMgr.GetInstance().V_UserModel.V_Job);
                
            GameObject go = GameObject.Instantiate(m_Item);
            go.SetActive(true);
            go.transform.parent = m_Parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            GameObject.Destroy(go, 2f);

            UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
            for (int i = 0; i < widgets.Length; i++)
            {
                // Each clone's widgets are raised by m_CurIndex * 10: 1000 for the first clone,
                // 990 for the second, so earlier clones draw above later ones. After 100 clones
                // the offset reaches zero and then turns negative.
                widgets[i].depth += m_CurIndex * m_Depth;
            }
            m_CurIndex--;
        }
    }
}
