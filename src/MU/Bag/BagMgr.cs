/*
 * Keeps one shared set of bag, equipment-making, store and magna-bag network logic objects and
 * models, all created on the first GetInstance call. Construction calls F_InitEvent on each logic
 * object. F_GetEquipItem searches the bag model first, then the player's user model.
 */
using MU.Property;
using MU.Scence.Bagpack.Logic;
using MU.Scence.Battle;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Bag
{
    public class BagMgr
    {
        private static BagMgr _instance;

        public BagpackNetLogic V_BagpackNetLogic = new BagpackNetLogic();
        public EquipMakNetLogic V_EquipMakNetLogic = new EquipMakNetLogic();
        public StoreNetLogic V_StoreNetLogic = new StoreNetLogic();
        public MagnaBagNetLogic V_MagnaBagNetLogic = new MagnaBagNetLogic();

        public BagModel V_BagModel = new BagModel();
        public StoreModel V_StoreModel = new StoreModel();
        public MagnaBagModel V_MagnaBagModel = new MagnaBagModel();

        private BagMgr()
        {
            Init();
        }

        public static BagMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new BagMgr();
            }
            return _instance;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so all four logic objects already
        /// exist when this runs.
        /// </summary>
        private void Init()
        {
            V_BagpackNetLogic.F_InitEvent();
            V_EquipMakNetLogic.F_InitEvent();
            V_StoreNetLogic.F_InitEvent();
            V_MagnaBagNetLogic.F_InitEvent();
        }

        public CEquipItem F_GetEquipItem(long id)
        {
            CEquipItem item = null;

            object o = V_BagModel.F_GetPackItem(id);
            if (o != null)
            {
                item = o as CEquipItem;
            }

            // Reached when the bag has no entry for the id or the entry is not a CEquipItem; the
            // result is null if the user model also finds nothing.
            if(item == null)
            {
                item = BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(id);
            }
            return item;
        }
    }
}
