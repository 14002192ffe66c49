namespace MU.Define
{
    public enum EM_ActivityPage
    {
        /// <summary>
        /// None is 0; the pages start at 11, so 1 to 10 are unused.
        /// </summary>
        None,
        DayActive=11,//日常活动
        TimeActive,//时间活动
        Elite,//精英挑战
    }
}
