/*
 * Auto-fight refresh signals numbered 0 to 2, so RefreshAllUI is 2.
 */
namespace MU.Define
{
    public enum EM_AutoFight 
    {
        RefreshAutoFunction, //刷新自动战斗相关按钮显示情况
        RefreshAutoPickUp,//刷新自动拾取按钮显示情况
        RefreshAllUI//英灵自动更新
    }
}
