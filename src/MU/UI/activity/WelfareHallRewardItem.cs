/*
 * Shows one reward icon with a shortened amount label in a welfare hall row. F_Init draws the item
 * icon through the base class, scales it to 0.7, and formats the amount.
 */
using UnityEngine;
using MU.UI.Base;
using MU.Define;
using Core.Panel;
using Core.MVC;
using Core.Timer;
using MU.Scence.Battle;

namespace MU.UI.activity
{
    public class WelfareHallRewardItem : ItemIconBase
    {
        [SerializeField]
        private UILabel m_RewardNum;

        /// <summary>
        /// Amounts of at least 100000000 are divided by that value. Up to 10000000000 they show two
        /// decimals, so 250000000 gives "2.50"; above it they are truncated, so 12345678901 gives
        /// "123". Amounts of at least 10000 are truncated, so 56789 gives "5". Smaller amounts get
        /// a "+" suffix, so 500 gives "500+".
        /// </summary>
        private string F_GetShowExpStr(long num)
        {
            string final = string.Empty;
            if (num >= 100000000)
            {
                if (num > 10000000000L)
                {
                    final = (num / 100000000).ToString() + Localization.Get("Earning_Money_Yi");
                }
                else
                {
                    final = (num / (100000000f)).ToString("0.00") + Localization.Get("Earning_Money_Yi");
                }
            }
            else if (num >= 10000)
            {
                final = (num / 10000).ToString() + Localization.Get("Earning_Money_Wan");
            }
            else
            {
                final = num + "+";
            }
            return final;
        }
        protected override void Start()
        {
        }
        protected override void OnDestroy()
        {
        }
        public void F_Init(int id,long num)
        {
            F_Refresh(id);
            m_Icon.transform.localScale = new Vector3(0.7f, 0.7f, 1);
            m_RewardNum.text = F_GetShowExpStr(num);
        }
    }
}
