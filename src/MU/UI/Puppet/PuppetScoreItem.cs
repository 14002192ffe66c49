#if PRJ_GameCS
using MU;
using MU.Scence.Battle;
using MU.Bag;
using System;
using UnityEngine;
using MU.Data.Net;
using MU.Data.Config;
using MU.Data;
using System.Linq.Expressions;
using MU.Common;
namespace MU.UI.Puppet
{
    public class PuppetScoreItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_TaskName;
        [SerializeField]
        private UILabel m_Condition;
        [SerializeField]
        private UILabel m_TotalScoreLbl;
        [SerializeField]
        private GameObject m_FinishIcon;
        [SerializeField]
        private UISprite m_BgSprite;

        public void F_Init(int iTotalScore, bool bFinish, string sName, string sCondition, bool bEvenIndex)
        {
            m_TaskName.text = sName;
            m_Condition.text = sCondition.Replace("\\n", "\n");
            m_TotalScoreLbl.text = iTotalScore.ToString();
            m_FinishIcon.SetActive(bFinish);
            m_BgSprite.spriteName = bEvenIndex ? "tongyong_0061" : "tongyong_0062";
        }
    }
}
#endif
