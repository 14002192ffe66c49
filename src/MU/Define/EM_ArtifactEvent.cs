/*
 * Artifact update notifications numbered 0 to 6 by position. AddArtifactItemInfo is 5 and
 * RemoveArtifactItemInfo is 6.
 */
namespace MU.Define
{
    public enum EM_ArtifactEvent
    {
        UpdateArtifactBagInfo,
        UpdateArtifactOpenLockInfo,
        UpdateArtifactEmbledInfo,
        UpdateArtifactStrengthInfo,
        UpdateArtifactUpgradeInfo,
        AddArtifactItemInfo,
        RemoveArtifactItemInfo,
    }
}
