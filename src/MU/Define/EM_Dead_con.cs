/*
 * Two conditions: dead is 0 and hit is 1.
 */
namespace MU.Define
{
    public enum EM_Dead_con
    {
        dead,
        hit,
    }
}
