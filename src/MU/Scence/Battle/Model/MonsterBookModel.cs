/*
 * Holds no state. Each method passes its arguments to the base Refresh together with a matching
 * EM_MonsterBookEventType code, so the class only relays monster book results as events.
 */
using Core.MVC;
using MU.Define;

namespace MU.Scence.Battle.Model
{
    public class MonsterBookModel : Core.MVC.Model
    {

        public void F_EquipMonsterBook(int equipId)
        {
            Refresh(EM_MonsterBookEventType.EquipDataBack, equipId);
        }

        public void F_GetMonsterBook()
        {
            Refresh(EM_MonsterBookEventType.ReceiveData);
        }
        
        public void F_FenJieMonsterBook(int level, long exp)
        {
            // Level is passed before exp, and handlers read them in that order.
            Refresh(EM_MonsterBookEventType.FenJieMonsterBook, level, exp);
        }

        public void F_OpenMonsterBook()
        {
            Refresh(EM_MonsterBookEventType.OpenMonsterBook);
        }

        public void F_ActiveMonsterBook()
        {
            Refresh(EM_MonsterBookEventType.ActiveMonsterBook);
        }
    }
}
