/*
 * Hint window that can always open and closes through the standard close path when its confirm
 * button is clicked; the other overrides only defer to the base window.
 */
using UnityEngine;
using Core.Panel;
using MU.Scence;

public class WinGloryExclusiveHint : BaseWindow
{
    public WinGloryExclusiveHint()
    {

    }

    protected override void Start()
    {
        base.Start();
    }

    public override MU.Define.EM_WinType F_GetWinType()
    {
        return MU.Define.EM_WinType.WinGloryExclusiveHint;
    }

    public override bool F_CheckCanOpen()
    {
        return true;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    public void OnButtonConfirmClicked()
    {
        OnClickCloseBtn();
    }
}
