/*
 * An empty class with only a parameterless constructor; it holds no data.
 */
namespace MU.Scence.Battle.Model
{
    using MU.Data.Net;

    public class SpringFestivalGiftData
    {
        public SpringFestivalGiftData()
        {
        }
    }
}
