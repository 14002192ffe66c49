/*
 * Fashion notifications numbered 0 to 3 by position.
 */
namespace MU.Define
{
    public enum EM_FashionEventType
    {
        FashionData,
        FashionActive,
        FashionChange,
        FashionMiscChange,
    }
}
