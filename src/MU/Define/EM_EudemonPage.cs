/*
 * Pages: None is 0, Attrs 11 and UpLv 12.
 */
namespace MU.Define
{
    public enum EM_EudemonPage
    {
        None,
        Attrs =11,
        UpLv,
    }
}
