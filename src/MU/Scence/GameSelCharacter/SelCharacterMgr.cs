/*
 * Lazily created singleton holding the character-selection network logic and the current selection
 * view. The first GetInstance call builds it, and the constructor registers the network events.
 */
using MU.Scence.GameSelCharacter.Logic;
using MU.Scence.GameSelCharacter.View;

namespace MU.Scence.GameSelCharacter
{
    public class SelCharacterMgr
    {
        private static SelCharacterMgr _instance;
        public SelNetLogic V_SelNetLogic = new SelNetLogic();
        public SelCharacterView V_SelView;


        private SelCharacterMgr()
        {
            V_SelNetLogic.F_InitEvent();
        }

        public static SelCharacterMgr GetInstance()
        {
            if (_instance == null)
            {
                // F_InitEvent runs in the constructor, so events are registered only on this first
                // creation.
                _instance = new SelCharacterMgr();
            }
            return _instance;
        }
        /// <summary>
        /// 初始化场景管理
        /// </summary>
        public void F_InitScenceMgr()
        {
            
        }
    }
}
