/*
 * Chat channel codes: 0 to 13 for the channels, with ALL at -1 and NONE at 999, both outside that
 * run.
 */
namespace MU.Define
{
    /// <summary>
    /// 游戏中所有的聊天类型，包括系统、男女、普通、私聊等
    /// </summary>
    public enum EM_ChatType
    {
        WORLD = 0, SCENE = 1, ROLE = 2, TEAM = 3, GROUP = 4, HORN = 5, SYSTEM = 6, GM = 7, MARKET = 8, SYSTEMTEAM = 9, MAP = 10,
        Alliance = 11,GLOBALWORLD = 12,     HOST = 13, ALL = -1, NONE = 999
    }
}
