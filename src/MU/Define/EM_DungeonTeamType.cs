/*
 * Team modes with explicit codes 0 to 3, so None is the default.
 */
using System;

namespace MU.Define
{
    public enum EM_DungeonTeamType
    {
        None = 0,
        Single = 1,
        Team = 2,
        NoLimit = 3,		// 不开放任务
    }
}
