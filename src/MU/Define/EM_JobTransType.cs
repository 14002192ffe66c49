namespace MU.Define
{
    /// <summary>
    /// The promotions by the job level they reach (UtilJob.F_GetJobLevel: job 104 is level 4): the
    /// callers compare a job level with these values (level 3 may take the fourth promotion).
    /// </summary>
    public enum EM_JobTransType
    {
        FORTH_TRANS = 4,
        FIFTH_TRANS = 5,
    }
}
