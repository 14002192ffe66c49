/*
 * Pages: None is 0, Strengthen 11 and Embed 12.
 */
namespace MU.Define
{
    public enum  EM_EquipMakePage
    {
        None,
        Strengthen = 11,    //强化页
        Embed =12,//洗练
    }
}
