namespace MU.Define
{
    /// <summary>
    /// Class systems by class number, the hundreds digit of a job code (SelRoleInfo: 1 SM, 2 MG,
    /// 3 AC, 4 EG); configs key per-class rows on (int)UtilJob.F_GetBaseJob(job). WizardSystem
    /// has no class number in the data and follows in order.
    /// </summary>
    public enum EM_JobSystemType
    {
        None = 0,
        EragonSystem = 4,
        WarriorSystem = 1,
        MagicianSystem = 2,
        BowmenSystem = 3,
        WizardSystem = 5,
    }
}
