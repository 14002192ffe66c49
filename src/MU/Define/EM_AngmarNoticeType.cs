/*
 * Two notice kinds: Dead is 0 and Quit is 1.
 */
namespace MU.Define
{
    public enum EM_AngmarNoticeType
    {
        Dead,
        Quit,
    }
}
