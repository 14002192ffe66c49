namespace MU.Define
{
    public enum EM_DailyTaskType
    {
        /// <summary>
        /// 7 is skipped between SubmitOrangeEquip and Collect; None is 9, not 0.
        /// </summary>
        Dialogue = 1,   //答话
        KillMonster = 2,//击杀怪物
        SmallCopy = 3,  //小型副本
        BossCopy = 4,   //Boss副本
        SubmitPurpleEquip = 5,  //提交紫装备
        SubmitOrangeEquip = 6,  //提交橙装备
        Collect = 8,    //采集
        None = 9,    //等级不足
    }
}
