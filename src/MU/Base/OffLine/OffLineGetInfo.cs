using System.Collections.Generic;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Entity;
using MU.Manager;

namespace MU.Base.OffLine
{
    /// <summary>
    /// Results of one offline auto-play session for display; all fields are set from outside.
    /// </summary>
    public class OffLineGetInfo
    {

        public bool V_IsHasLurce;
        #region 使用离线时间
        /// <summary>
        /// 已经使用的离线挂机时间
        /// </summary>
        public long V_UseOffLineTime;

        /// <summary>
        /// 剩余离线时间
        /// </summary>
        public long V_LeftOffLineTime;
        #endregion

        #region 获得
        /// <summary>
        /// 击杀怪物Boss数量
        /// </summary>
        public int V_KillBossNum;

        /// <summary>
        /// Kept beside the boss and normal kill counts; nothing here uses it.
        /// </summary>
        public int V_KillMgrNum;

        /// <summary>
        /// 击杀怪物普通数量
        /// </summary>
        public int V_KillMonsterNum;


        /// <summary>
        /// 已死亡角色」玩家角色」被杀开始时间
        /// 即「攻击玩家」攻击「已死亡角色」的开始时间
        /// 非Protocol
        /// </summary>
        public string V_PlayerDeadTime;


        /// <summary>
        /// 「攻击玩家」玩家角色名
        /// 非Protocol
        /// </summary>
        public string V_AttackPlayerDead;


        /// <summary>
        /// 是否是被玩家击杀
        /// </summary>
        public bool V_DeadByPlayer;

        /// <summary>
        /// 原等级
        /// </summary>
        public int V_OldLv;

        /// <summary>
        /// 新等级
        /// </summary>
        public int V_NewLv;

        /// <summary>
        /// 经验增加
        /// </summary>
        public long V_GetExp;

        /// <summary>
        /// 金币铜币增加
        /// </summary>
        public long V_GetGold;

        /// <summary>
        /// 绑钻消耗
        /// </summary>
        public long V_CostGold;

        /// <summary>
        /// 获得物品1
        /// </summary>
        public int V_GetItem1;

        /// <summary>
        /// 获得物品2
        /// </summary>
        public int V_GetItem2;

        /// <summary>
        /// 获得物品3
        /// </summary>
        public int V_GetItem3;

        /// <summary>
        /// 获得物品4
        /// </summary>
        public int V_GetItem4;

        /// <summary>
        /// 出售物品 已扔掉 4
        /// </summary>
        public int V_SellItem4;

        /// <summary>
        /// 拾取物品总数
        /// </summary>
        public int V_GetItem5;

        /// <summary>
        /// 开启的功能列表
        /// </summary>
        public List<int> V_OpenFunList = new List<int>();

        /// <summary>
        /// 离线复活信息
        /// </summary>
        public List<OfflineHookReviveInfo> V_ReviveInfoList = new List<OfflineHookReviveInfo>();

        /// <summary>
        /// 魔法书吞噬经验时初始等级
        /// </summary>
        public int magicbookStartLevel;

        /// <summary>
        /// 魔法书吞噬经验后的等级
        /// </summary>
        public int magicbookEndLevel;

        /// <summary>
        /// 吞噬掉的总经验
        /// </summary>
        public int magicbookSwallowExp;

        /// <summary>
        /// 吞噬次数
        /// </summary>
        public int magicbookSwallowCount;

        /// <summary>
        /// 离线寻宝经验
        /// </summary>
        public long V_SeekExp;
        #endregion
        /// <summary>
        /// 背包已满时间
        /// </summary>
        public string V_BagFullTime = string.Empty;

        public OffLineGetInfo()
        {

        }

        /// <summary>
        /// Has no body, so calling it changes nothing.
        /// </summary>
        public void F_SetMsgInfo()
        {
          
        }

    }
}
