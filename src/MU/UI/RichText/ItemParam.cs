/*
 * Holds the identifiers of an item referenced from rich text: item id, model id, level, and the
 * owner's id and name. Every property stores and returns its backing field unchanged, with no
 * validation.
 */
using UnityEngine;

namespace MU.UI.RichText
{
    /// <summary>
    /// Unlike MapParam and RoleParam, this derives from BaseMonoBehaviour rather than being a plain
    /// class.
    /// </summary>
    public class ItemParam : BaseMonoBehaviour
    {
        private long m_ItemId;
        public long itemId
        {
            get
            {
                return m_ItemId;
            }
            set
            {
                m_ItemId = value;
            }
        }

        private int m_ItemModelId;
        public int itemModelId
        {
            get
            {
                return m_ItemModelId;
            }
            set
            {
                m_ItemModelId = value;
            }
        }

        private int m_Level;
        public int level
        {
            get
            {
                return m_Level;
            }
            set
            {
                m_Level = value;
            }
        }

        private long m_OwnerId;
        public long ownerId
        {
            get
            {
                return m_OwnerId;
            }
            set
            {
                m_OwnerId = value;
            }
        }

        /// <summary>
        /// Stays null until assigned, and the setter accepts null or empty strings as they are.
        /// </summary>
        private string m_OwnerName;
        public string ownerName
        {
            get
            {
                return m_OwnerName;
            }
            set
            {
                m_OwnerName = value;
            }
        }
    }
}
