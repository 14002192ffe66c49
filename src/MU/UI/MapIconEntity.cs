using MU.Define;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// Base of an icon on a map panel (boss, npc, transfer…): what it stands for (icon type and
    /// config id) and where (map grid). F_Init records them, names the object after them and
    /// shows the type's sprite ("icon_&lt;type&gt;") on the icon's own UISprite.
    /// </summary>
    public class MapIconEntity : BaseMonoBehaviour
    {
        protected EM_MapIconType m_IconType;
        protected int m_ConfigId;
        protected Vector2 m_Grid;

        public EM_MapIconType V_IconType
        {
            get { return m_IconType; }
        }

        public int V_ConfigId
        {
            get { return m_ConfigId; }
        }

        public Vector2 V_Grid
        {
            get { return m_Grid; }
        }

        public void F_Init(EM_MapIconType pType, int pConfigId, Vector2 pGrid)
        {
            m_IconType = pType;
            m_ConfigId = pConfigId;
            m_Grid = pGrid;
            gameObject.name = pType + "_" + pConfigId;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.spriteName = pType.ToString().ToLower();
            }
        }
    }
}
