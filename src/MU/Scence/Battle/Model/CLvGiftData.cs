/*
 * Holds a level gift's level, its state, and a count that starts at -1.
 */
namespace MU.Scence.Battle.Model
{
    public class CLvGiftData
    {
        public int V_Count = -1;
        public int V_Lv;
        public MU.Define.EM_ActivityLvGiftState V_State;
    }
}
