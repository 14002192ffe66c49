/*
 * A child entry in the achievement tree: its label shows the stored name followed by how many of
 * its achievement type ids are completed. A click selects the child and reports the selection to
 * the owning panel.
 */
using UnityEngine;
using MU.Data.Net;
using MU.Scence.Battle;

namespace MU.UI.Achievement
{
    public class AchieveChildNode : AchieveNodeBase
    {
        private string m_Name = string.Empty;
        public int V_Idx;

        /// <summary>
        /// 刷新完成个数
        /// </summary>
        public void F_RefreshNameTxt()
        {
            int nowCount = 0;
            int allCount = 0;
            if(null != m_TypeIds)
            {
                // allCount counts every id, including ids with no config, but nowCount counts only
                // ids that have both a config and completed server data. For example, 3 ids, one
                // without config and one complete, gives "(1/3)".
                allCount = m_TypeIds.Count;
                for(int i = 0; i < m_TypeIds.Count; ++i)
                {
                    int typeId = m_TypeIds[i];

                    MU.Data.Config.CAchieve info = MU.Manager.DBMgr.GetInstance().V_AchieveConfigDB.F_GetAchieveInfo(typeId);
                    if(null != info)
                    {
                        CAchieveData data = MU.Scence.Battle.AchievementMgr.GetInstance().V_Model.F_GetAchieveData(typeId);
                        if(null != data && data.V_Complete)
                        {
                            nowCount++;
                        }
                    }
                }
            }

            string txt = m_Name;
            // A null or empty id list leaves the name without a count suffix.
            if(allCount > 0)
            {
                txt += string.Format("({0}/{1})", nowCount, allCount);
            }

            m_ActiveNameLabel.text = txt;
            m_DisActiveNameLabel.text = txt;
        }

        public override void F_SetName(string txt)
        {
            // The raw name is kept so later refreshes can re-append an updated count.
            m_Name = txt;
            F_RefreshNameTxt();
        }

        public override void OnClickBtn()
        {
            // A click on an already selected child does nothing, so unlike the base toggle a child
            // cannot deselect itself.
            if(m_IsSelect)
            {
                return;
            }

            F_SetSelect(true);
            if(null != m_Parent)
            {
                m_Parent.F_OnClickChildNode(this, m_IsSelect);
            }
        }

    }
}
