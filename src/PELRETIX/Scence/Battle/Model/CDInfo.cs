/*
 * Holds two integer fields, a type and value, defaulting to zero.
 */
using Core.MVC;
using MU.Data.Net;
namespace MU.Scence.Battle.Model
{
    public class CDInfo
    {
        public int V_Type = 0;
        public int V_Value = 0;
    }

}
