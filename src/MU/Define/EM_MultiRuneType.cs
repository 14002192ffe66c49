namespace MU.Define
{
    /// <summary>
    /// The rune window's pages as WinRune.F_ShowIndexTab takes them (a tab toggle's data). Rune_Common is the
    /// compound page that the rune list's compound button opens: the one PanelRunePack's compound button opens as 14.
    /// </summary>
    public enum EM_MultiRuneType
    {
        Rune_Common = 14,
    }
}
