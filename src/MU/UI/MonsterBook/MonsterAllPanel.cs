/*
 * Summary tab of the monster book. It shows the player's name and level, and the total health,
 * attack and defense bonus from equipped and collected cards. Each time the tab is enabled,
 * InitRightItem has the child items in m_grid add their bonuses into shared totals. It then scales
 * each total by the resolve level's percentage.
 */
using UnityEngine;

using Core.Panel;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Entity;
using MU.Define;

namespace MU.UI.MonsterBook
{
    public class MonsterAllPanel : BaseTabPanel
    {
        [SerializeField]
        UILabel m_lblNameAndLv;

        [SerializeField]
        UILabel m_lblProperty1;

        [SerializeField]
        UILabel m_lblProperty2;

        [SerializeField]
        UILabel m_lblProperty3;

        [SerializeField]
        GameObject m_grid;

        /// <summary>
        /// The name and level are set once, when the panel starts, so a level gained while it stays
        /// open is not shown.
        /// </summary>
        void Start()
        {
            User user = BattleMgr.GetInstance().V_UserModel;
            m_lblNameAndLv.text = user.V_Name + " Lv." + user.F_GetProperty(EM_Property.LEVEL);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// The sums are rebuilt each time the panel becomes active, so changes to cards show on the
        /// next open.
        /// </summary>
        protected  void OnEnable()
        {
            InitRightItem();
        }

        void InitRightItem()
        {
            // At least three MonsterRightAddItem children are needed. The order found in the
            // hierarchy decides which one adds equip bonuses, which adds collection bonuses and
            // which shows special info.
            var monsterRightAddItems = m_grid.GetComponentsInChildren<MonsterRightAddItem>();
            int blood = 0;
            int attack = 0;
            int defense = 0;
            // The first two items add into the same totals through ref. The third adds nothing to
            // them.
            monsterRightAddItems[0].F_InitAddInfoForEquip(ref blood, ref attack, ref defense);
            monsterRightAddItems[1].F_InitAddInfoForCollect(ref blood, ref attack, ref defense);
            monsterRightAddItems[2].F_InitSpecialAddInfo();
            User user = BattleMgr.GetInstance().V_UserModel;
            CBooksResolve resolveConfig = DBMgr.GetInstance().V_BookConfigDB.GetBooksResolveConfig(user.V_MonsterBookLv);
            // q_attr is read as ten-thousandths. For example, q_attr 500 gives a factor of 1.05,
            // and blood 1000 gives 1050. The result is rounded up, so 1001 gives ceil(1051.05) =
            // 1052.
            m_lblProperty1.text = Localization.Get("script_MonsterAllPanel_desc0") + Mathf.CeilToInt(blood * (resolveConfig.q_attr * 0.0001f + 1));
            m_lblProperty2.text = Localization.Get("script_MonsterAllPanel_desc1") + Mathf.CeilToInt(attack * (resolveConfig.q_attr * 0.0001f + 1));
            m_lblProperty3.text = Localization.Get("script_MonsterAllPanel_desc2") + Mathf.CeilToInt(defense * (resolveConfig.q_attr * 0.0001f + 1));
        }
    }
}
