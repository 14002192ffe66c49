/*
 * Sound event codes, each set explicitly, so reordering the lines never changes a member's number.
 * Values run 1 to 18, 20 to 36, then 38, 39 and 43.
 */
namespace MU.Define
{
    public enum EM_EventSoundType
    {
        /// <summary>
        /// The codes start at 1, so a default-initialised EM_EventSoundType holds 0, which is none
        /// of these names.
        /// </summary>
        Move                                            = 1,
        FlyMove                                         = 2,
        Attack                                          = 3,
        RoleDead                                        = 4,
        HorseMove                                       = 5,
        DropCoin                                        = 6,
        UseCoin                                         = 7,
        LevelUp                                         = 8,
        ReviveSelf                                      = 9,
        Rolecom                                         = 10,
        FinishTask                                      = 11,
        ReceveTask                                      = 12,
        BloodWarning                                    = 13,
        DiamonOk                                        = 14,
        CommomComplete                                  = 15,
        OpenWin                                         = 16,
        CloseWin                                        = 17,
        ChangeTab                                       = 18,
        /// <summary>
        /// Code 19 is skipped between ChangeTab 18 and DungeonCountDown 20.
        /// </summary>
        DungeonCountDown                                = 20,
        DungeonStart                                    = 21,
        TowerDown                                       = 22,
        TowerRise                                       = 23,
        TreasureBoxAppeared                             = 24,
        TreasureBoxOpen                                 = 25,      
        TreasureBoxItemAppeared                         = 26,
        EudemonSwallow                                  = 27,
        CreateRoleSkill                                 = 28,
        CreateRollIdle1                                 = 29,
        CreateRollIdle2                                 = 30,
        DungeonDoneSuccess                              = 31,
        DungeonDoneFail                                 = 32,
        DungeonDoneTextRoll                             = 33,
        DungeonDoneHighScore                            = 34,
        FunctionOrRingOpen                              = 35,
        FunctionOrRingAnimationDone                     = 36,      
        /// <summary>
        /// Code 37 is skipped after FunctionOrRingAnimationDone 36.
        /// </summary>
        DragonRoar                                      = 38,//巨龙咆哮
        DragonSkill =39, //巨龙技能
        /// <summary>
        /// Codes 40 to 42 are skipped before this 43. C# accepts duplicate enum values without
        /// complaint, so a new member's explicit value must be checked against every value listed
        /// here.
        /// </summary>
        LoginDragonXiuXian = 43,//登录巨龙休闲or待机

    }
}
