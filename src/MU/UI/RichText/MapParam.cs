/*
 * Carries a map location for rich text: map model id, line id and x/y coordinates. Each is an int
 * passed straight through its property.
 */
namespace MU.UI.RichText
{
    public class MapParam
    {
        private int m_MapModelId;
        public int mapModelId
        {
            get
            {
                return m_MapModelId;
            }
            set
            {
                m_MapModelId = value;
            }
        }

        private int m_LineId;
        public int lineId
        {
            get
            {
                return m_LineId;
            }
            set
            {
                m_LineId = value;
            }
        }

        /// <summary>
        /// Both coordinates default to 0, so an unfilled instance reads as position (0, 0).
        /// </summary>
        private int m_X;
        public int x
        {
            get
            {
                return m_X;
            }
            set
            {
                m_X = value;
            }
        }

        private int m_Y;
        public int y
        {
            get
            {
                return m_Y;
            }
            set
            {
                m_Y = value;
            }
        }
    }
}
