/*
 * Wraps a monster's config record to supply its resource path, attack speed, type checks and
 * selection distance. The path normally comes from the config's sculpt id. It is swapped for a
 * global config string when three things hold: the user is jailed, the current map is a jail map,
 * and late resources are not downloaded yet. Type checks compare q_monster_type with fixed codes,
 * and several members read state from other managers.
 */
namespace MU.Entity
{
    using MU.Data.Config;
    using MU.Define;
    using MU.Manager;
    using MU.Scence.Battle;
    using MU.Scence.GameResDownLoad.Model;
    using MU.Tool;

    public class Monster : EntityFight
    {
        public CMonster V_MonsterConfig;
        public bool V_IsBron;
        public int V_Crit;
        /// <summary>
        /// Global config 935 is loaded lazily on the first jail-map lookup and then cached. If the
        /// load returns null, the next call tries again and the sculpt id is kept.
        /// </summary>
        private CGlobal replaceConfig;

        public override string F_GetResPath()
        {
            string sculpt_resid = this.V_MonsterConfig.q_sculpt_resid;
            if (((BattleMgr.GetInstance().V_UserModel.V_JailState == 1) && DBMgr.GetInstance().V_MapConfigDB.F_IsInJailMap(SceneMgr.GetInstance().V_CurrentMapId)) && !GameResDownLoadModel.F_IsDownedLateRes())
            {
                if (this.replaceConfig == null)
                {
                    this.replaceConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(935);
                }
                if (this.replaceConfig != null)
                {
                    sculpt_resid = this.replaceConfig.q_string_value;
                }
            }
            this.m_ResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Monster, sculpt_resid);
            return this.m_ResPath;
        }

        public override long F_GetAttackSpeed()
        {
            // A missing config gives an attack speed of 0 rather than an exception.
            if (this.V_MonsterConfig != null)
            {
                return V_MonsterConfig.q_attack_speed;
            }
            return 0L;
        }

        public bool F_IsBoss()
        {
            return (this.V_MonsterConfig.q_monster_type == 3);
        }

        public bool F_IsTower()
        {
            return (this.V_MonsterConfig.q_monster_type == 6);
        }

        public bool F_IsFriend()
        {
            return (this.V_MonsterConfig.q_monster_type == 7);
        }

        public bool F_IsElite()
        {
            return (this.V_MonsterConfig.q_monster_type == 2);
        }

        public bool F_IsAllianceWall()
        {
            return (this.V_MonsterConfig.q_monster_type == 10);
        }

        public bool F_IsUserCampMst()
        {
            // Camp 0 never matches, so a monster with no camp never counts as the user's, even
            // when the user's camp is also 0.
            return ((this.V_MonsterConfig.q_camp != 0) && (TitansWarMgr.GetInstance().V_Model.V_MyCamp == this.V_MonsterConfig.q_camp));
        }

        public int F_GetSelectDis(bool isGrid, int originLen)
        {
            // Only these two monster ids override the distance. For grid units the configured
            // value is doubled, so a configured 3 gives 6.
            if ((this.V_MonsterConfig.q_id != 330064301) && (this.V_MonsterConfig.q_id != 330064302))
            {
                return originLen;
            }
            int len = DBMgr.GetInstance().V_TitansWarDB.F_GetBossSelectDis();
            return (isGrid ? (2 * len) : len);
        }

        public bool F_IsTitansCrystal()
        {
            return false;
        }

        public bool F_IsInTitans()
        {
            return TitansWarMgr.GetInstance().V_Model.F_IsInTitansBattle();
        }
    }
}
