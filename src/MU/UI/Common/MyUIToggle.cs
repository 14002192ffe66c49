/// <summary>
/// The project's toggle: NGUI's UIToggle (group switching, onChange with UIToggle.current set to
/// the toggle that changed) plus the number the prefab gives each toggle, read by the window
/// (e.g. the tab data 11, 12, 13 of a window's tabs, or a skill's 1-based index).
/// </summary>
public class MyUIToggle : UIToggle
{
    public int data;
}
