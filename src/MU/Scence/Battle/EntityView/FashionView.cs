/*
 * Declares an empty view class with no members or behaviour.
 */
namespace MU.Scence.Battle.EntityView
{
    public class FashionView
    {
    }
}
