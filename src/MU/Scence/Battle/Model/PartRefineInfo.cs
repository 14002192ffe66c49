namespace MU.Scence.Battle.Model
{
    /// <summary>
    /// State of one equipment part (EM_EquWearType value) on the refine page: whether the part is
    /// opened for refining, and what opening it needs. Kept by BagModel, shown by EquipRefineItem.
    /// </summary>
    public class PartRefineInfo
    {
        /// <summary>
        /// 0 = not opened, 1 = opened
        /// </summary>
        public int V_State;
        public int V_PartId;
        public int V_OpenGold;
        public int V_OpenLevel;
        public int V_MaxNum;

        public PartRefineInfo(int partId)
        {
            V_PartId = partId;
        }
    }
}
