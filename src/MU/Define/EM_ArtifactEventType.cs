
/*
 * Three artifact message kinds, numbered 0 to 2 by position.
 */
namespace MU.Define
{
    public enum EM_ArtifactEventType
    {
        ArtifactInfos,
        ArtifactResult,
        ArtifactExp,
    }
}
