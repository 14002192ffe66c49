/*
 * Internal multiplier codes 1 to 3. The value is only a code, so OnePointFiveMutiple is 2, not
 * 1.5.
 */
namespace MU.Define
{
    internal enum EM_ExpBlessType
    {
        OneMultiple = 1,
        OnePointFiveMutiple = 2,
        TwoMutiple = 3,
    }
}
