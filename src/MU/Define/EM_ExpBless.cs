/*
 * Two kinds: Level is 0 and Exp is 1.
 */
namespace MU.Define
{
    public enum EM_ExpBless
    {
        Level,
        Exp
    }
}
