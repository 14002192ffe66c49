/*
 * Lists the guild boss's reward entries, one item object per entry, each cloned from a template
 * under a grid. Start calls F_Refresh, which always destroys the previous objects first and
 * rebuilds only when the model's boss info is present, so missing info leaves the list empty.
 */
using System.Collections.Generic;
using MU.Base.Guild;
using MU.Define;
using MU.Guild;
using UnityEngine;

namespace MU.UI.Guild
{
    public class WinGuildBossRewardView : Core.Panel.BaseWindow
    {
        //滚动控件
        [SerializeField]
        private UIScrollView m_ScrollView;
        //网格
        [SerializeField]
        private UIGrid m_Grid;
        //构建项
        [SerializeField]
        private GameObject m_ItemObj;
        /// <summary>
        /// Components of the objects built by F_Refresh. F_Clear destroys each one's GameObject and
        /// then empties this list.
        /// </summary>
        List<GuildGoodItem> m_ItemList = new List<GuildGoodItem>();

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();
            F_Init();
            F_Refresh();
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public void F_Init()
        {
        }

        public void F_Refresh()
        {
            F_Clear();
            GuildBoss pBossInfo = GuildMgr.GetInstance().v_model.V_GuildBoss;
            // V_RewardList is read only when V_Info is set. Without info, nothing is built and the
            // grid is not repositioned.
            if (pBossInfo.V_Info != null)
            {
                for (int i = 0; i < pBossInfo.V_RewardList.Count; i++)
                {
                    GameObject pNewObj = GameObject.Instantiate(m_ItemObj);
                    pNewObj.SetActive(true);
                    pNewObj.transform.parent = m_Grid.gameObject.transform;
                    pNewObj.transform.localPosition = Vector3.zero;
                    pNewObj.transform.localScale = Vector3.one;
                    pNewObj.transform.localRotation = Quaternion.identity;
                    GuildGoodItem pNewItem = pNewObj.GetComponent<GuildGoodItem>();
                    pNewItem.F_Init(pBossInfo.V_RewardList[i]);
                    m_ItemList.Add(pNewItem);
                }

                m_Grid.repositionNow = true;
                m_ScrollView.ResetPosition();
            }
        }


        public void F_Clear()
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                GameObject.Destroy(m_ItemList[i].gameObject);
            }

            m_ItemList.Clear();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildBossReward;
        }
    }
}
