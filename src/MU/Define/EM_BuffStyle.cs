namespace MU.Define
{
    public enum EM_BuffStyle
    {
        /// <summary>
        /// Codes are grouped by value range: 10xxx stat and damage changes, 20xxx abnormal states,
        /// 30xxx temporary effects, 40001 a single deity buff.
        /// </summary>
        NO_EFFECT = 0, //无效果

        //血魔类
        CHANGE_HPMAX = 10101,                       //改变HP上限
        /// <summary>
        /// Within 10xxx the hundreds digit marks the sub-group: 101 is HP, 102 MP, 103
        /// regeneration, 104 base stats, 105 resistance and damage, 106 special.
        /// </summary>
        CHANGE_HP_BY_MAXHP = 10102,                 //改变当前HP
        CHANGE_HP_BY_CURRENTHP = 10103,             //改变当前HP
        CHANGE_HP_BY_MAXHP_SECTION = 10104,         //百分比感染
        CHANGE_HPMAX_BY_TL_ORIGIN = 10105,          //改变HP上限 tpOrigin
        ABSORB_HP = 10106,                          //吸血
        CHANGE_HP_BY_SKILL = 10107,                 //百分比技能效果值感染
        CHANGE_MPMAX = 10201,                       //改变Mp上限
        CHANGE_MP_BY_MAXMP = 10202,                 //改变当前MP
        CHANGE_MP_BY_CURRENTMP = 10203,             //吸魔
        CHANGE_MP_BY_MAXHP_SECTION = 10204,         //百分比感染MP
        CHANGE_MPMAX_BY_ZL_ORIGIN = 10205,          //改变MP上限 zlOrigin

        RESTORE_HP_BY_CAPACITY = 10301,             //血量,就是生命恢复 HpUpPer
        RESTORE_MP_BY_CAPACITY = 10302,             //蓝量,就是魔法恢复 MpUpPer

        /// <summary>
        /// Attack, defense, dodge and speed take 10401 to 10405; the four attributes continue the
        /// same block from 10406 to 10410.
        /// </summary>
        CHANGE_ATTACK = 10401,                      //攻击上限	AttackMax 左键攻击力
        CHANGE_DEFENSE = 10402,                     //防御                   防御力
        CHANGE_DODGE = 10403,                       //闪避 =                  闪避率
        CHANGE_ATTACK_SPEED = 10404,                //攻击速度	AttackSpeed 左键攻势
        CHANGE_MOVE_SPEED = 10405,                  //移动速度


        CHANGE_LL = 10406,                          //力量
        CHANGE_MJ = 10407,                          //魔力
        CHANGE_TL = 10408,                          //体力
        CHANGE_ZL = 10409,                          //智力
        CHANGE_ALL_ATTRIBUTE = 10410,               //附加力量、魔力、体力、智力


        /// <summary>
        /// 10411 stays in the 104 attribute block rather than starting a new hundred.
        /// </summary>
        CHANGE_MIN_ATTATCK = 10411,                 //最小攻击/减少百分比威力

        /// <summary>
        /// The comments beside 10501, 10502, 10504 and 10505 pair the ZYYJ and HXYJ names with
        /// opposite elements; the numeric code is what identifies the effect.
        /// </summary>
        CHANGE_ZYYJ = 10501,                        //火系抗性
        CHANGE_HXYJ = 10502,                        //冰系抗性
        CHANGE_WSYJ = 10503,                        //土系抗性
        CHANGE_HXYJ_INJURE = 10504,                 //直接减少火系伤害
        CHANGE_ZYYJ_INJURE = 10505,                 //直接减少冰系伤害
        SUFFER_INJURE = 10506,                      //受到的伤害增加
        INJURE_PROPORTION = 10507,                  //伤害比例(忽略闪避比例)

        /// <summary>
        /// Damage adjustments continue the 105 block from 10508 to 10512.
        /// </summary>
        CHANGE_REDUCE_INJURE = 10508,               //伤害增减系统-惩罚(直接减伤值)
        CHANGE_REDUCE_INJURE_BY_TL_ORIGIN = 10509,  //伤害增减系统-惩罚(直接减伤值) TLOrigin
        CHANGE_INJURE = 10510,                      //实际伤害(增加伤害值)
        MULTIPLE_EXP = 10511,                       //杀怪经验加成
        CHANGE_EXP = 10512,                         //杀怪|打坐经验加成(按杀怪|打坐原来经验计算)

        //特殊
        ABSORB_INJURE_ERUPT = 10601,    //当受到致死伤害时吸收一次伤害
        /// <summary>
        /// 106 block: one-off special effects, numbered 10601 to 10605.
        /// </summary>
        REALM_INJURE = 10602,           //对自身所在区域造成伤害
        CLOAKING = 10603,               //怪物隐身(无CD)
        SELF_DESTRUCTION_REALM_INJURE = 10604,  //自爆伤害(自身死亡时触发)
        MONSTER_CLOAKING_MOVE = 10605,          //怪物隐身(移动后)

        //异常状态
        CLEAR_MP_NOT_RECOVER = 20001,   //清零魔法值且不回复
        /// <summary>
        /// 20xxx codes are numbered one apart, from 20001 to 20011.
        /// </summary>
        PROHIBIT_RIDE = 20002,          //禁止骑马
        IMMUNE_SKILL = 20003,           //免疫技能
        PROHIBIT_MOVE_SKILL = 20004,    //禁止移动 技能
        PROHIBIT_SUFFER_PK = 20005,     //禁止PK
        SLEEP = 20006,                  //睡眠
        STUN = 20007,                   //眩晕
        FROZEN = 20008,                 //冰冻
        PROHIBIT_USE_ITEM_TYPE = 20009, //禁止使用道具类型
        PROHIBIT_USE_ITEM_ID = 20010,   //禁止使用特定ID的道具
        NIGHT_PROTECT = 20011,  //黑夜守护

        //临时类型
        CHANGE_WEAPON_ATTACK_BY_EQUIP = 30001,      //装备的武器攻击 百分比加成
        /// <summary>
        /// 30xxx temporary codes run from 30001 to 30007.
        /// </summary>
        CHANGE_DEFENSE_HP_BY_EQUIP = 30002,                 //装备的防御力,生命量 百分比加成

        CHANGE_INJURE_VALUE_BY_NEXT_BEAR = 30003,   //产生伤害值将吸收
        BAN_CONJURE = 30004,            //禁止召唤
        CHANGE_HIT_RATIO = 30005,       //被攻击命中率
        CHANGE_BEAR_INJURE_ADD = 30006, //承受伤害 增加
        CHANGE_INJURE_VALUE_BY_BOSS = 30007,    //产生伤害值将吸收 boss战斗专用

        /// <summary>
        /// Only member in the 40xxx range.
        /// </summary>
        DEITY_BUFF = 40001,
    }
}
