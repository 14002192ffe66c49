namespace MU.Define
{
    /// <summary>
    /// The starting job code of each class (the class in the hundreds, stage 1): the values
    /// UtilJob.F_GetBaseJobId returns and the job codes the JOB property carries.
    /// </summary>
    public enum EM_JobType
    {
        Warrior = 101,
        Magician = 201,
        Bowmen = 301,
        Eragon = 401,
    }
}
