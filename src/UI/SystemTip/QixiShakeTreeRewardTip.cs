/*
 * Shows shake-tree rewards one at a time, every 0.3 seconds. F_InitTipsInfo appends a
 * QixiShakeRewardVO and Update releases the oldest. ShowItem fills the m_rewarditem icon with the
 * reward's goods id, count and bind flag, then clones m_Item under m_Parent, drives the clone's
 * Animator with the reward's index and destroys the clone after two seconds. The tip destroys
 * itself five seconds after the last shown reward.
 */
using Core;
using Core.Panel;
using Core.Timer;
using MU.Define;
using MU.UI.Base;
using System.Collections.Generic;
using MU.UI.activity;
using UnityEngine;

namespace UI.SystemTip
{
    /// <summary>
    /// 摇钱树抽奖的tip
    /// </summary>
    public class QixiShakeTreeRewardTip : BaseTips
    {
        private const int m_Depth = 10;
        private float m_TipsTimeDelta = 0f;
        private List<QixiShakeRewardVO> m_LastIconList = new List<QixiShakeRewardVO>();
        [SerializeField]
        private GameObject m_Parent;
        [SerializeField]
        private GameObject m_Item;
        [SerializeField]
        private ItemIconBase m_rewarditem;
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
            // pPar[0] must be a QixiShakeRewardVO or the cast throws; other elements are ignored.
            QixiShakeRewardVO vo = (QixiShakeRewardVO)pPar[0];
            m_LastIconList.Add(vo);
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
            // Returns EM_TipsType.IdentifyReward, the same value IdentifyRewardTips returns.
            return EM_TipsType.IdentifyReward;
        }

        void Update()
        {
            m_TipsTimeDelta += Time.deltaTime;
            // Fires only after more than 0.3 seconds since the last shown reward, or since
            // creation.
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
            // m_TipsTimeDelta resets only when a reward is shown, so the tip is destroyed once
            // five seconds pass with nothing shown.
            if (m_TipsTimeDelta >= m_DelayDestroy)
            {
                Destroy(gameObject);
            }
        }

        void ShowItem(QixiShakeRewardVO item)
        {
            m_rewarditem.F_Refresh(item.goodsId);
            m_rewarditem.F_SetNum(item.count);
            m_rewarditem.F_SetBind(item.bind);

            GameObject go = GameObject.Instantiate(m_Item);
            go.SetActive(true);
            go.transform.parent = m_Parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            // The clone of m_Item must carry an Animator. Its "index" integer parameter receives
            // item.index.
            Animator ator = go.GetComponent<Animator>();
            ator.SetInteger("index", item.index);
            GameObject.Destroy(go, 2f);

            UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
            for (int i = 0; i < widgets.Length; i++)
            {
                // Widgets are raised by m_CurIndex * 10: 1000 for the first clone, 990 for the
                // second, so earlier clones draw above later ones. After 100 clones the offset
                // reaches zero and then turns negative.
                widgets[i].depth += m_CurIndex * m_Depth;
            }
            m_CurIndex--;
        }
    }
}
