/*
 * Fills four mount stat rows (HP, attack, defense, speed), each with a value label and a bonus
 * label plus icon. One F_Refresh overload takes a player's mount and shows either config values
 * for its displayed layer and level or the mount's own current values; the other takes a config
 * row directly. In both, the bonus is the next level's config value minus the current one and is
 * hidden at the layer's max level.
 */
using MU.Base.DB;
using MU.Data.Config;
using MU.Manager;
using UnityEngine;



namespace MU.UI.Horse
{
    public class HorseAttibuteView : BaseMonoBehaviour
    {
        /// <summary>
        /// Each stat has a value label, a bonus label and a bonus icon; the bonus label and icon
        /// are always shown or hidden together.
        /// </summary>
        [SerializeField]
        private UILabel m_txt_hp;
        [SerializeField]
        private UILabel m_txt_hpAdd;
        [SerializeField]
        private UISprite m_sprite_hpAdd;

        [SerializeField]
        private UILabel m_txt_phyBelmeza;
        [SerializeField]
        private UILabel m_txt_phyBelmezaAdd;
        [SerializeField]
        private UISprite m_sprite_phyBelmezaAdd;

        [SerializeField]
        private UILabel m_txt_defense;
        [SerializeField]
        private UILabel m_txt_defenseAdd;
        [SerializeField]
        private UISprite m_sprite_defenseAdd;

        [SerializeField]
        private UILabel m_txt_speed;
        [SerializeField]
        private UILabel m_txt_speedAdd;
        [SerializeField]
        private UISprite m_sprite_speedAdd;
        /// <summary>
        /// isAllAttibute picks the source: false reads config rows by V_DisplayLayer and
        /// V_DisplayLevel, true reads pHorse.F_GetCurAttribe with indexes 0 to 3 in the order HP,
        /// attack, defense, speed and hides every bonus.
        /// </summary>
        public void F_Refresh(CUserHorse pHorse, bool isAllAttibute)
        {

            if (!isAllAttibute)
            {
                int pLayer = pHorse.V_DisplayLayer;
                int pLevel = pHorse.V_DisplayLevel;
                CHorse configAttr = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(pLayer, pLevel);
                int max = DBMgr.GetInstance().V_HouseConfigDB.F_GetHouseMaxLev(pLayer);
                // A level at or above the layer's max from F_GetHouseMaxLev counts as max, so no
                // level+1 row is looked up.
                bool isMax = pLevel >= max;
                m_txt_hpAdd.gameObject.SetActive(!isMax);
                m_sprite_hpAdd.gameObject.SetActive(!isMax);


                m_txt_phyBelmezaAdd.gameObject.SetActive(!isMax);
                m_sprite_phyBelmezaAdd.gameObject.SetActive(!isMax);


                m_txt_defenseAdd.gameObject.SetActive(!isMax);
                m_sprite_defenseAdd.gameObject.SetActive(!isMax);

                m_txt_speedAdd.gameObject.SetActive(!isMax);
                m_sprite_speedAdd.gameObject.SetActive(!isMax);
                if (!isMax)
                {
                    // Bonus is next level minus current; for HP 1000 now and 1200 at the next
                    // level the label shows "+200". A config row for level+1 must exist whenever
                    // the level is below max.
                    CHorse nextAttr = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(pLayer, pLevel + 1);
                    m_txt_hp.text = configAttr.q_maxHp.ToString();
                    m_txt_phyBelmeza.text = configAttr.q_attack.ToString();
                    m_txt_defense.text = configAttr.q_defense.ToString();
                    m_txt_speed.text = configAttr.q_speed.ToString();

                    m_txt_hpAdd.text = "+" + (nextAttr.q_maxHp - configAttr.q_maxHp);
                    m_txt_phyBelmezaAdd.text = "+" + (nextAttr.q_attack - configAttr.q_attack);
                    m_txt_defenseAdd.text = "+" + (nextAttr.q_defense - configAttr.q_defense);
                    m_txt_speedAdd.text = "+" + (nextAttr.q_speed - configAttr.q_speed);
                }
                else
                {
                    // At max only the current values are written; the bonus labels were already
                    // hidden above.
                    m_txt_hp.text = configAttr.q_maxHp.ToString();
                    m_txt_phyBelmeza.text = configAttr.q_attack.ToString();
                    m_txt_defense.text = configAttr.q_defense.ToString();
                    m_txt_speed.text = configAttr.q_speed.ToString();
                }
            }
            else
            {
                m_txt_hpAdd.gameObject.SetActive(false);
                m_sprite_hpAdd.gameObject.SetActive(false);


                m_txt_phyBelmezaAdd.gameObject.SetActive(false);
                m_sprite_phyBelmezaAdd.gameObject.SetActive(false);


                m_txt_defenseAdd.gameObject.SetActive(false);
                m_sprite_defenseAdd.gameObject.SetActive(false);

                m_txt_speedAdd.gameObject.SetActive(false);
                m_sprite_speedAdd.gameObject.SetActive(false);

                m_txt_hp.text = pHorse.F_GetCurAttribe(0);
                m_txt_phyBelmeza.text = pHorse.F_GetCurAttribe(1);
                m_txt_defense.text = pHorse.F_GetCurAttribe(2);
                m_txt_speed.text = pHorse.F_GetCurAttribe(3);
            }


        }

        /// <summary>
        /// 显示坐骑配置的属性，已解锁且未满级时显示下一级加成
        /// </summary>
        /// <param name="pCHorseQuality"></param>
        /// <param name="isUnLock"></param>
        public void F_Refresh(CHorse pCHorseQuality, bool isUnLock)
        {
            // Layer and level come from the row itself, so the row passed in supplies both the
            // current values and the key for the next-level lookup.
            int pLayer = pCHorseQuality.q_layer;
            int pLevel = pCHorseQuality.q_level;
            int max = DBMgr.GetInstance().V_HouseConfigDB.F_GetHouseMaxLev(pLayer);
            bool isMax = pLevel >= max;
            // 坐骑已解锁
            if (isUnLock && !isMax)
            {
                // Bonuses need the horse both unlocked and below max; a locked or maxed horse
                // shows only the row's own values.
                m_txt_hpAdd.gameObject.SetActive(true);
                m_sprite_hpAdd.gameObject.SetActive(true);


                m_txt_phyBelmezaAdd.gameObject.SetActive(true);
                m_sprite_phyBelmezaAdd.gameObject.SetActive(true);


                m_txt_defenseAdd.gameObject.SetActive(true);
                m_sprite_defenseAdd.gameObject.SetActive(true);


                m_txt_speedAdd.gameObject.SetActive(true);
                m_sprite_speedAdd.gameObject.SetActive(true);

                // Same difference as the other overload: next-level config minus this row, so a
                // speed of 10 rising to 12 shows "+2".
                CHorse nextAttr = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(pLayer, pLevel + 1);
                m_txt_hp.text = pCHorseQuality.q_maxHp.ToString();
                m_txt_phyBelmeza.text = pCHorseQuality.q_attack.ToString();
                m_txt_defense.text = pCHorseQuality.q_defense.ToString();
                m_txt_speed.text = pCHorseQuality.q_speed.ToString();

                m_txt_hpAdd.text = "+" + (nextAttr.q_maxHp - pCHorseQuality.q_maxHp);
                m_txt_phyBelmezaAdd.text = "+" + (nextAttr.q_attack - pCHorseQuality.q_attack);
                m_txt_defenseAdd.text = "+" + (nextAttr.q_defense - pCHorseQuality.q_defense);
                m_txt_speedAdd.text = "+" + (nextAttr.q_speed - pCHorseQuality.q_speed);
            }
            else
            {
                // All four bonus labels and icons are hidden so stale bonuses from an earlier
                // refresh do not remain.
                m_txt_hpAdd.gameObject.SetActive(false);
                m_sprite_hpAdd.gameObject.SetActive(false);


                m_txt_phyBelmezaAdd.gameObject.SetActive(false);
                m_sprite_phyBelmezaAdd.gameObject.SetActive(false);


                m_txt_defenseAdd.gameObject.SetActive(false);
                m_sprite_defenseAdd.gameObject.SetActive(false);


                m_txt_speedAdd.gameObject.SetActive(false);
                m_sprite_speedAdd.gameObject.SetActive(false);

                m_txt_hp.text = pCHorseQuality.q_maxHp.ToString();
                m_txt_phyBelmeza.text = pCHorseQuality.q_attack.ToString();
                m_txt_defense.text = pCHorseQuality.q_defense.ToString();
                m_txt_speed.text = pCHorseQuality.q_speed.ToString();
            }
        }
    }

}
