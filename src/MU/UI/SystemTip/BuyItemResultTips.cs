using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace MU.UI.SystemTip
{
    /// <summary>
    /// The result of a buy (ResBuyItemResult 105106, after every buy in the NPC shop, the mall and
    /// the guild shop): the bought item's name and count, e.g. "Apple x1". Another buy while it
    /// shows writes its result in the same tip; it closes 3 s after the last one.
    /// </summary>
    public class BuyItemResultTips : BaseTips
    {
        [SerializeField]
        private UILabel m_Text;

        private float m_DeltaTime = 0f;
        private const float m_DelayDestroy = 3f;

        /// <summary>
        /// pPar: the item model id and the count, both ints.
        /// </summary>
        public override void F_InitTipsInfo(object[] pPar)
        {
            if (null == pPar || pPar.Length < 2)
            {
                return;
            }
            CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig((int)pPar[0], 0);
            m_Text.text = (cfg != null ? cfg.q_name : pPar[0].ToString()) + " x" + pPar[1];
            m_DeltaTime = 0f;
        }

        protected override void OnCloseToDo()
        {
        }

        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Replace;
        }

        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.BuyItemResultTips;
        }

        void Update()
        {
            m_DeltaTime += Time.deltaTime;
            if (m_DeltaTime >= m_DelayDestroy)
            {
                UIManager.GetInstance().F_CloseTips(EM_TipsType.BuyItemResultTips);
            }
        }
    }
}
