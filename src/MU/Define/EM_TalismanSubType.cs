namespace MU.Define
{
    /// <summary>
    /// Members as the code names them. SUB_EXT is the page the talisman sets' jump asks the role window for
    /// (Util.F_FastToOtherPanel: a page id above 0), its talisman tab: the tab toggle's data, 13.
    /// </summary>
    public enum EM_TalismanSubType
    {
        SUB_EXT = 13,
    }
}
