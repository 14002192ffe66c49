namespace MU.UI.Base
{
    /// <summary>
    /// What a UIState setting changes. The order is the index into UISetting.V_Type_Names and
    /// its handlers (可见, 透明, 缩放, 位置, 旋转, 颜色), so members keep this order.
    /// </summary>
    public enum enUISetting
    {
        GameObject,
        Alpha,
        Scale,
        Pos,
        Rotate,
        Color,
    }
}
