namespace MU.Define
{
    /// <summary>
    /// Members as the code names them; no caller or shipped data fixes their values, so they run in order.
    /// </summary>
    public enum EM_BuildType
    {
        PreBuild,
        DldjmAssetBuild,
        Test,
    }
}
