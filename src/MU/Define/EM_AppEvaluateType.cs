namespace MU.Define
{
    public enum EM_AppEvaluateType
    {
        /// <summary>
        /// Explicit values 1 to 10 with no zero member, so the default value 0 names no prompt.
        /// </summary>
        GetEquip            = 1, // 获得装备20次提示
        ComposeEquip        = 2, // 合成装备4次提示
        FindEquipTreasure   = 3, // 寻宝点击装备图标10次提示
        GetItem             = 4, // 获得进化草/神庙通行令提示
        Achievement         = 5, // 称号成就提示
        PlayerJob           = 6, // 转职提示
        CrossServer         = 7, // 跨服冬日阿森主提示
        GetRune             = 8, //获得符文
        GetSoul             = 9, // 获得蓝色圣树
        GetSoulBatch        = 10, // 获得10个蓝色圣树
    }
}
