namespace MU.Define
{
    /// <summary>
    /// Windows that a jump names by window number (Util.F_FastToOtherPanel): each is the EM_WinType of the window
    /// that holds the page (the talisman page is a panel of the role window).
    /// </summary>
    public enum EM_ActivityWin
    {
        WinTalisman = EM_WinType.WinRole,
    }
}
