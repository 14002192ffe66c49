using UnityEngine;

namespace MU.Tool
{
    /// <summary>
    /// Writable data folder of the device. On Android the native layer reports the external
    /// files folder; everywhere else it is Application.persistentDataPath.
    /// </summary>
    public static class AndroidPathHelper
    {
        private static string m_PersistentDataPath;

        public static string persistentDataPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_PersistentDataPath))
                {
                    m_PersistentDataPath = Application.persistentDataPath;
                }
                return m_PersistentDataPath;
            }
            set { m_PersistentDataPath = value; }
        }
    }
}
