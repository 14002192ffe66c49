/*
 * Describes a role referenced from rich text by id, name and level. The properties store values
 * without checks.
 */
namespace MU.UI.RichText
{
    public class RoleParam
    {
        private long m_roleId;
        public long roleId
        {
            get
            {
                return m_roleId;
            }
            set
            {
                m_roleId = value;
            }
        }

        private string m_roleName;
        public string roleName
        {
            get
            {
                return m_roleName;
            }
            set
            {
                m_roleName = value;
            }
        }
        /// <summary>
        /// Level defaults to 0 and roleName to null until assigned.
        /// </summary>
        private int m_lv;
        public int lv
        {
            get
            {
                return m_lv;
            }
            set
            {
                m_lv = value;
            }
        }
    }
}
