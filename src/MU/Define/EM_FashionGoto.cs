/*
 * Two targets: GotoResolve is 0 and GotoActive is 1.
 */
namespace MU.Define
{
    public enum EM_FashionGoto
    {
        GotoResolve,
        GotoActive,
    }
}
