namespace MU.Define
{
    /// <summary>
    /// Resource group ids, compared with the pid version's gid (VersionManager.V_ResGid, 0 when no pid
    /// version is set): the inner test group is the default one.
    /// </summary>
    public static class EM_Group
    {
        public const int EM_Group_InnerTest = 0;
    }
}
