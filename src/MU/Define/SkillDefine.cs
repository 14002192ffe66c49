/*
 * Holds the number of slots in the skill shortcut bar, which is seven.
 */
using UnityEngine;

namespace MU.Define
{
    public class SkillDefine
    {
        //技能栏的格子数量
        public const int SHORTCUT_COUNT = 7;
    }
}
