namespace MU.UI.EquipMake
{
    /// <summary>
    /// Data for one refine attribute row: type, value, quality, lock and open flags, the range text
    /// shown, and whether the enhancement requirement is met.
    /// </summary>
    public class EquipRefineAttribute
    {
        /// <summary>
        /// 属性类型
        /// </summary>
        public int v_attType = 0;

        /// <summary>
        /// 属性值
        /// </summary>
        public int v_attValue = 0;
        
        /// <summary>
        /// 品质
        /// </summary>
        public int v_quality = 0;

        /// <summary>
        /// 是否锁定
        /// </summary>
        public bool v_bLock = false;

        /// <summary>
        /// 展示范围
        /// </summary>
        public string v_ShowRange = string.Empty; 
        
        /// <summary> 
        /// 是否开启 
        /// </summary> 
        public bool v_bOpen = false;

        /// <summary>
        /// 是否强化达到开启要求
        /// </summary>
        public bool v_bEnable = true;
    }
}
