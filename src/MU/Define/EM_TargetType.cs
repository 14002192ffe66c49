/*
 * Integer codes for target types, from 1 for self up to 5 for both enemy players and monsters.
 */
namespace MU.Define
{
    public class EM_TargetType
    {
        public const int SELF = 1;              //自己
        public const int FRIEND = 2;               //友方
        public const int ENEMY_MONSTER = 3;       //敌对怪物
        public const int ENEMY_PLAYER = 4;        //敌对玩家
        public const int ENEMY_ALL = 5;           //敌对玩家与怪物
    }
}
