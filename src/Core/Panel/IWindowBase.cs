namespace Core.Panel
{
    /// <summary>What UIManager hands back for an open window; callers cast it to the window class.</summary>
    public interface IWindowBase
    {
    }
}
