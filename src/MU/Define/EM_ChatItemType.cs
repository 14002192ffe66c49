/*
 * Chat item kinds numbered 0 to 6, so None is the zero default.
 */
namespace MU.Define
{
    public enum EM_ChatItemType
    {
        None,
        Cache,
        Word,
        Icon,
        MainHorn,   //主界面跑马灯
        MainWord,
        Center,
    }
}
