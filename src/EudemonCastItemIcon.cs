/*
 * An item icon whose click opens a tip for its config item with the WaysForAchieving tip type, and
 * whose count refresh is exposed as F_RefreshNum.
 */
using MU.Property;
using MU.UI;
using MU.UI.Base;

public class EudemonCastItemIcon : CastItemIconBase
{
    public EudemonCastItemIcon()
    {
    }

    public void F_RefreshNum()
    {
        this.RefreshNum();
    }

    public override void F_ShowTips()
    {
        // The tip item is built from the config, so no tip opens without one.
        if (this.m_Cfg != null)
        {
            CPackItem item = new CPackItem(this.m_Cfg);
            UtilTip.F_ShowTip(item, new object[] { MU.Define.EM_ItemTipType.WaysForAchieving });
        }
    }

    protected override void OnClick()
    {
        this.F_ShowTips();
    }
}
