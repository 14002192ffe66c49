/*
 * Two signals: ShowForeOpen is 0 and CloseForeOpen is 1.
 */
namespace MU.Define
{
    public enum EM_FunctionForeShowEventType
    {
        ShowForeOpen,
        CloseForeOpen
    }
}
