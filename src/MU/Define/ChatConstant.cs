/*
 * Holds chat limits: a fixed input length and minimum levels for the chat channels. Most levels
 * are read from global config entries through DBMgr during static initialization, so that config
 * must be loaded before any of these fields is first used. The global world level is fixed in
 * code.
 */
using MU.Manager;

namespace MU.Define {

    /// <summary>
    /// Every member is const or static readonly, so the config-backed levels keep the values read
    /// at initialization and do not follow later config changes.
    /// </summary>
    public class ChatConstant {

        ///最大输入长度
        public const int MAX_CHAR_LENGTH = 60;
        /// <summary>
        /// 聊天最小相应等级
        /// </summary>
        public static readonly int WORLD_MIN_LEVEL = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(346).q_int_value;
        /// <summary>
        /// GM权限99世界最小相应等级
        /// </summary>
        public static readonly int WORLD_MIN_LEVEL_GM99 = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(347).q_int_value;
        /// <summary>
        /// 邮件和队伍最小相应等级
        /// </summary>
        public static readonly int MIN_LEVEL_TEAM = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(641).q_int_value;
        /// <summary>
        /// 角色最小相应等级
        /// </summary>
        public static readonly int MIN_LEVEL_ROLE = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(348).q_int_value;
        /// <summary>
        /// 地图最小响应等级
        /// </summary>
        public static readonly int MIN_LEAVEL_MAP = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(854).q_int_value;
        /// <summary>
        /// 全区T999最小相应等级
        /// </summary>
        public static readonly int MIN_LEVEL_GLOBALWORLD = 999;
    }
}
