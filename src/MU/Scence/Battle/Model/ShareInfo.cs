/*
 * Plain data record of two strings and four integer ids, defaulting to empty strings and zero.
 */
namespace MU.Scence.Battle.Model
{
    public class ShareInfo
    {
        public string m_Localization    = string.Empty;
        public string m_IconName        = string.Empty;
        public int    m_winId           = 0;
        public int    m_PageId          = 0;
        public int    m_IndexId         = 0;
        public int    m_FunctonId       = 0;
    }
}
